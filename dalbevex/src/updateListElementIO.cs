/*
 * Reads and writes updateListElement records through one XmlDataBase instance, bound to an XML
 * file under the application's xml folder and a schema under its ini folder. Each read sets a
 * filter, fetches the matching rows and maps them column by column into new records. Each write
 * fills StrData in the StrFields order and inserts, deleting matching rows first where replacement
 * is wanted. Settings such as StrFilter and StrSort stay on the shared instance between calls, so
 * every method sets the ones it relies on.
 */
using System;


using System.Data;
using System.Windows.Forms;
namespace dalbevex
{
	/// <summary>
	///updateListElementIO
	/// </summary>
	public class updateListElementIO
	{
		public updateListElement pE;
		XmlDataBase xd = new XmlDataBase();

		/// <summary>
		///默认构造函数
		/// </summary>
		public updateListElementIO()
		{
			pE=new updateListElement();
			xd.StrDataFile=System.AppDomain.CurrentDomain.BaseDirectory+"\\"+"xml"+"\\"+"updateList.xml";
			xd.StrTemplateFile=System.AppDomain.CurrentDomain.BaseDirectory+"\\"+"ini"+"\\"+"updateList.xsd";
			// This order fixes the position of each value in every StrData array below.
			xd.StrFields=new string[]{"updateTime","playtype","itemindex","Who","addr","beizhu"};
			// Create runs only when the file is missing, so existing entries survive construction.
			if (!System.IO.File.Exists(xd.StrDataFile))
			{
				xd.Create();
			} 

		}

		public updateListElementIO(string xmlFile)
		{
			pE=new updateListElement();
			// The given name is relative to the xml folder; the schema is the same updateList.xsd
			// as in the default constructor.
			xd.StrDataFile=System.AppDomain.CurrentDomain.BaseDirectory+"\\"+"xml"+"\\"+xmlFile;
			xd.StrTemplateFile=System.AppDomain.CurrentDomain.BaseDirectory+"\\"+"ini"+"\\"+"updateList.xsd";
            
			xd.StrFields=new string[]{"updateTime","playtype","itemindex","Who","addr","beizhu"};
			if (!System.IO.File.Exists(xd.StrDataFile))
			{
				xd.Create();
			} 

		}
		#region 更新项 Update(string,string[])
		public void Update(string StrFilter,string[] StrFields) 
		{
		}
		#endregion

		#region 读取
		public updateListElement[] read(int itemindex)
		{
			updateListElement[] elements=null;
			// Returns null, not an empty array, when nothing matches, so callers must check for
			// it.
			xd.StrFilter="itemindex="+itemindex.ToString();
			DataRow[] rows=xd.SelectRows();
			int i=0;
			if(rows.Length>0)
			{
				elements=new updateListElement[rows.Length];
				foreach(DataRow row in rows)
				{
					// int.Parse throws FormatException if a stored itemindex is not a whole
					// number.
					elements[i]=new updateListElement(row["updateTime"].ToString(),row["playtype"].ToString(),int.Parse(row["itemindex"].ToString()),row["beizhu"].ToString(),row["Who"].ToString(),row["addr"].ToString());
					i++;
				}
			}
			return elements;
		}

        public updateListElement[] readAll(string playtype, int itemindex)
		{
			updateListElement[] elements=null;
			xd.StrFilter="playtype='"+playtype+"' and itemindex="+itemindex.ToString();
			DataRow[] rows=xd.SelectRows();
			int i=0;
			if(rows.Length>0)
			{
				elements=new updateListElement[rows.Length];
				foreach(DataRow row in rows)
				{
					elements[i]=new updateListElement(row["updateTime"].ToString(),row["playtype"].ToString(),int.Parse(row["itemindex"].ToString()),row["beizhu"].ToString(),row["Who"].ToString(),row["addr"].ToString());
					i++;
				}
			}
			return elements;
		}
        
		//read unique 配置源update list and archive update list
        public updateListElement[] readUnique(string playtype, int itemindex,string updatetime)
		{
			updateListElement[] elements=null;
            // An itemindex of -1 drops the item condition and matches every item of the play type.
            if (itemindex == -1)
            {
                xd.StrFilter = "playtype='" + playtype + "'  and updateTime >='" + updatetime + "'";
            }
            else
            {
                xd.StrFilter = "playtype='" + playtype + "' and itemindex=" + itemindex.ToString() + " and updateTime >='" + updatetime + "'";
            }
			DataRow[] rows=xd.SelectRows();
			int i=0;
			if(rows.Length>0)
			{
				elements=new updateListElement[rows.Length];
				foreach(DataRow row in rows)
				{
					elements[i]=new updateListElement(row["updateTime"].ToString(),row["playtype"].ToString(),int.Parse(row["itemindex"].ToString()),row["beizhu"].ToString(),row["Who"].ToString(),row["addr"].ToString());
					i++;
				}
			}
			return elements;
		}
        public updateListElement readUnique(string playtype, int itemindex)
        {
            updateListElement element = null;
            if (itemindex==-1)
            {
                xd.StrFilter = "playtype='" + playtype + "'";
            }
            else
            {
                xd.StrFilter = "playtype='" + playtype + "' and itemindex=" + itemindex.ToString();
            }
            
            DataRow[] rows = xd.SelectRows();
            int i = 0;
            // When several rows match, each one replaces the previous element, so the last row
            // returned is the one kept; null means no match.
            if (rows.Length > 0)
            {
                element = new updateListElement();
                foreach (DataRow row in rows)
                {
                    element = new updateListElement(row["updateTime"].ToString(), row["playtype"].ToString(), int.Parse(row["itemindex"].ToString()), row["beizhu"].ToString(), row["Who"].ToString(), row["addr"].ToString());
                    i++;
                }
            }
            return element;
        }
		public updateListElement[] readAll(string playtype)
		{
			updateListElement[] elements=null;
			xd.StrFilter="playtype='"+playtype+"'";
			DataRow[] rows=xd.SelectRows();
			int i=0;
			if(rows.Length>0)
			{
				elements=new updateListElement[rows.Length];
				foreach(DataRow row in rows)
				{
					elements[i]=new updateListElement(row["updateTime"].ToString(),row["playtype"].ToString(),int.Parse(row["itemindex"].ToString()),row["beizhu"].ToString(),row["Who"].ToString(),row["addr"].ToString());
					i++;
				}
			}
			return elements;
		}
		public updateListElement[] readAll()
		{
			updateListElement[] elements=null;
			// Reads every row of the first table that Open loads, through MyDs rather than
			// SelectRows, with StrSort set to playno.
			xd.StrSort="playno";
			xd.Open();
			int i=0;
			if(xd.MyDs.Tables[0].Rows.Count>0)
			{
				elements=new updateListElement[xd.MyDs.Tables[0].Rows.Count];
				foreach(DataRow row in xd.MyDs.Tables[0].Rows)
				{
					elements[i]=new updateListElement(row["updateTime"].ToString(),row["playtype"].ToString(),int.Parse(row["itemindex"].ToString()),row["beizhu"].ToString(),row["Who"].ToString(),row["addr"].ToString());
					i++;
				}
			}
			return elements;
		}
		#endregion

		#region 写入XML文件 write(updateListElement)
		public void writeUnique(updateListElement pe)
		{			
			// Locking this object keeps the StrData, filter, delete and insert sequence of one
			// write from interleaving with another locked write on the same instance.
			lock(this) 
			{
				// ToString on each property throws NullReferenceException if any field is null.
				xd.StrData=new string[]{pe.updatetime.ToString(),pe.playType.ToString(),pe.itemIndex.ToString(),pe.who.ToString(),pe.Addr.ToString(),pe.beiZhu.ToString()}; // 更新的字段值
				xd.StrSort="itemIndex";
				// Rows matching this itemIndex and playtype are deleted before the insert, so this
				// call replaces the entry for that pair rather than adding a second one.
				xd.StrFilter="itemIndex="+pe.itemIndex.ToString()+" and playtype='"+pe.playType.ToString()+"'";
				xd.Delete();
				xd.Insert();	// 执行更新
			}
		}
		#endregion
		#region 写入XML文件 write(updateListElement)
		public void write(updateListElement pe)
		{			
			lock(this) 
			{
				xd.StrData=new string[]{pe.updatetime.ToString(),pe.playType.ToString(),pe.itemIndex.ToString(),pe.who.ToString(),pe.Addr.ToString(),pe.beiZhu.ToString()}; // 插入的字段值
				xd.Insert();	// 执行插入
			}
		}
		#endregion
		#region 写入XML文件 write(PlayItemArrary)
		public void write(System.Collections.ArrayList PlayItemArrary)
		{					
			lock(this) 
			{
				// Create runs before the loop, the same call the constructors use for a missing
				// file, so the list is written into a freshly created store.
				xd.Create();
				updateListElement pe;
				for(int i=0;i<PlayItemArrary.Count;i++)
				{	
					pe=(updateListElement)PlayItemArrary[i];
					write(pe,i);
				}
			}

		}
		private void write(updateListElement pe,int i)
		{

				xd.StrData=new string[]{pe.updatetime.ToString(),pe.playType.ToString(),pe.itemIndex.ToString(),pe.who.ToString(),pe.Addr.ToString(),pe.beiZhu.ToString()}; // 插入的字段值
				xd.StrSort="itemIndex";
				// This filter has no playtype term, so elements that share an itemIndex replace
				// each other whatever their type. For itemIndex values 3, 3 the list leaves only
				// the second.
				xd.StrFilter="itemIndex="+pe.itemIndex.ToString();
				xd.Delete();
				xd.Insert();	// 执行插入

		}
		#endregion
	}
}
