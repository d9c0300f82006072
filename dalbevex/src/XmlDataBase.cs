/*
 * Treats one XML file as a single-table store held in a DataSet. Callers set StrDataFile, and
 * StrTemplateFile for creation, then the filter, sort, field-name and value arrays, and call a
 * query or change method. Each of those methods first calls Open if nothing is loaded and then
 * works only on Tables[0]. Change methods write the whole DataSet back through Save. Errors are
 * caught: the change methods return false, Open leaves an empty DataSet, and the exception message
 * is stored in a new XmlLog object.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;

namespace dalbevex
{
	public class XmlDataBase
	{
		string strDataFile, strFilter, strSort;
		string strTemplateFile;
		
		protected DataSet myDs;
		
		string[] strFields, strData;

		#region Properties
		/// <summary>
		/// Path of the schema file that Create reads.
		/// </summary>
		public string StrTemplateFile
		{
			set { strTemplateFile = value; }
			get { return strTemplateFile; }
		}
		/// <summary>
		/// XML数据库物理文件
		/// </summary>
		public string StrDataFile
		{
			set { this.strDataFile = value; }
			get { return this.strDataFile; }
		}

		/// <summary>
		/// 过滤
		/// </summary>
		public string StrFilter
		{
			set { strFilter = value; }
		}

		/// <summary>
		/// 排序
		/// </summary>
		public string StrSort
		{
			set { strSort = value; }
		}

		/// <summary>
		/// 字段名称数组
		/// </summary>
		public string[] StrFields
		{
			set { strFields = value; }
		}

		/// <summary>
		/// 数据
		/// </summary>
		public string[] StrData
		{
			set { strData = value; }
		}

		/// <summary>
		/// DataSet
		/// </summary>
		public DataSet MyDs
		{
			set { myDs = value; }
			get { return myDs; }
		}
		#endregion
		#region Functions
		public XmlDataBase()
		{}

		/// <summary>
		/// 打开XML数据库
		/// </summary>
		public void Open()
		{
			try
			{
				myDs = new DataSet();
                // If opening the file fails, control jumps to the catch and myDs stays the new
                // DataSet with no tables.
                using (FileStream fsRead = new FileStream(strDataFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    myDs.ReadXml(strDataFile);
                }
			}
			catch(Exception ex)
			{
				XmlLog xmlLog = new XmlLog();
				xmlLog.StrUser = "系统";
				xmlLog.StrDepartment = "读取XML数据";
				xmlLog.StrFileName = "Com.Sem.Tools.XmlDataBase";
				xmlLog.StrDescription = ex.Message;
			}
		}

		/// <summary>
		/// 保存XML数据库
		/// </summary>
		bool Save()
		{
			try
			{
                // The schema is written inline with the data, so a later ReadXml restores the
                // column definitions.
                myDs.WriteXml(strDataFile, XmlWriteMode.WriteSchema);				
				return true;
			}
			catch(Exception ex)
			{
				XmlLog xmlLog = new XmlLog();
				xmlLog.StrUser = "系统";
				xmlLog.StrDepartment = "保存XML数据";
				xmlLog.StrFileName = "Com.Sem.Tools.XmlDataBase";
				xmlLog.StrDescription = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// 视图查询
		/// </summary>
		/// <returns>DataView对象</returns>
		public DataView SelectView()
		{
			if(myDs==null)
				Open();
			// Requires at least one loaded table.
			DataView dv = new DataView(myDs.Tables[0]);
			// A null filter leaves every row visible; the sort string is applied as set.
			if(strFilter!=null)
				dv.RowFilter = strFilter;
			dv.Sort = strSort;			
			return dv;
		}
		
		/// <summary>
		/// 行查询
		/// </summary>
		/// <returns>DataRow[]</returns>
		public DataRow[] SelectRows()
		{
			if(myDs==null)
				Open();
			return myDs.Tables[0].Select(strFilter);
		}

		/// <summary>
		/// 插入行
		/// </summary>
		/// <returns>true，false</returns>
		public bool Insert()
		{
			if(myDs==null)
				Open();
			// If the loaded DataSet has no tables, an empty store is built from the template
			// instead, and the pending field values are not added.
			if(myDs.Tables.Count==0)
				return Create();
			try
			{
				DataRow row = myDs.Tables[0].NewRow();
				// strFields and strData are paired by index, so strData must be at least as long
				// as strFields; a column name not in the table throws, and the catch returns
				// false.
				for(int i=0;i<strFields.Length;i++)
				{
					row[strFields[i]] = strData[i];
				}
				myDs.Tables[0].Rows.Add(row);				
				return Save();
			}
			catch(Exception ex)
			{
				XmlLog xmlLog = new XmlLog();
				xmlLog.StrUser = "系统";
				xmlLog.StrDepartment = "写入XML数据";
				xmlLog.StrFileName = "Com.Sem.Tools.XmlDataBase";
				xmlLog.StrDescription = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// 更新行
		/// </summary>
		/// <returns>true，false</returns>
		public bool Update()
		{
			if(myDs==null) 
				Open();
			try
			{
				// Every row that matches the filter gets the same values; with no match nothing
				// changes, but the file is still rewritten.
				DataRow[] rows = myDs.Tables[0].Select(strFilter);
				for(int i=0;i<rows.Length;i++)
				{
					for(int j=0;j<strFields.Length;j++)
					{
						rows[i][strFields[j]] = strData[j];
					}
				}
				return Save();
			}
			catch(Exception ex)
			{
				XmlLog xmlLog = new XmlLog();
				xmlLog.StrUser = "系统";
				xmlLog.StrDepartment = "更新XML数据";
				xmlLog.StrFileName = "Com.Sem.Tools.XmlDataBase";
				xmlLog.StrDescription = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// 删除数据行
		/// </summary>
		/// <returns>true，false</returns>
		public bool Delete()
		{
			if(myDs==null)
				Open();
			try
			{
				DataRow[] rows = myDs.Tables[0].Select(strFilter);
				// Matching rows are only marked deleted; WriteXml writes current rows, so the
				// deleted ones are left out of the saved file.
				foreach(DataRow row in rows)
					row.Delete();				
				return Save();
			}
			catch(Exception ex)
			{
				XmlLog xmlLog = new XmlLog();
				xmlLog.StrUser = "系统";
				xmlLog.StrDepartment = "删除XML数据";
				xmlLog.StrFileName = "Com.Sem.Tools.XmlDataBase";
				xmlLog.StrDescription = ex.Message;
				return false;
			}
		}

        /// <summary>
        /// Appends a fixed book element with title, author and price children under the root
        /// bookstore element of bookstore.xml in the working directory and saves that file; the
        /// DataSet is not involved.
        /// </summary>
        public void createb()
        {
            XmlDocument xmlDoc=new XmlDocument();
            // With a null resolver, no external resources are fetched while the document loads.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load("bookstore.xml");

            XmlNode bookstore=xmlDoc.SelectSingleNode("bookstore");

            //创建子元素
            XmlElement book=xmlDoc.CreateElement("book");//book

            

            //增加属性
            book.SetAttribute("genre", "王明");
            book.SetAttribute("ISBN", "2-3631-4");

            //创建一级子节点
            XmlElement title=xmlDoc.CreateElement("title");

            //创建文本节点
            title.InnerText = "CS从入门到精通";

            //构造一级节点
            book.AppendChild(title);

            //创建一级子节点
            XmlElement author=xmlDoc.CreateElement("author");

            //创建文本节点
            author.InnerText = "陈华";

            //构造一级节点
            book.AppendChild(author);

            //创建一级子节点
            XmlElement price=xmlDoc.CreateElement("price");
            
            //创建文本节点
            price.InnerText = "58.3";

            //构造一级节点
            book.AppendChild(price);

            //加到文档里面
            bookstore.AppendChild(book);
            xmlDoc.Save("bookstore.xml");
        }

		/// <summary>
		/// 创建空数据库
		/// </summary>
		/// <returns>true，false</returns>
		public bool Create()
		{
			XmlWriterSettings xws = new XmlWriterSettings();
			xws.Indent = true;
			xws.IndentChars = "    ";
			xws.ConformanceLevel = ConformanceLevel.Document;
			xws.CloseOutput = false;
			xws.OmitXmlDeclaration=false;
			
			myDs = new DataSet();
			// Only the template's schema is loaded, so the saved file describes empty tables.
			myDs.ReadXmlSchema(strTemplateFile);

			// Returns false when the file cannot be written.
			return Save();
		}

		/// <summary>
		/// 释放DataSet
		/// </summary>
		public void Clear()
		{
			// The DataSet is disposed but the reference is kept, so later calls see myDs as
			// non-null and do not call Open again.
			if(this.myDs!=null)
				myDs.Dispose();
		}
		#endregion
	}
}
