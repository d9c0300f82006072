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
		/// <summary>
		/// The indexer reads entries back as int, and its setter stores plain ints.
		/// </summary>
		internal void Add( mainForm.ImageType type)
		{
			List.Add(type);
		}
		public void RemoveAt( int i)
			{
				List.RemoveAt(i);
		}
		public int this[int intIndex]
		{
			get {return (int)List[intIndex];}
			set {List[intIndex]=value;}
		}
	}
}
