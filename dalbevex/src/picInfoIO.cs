/*
 * Stores picture file names with their width and height as rows in an XML data file through
 * XmlDataBase, using picInfo.xsd from the application directory as the schema. The constructor
 * points the store at the given file and creates the file when it is absent. readAllpicInfo turns
 * every row into a picInfo. The write overloads either add one entry or rebuild the whole file
 * from two parallel lists.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
 
namespace dalbevex
{
    class picInfoIO
    {
        public picInfo pE;
        private XmlDataBase xd = new XmlDataBase();
        public picInfoIO(string fn)
        {
            pE = new picInfo();
            xd.StrDataFile =  fn;
            xd.StrTemplateFile = AppDomain.CurrentDomain.BaseDirectory + "\\picInfo.xsd";
            xd.StrFields = new string[] { "fn", "width", "height" };
            if (!File.Exists(xd.StrDataFile))
            {
                xd.Create();
            }

        }
         
         
        public picInfo[] readAllpicInfo()
        {
            picInfo[] picInfos = null;
            DataRow[] rows=xd.SelectRows();
            int i = 0;

            // With no rows the method returns null, not an empty array, so callers must check for
            // null.
            if ( rows.Length> 0)
                {
                picInfos = new picInfo[rows.Length];
                foreach (DataRow row in rows)
                    {
                        // Columns are read by position in the StrFields order fn, width, height. A
                        // width or height that is not integer text makes int.Parse throw.
                        picInfos[i] = new picInfo(row[0].ToString(), int.Parse(row[1].ToString()), int.Parse(row[2].ToString()));
                        i++;
                    }
                }
                return picInfos; //将含有信息的数组返回
          
        }
        public void write(picInfo pe)
        {
            lock (this)
            {
                xd.StrData = new string[3] { pe.fn, pe.Width.ToString(), pe.Height.ToString() };
                xd.Delete();
                xd.Insert();
             }
        }
        public void write(System.Collections.ArrayList pictures, System.Collections.ArrayList paths)
        {
            lock (this)
            {
                // Create resets the file. Entries are paired by index with paths, which must have
                // at least as many items, or the indexer throws. Each picInfo's fn is overwritten
                // in the caller's own objects.
                xd.Create();
                for (int i = 0; i < pictures.Count; i++)
                {
                    picInfo info = (picInfo)pictures[i];
                    info.fn = (string)paths[i];
                    write(info, i);
                }
            }
        }
        /// <summary>
        /// Appends one row without locking and without deleting first. It relies on the list
        /// overload holding the lock and having already reset the file.
        /// </summary>
        public void write(picInfo pe, int i)
        {
            xd.StrData = new string[3] { pe.fn, pe.Width.ToString(), pe.Height.ToString() };
            xd.Insert();
        }
        public void delete(int ZHNO, int RowIndex, int ColumnIndex)
        {
            lock (this)
            {
                // For ZHNO 2, row 0 and column 3, the filter reads "ZHNO=2 and RowIndex=0 and
                // ColumnIndex=3".
                xd.StrFilter = "ZHNO=" + ZHNO.ToString() + " and RowIndex=" + RowIndex.ToString() + " and ColumnIndex=" + ColumnIndex.ToString();
                xd.Delete();
            }
        }
    }
}
