/*
 * Typed list of mainForm.ImageType values. The indexer casts on read, so a value of another type
 * stored through List fails there.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace dalbevex
{
	/// <summary>
	/// Type 的摘要说明。
	/// </summary>
	public class Type:CollectionBase
	{
		public Type()
		{
		}
		internal void Add( mainForm.ImageType type)
		{
			List.Add(type);
		}
		public void RemoveAt( int i)
			{
				List.RemoveAt(i);
		}
		internal mainForm.ImageType this[int index]
		{
			get {return (mainForm.ImageType)List[index];}
			set {List[index]=value;}
		}
	}
}
