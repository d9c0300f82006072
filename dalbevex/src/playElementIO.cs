/*
 * Persists the play list in ini\playItem.xml under the application directory through XmlDataBase.
 * Each row holds a play number, item index, play type and note. read looks up one entry by number
 * and stores it in pE. readAll returns all entries sorted by play number. The write overloads
 * either replace one entry or rebuild the whole file from a list, renumbering the entries from 0.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
 
namespace dalbevex
{
    class playElementIO
    {
        public playElement pE;
        private XmlDataBase xd = new XmlDataBase();
        public playElementIO()
        {
            pE = new playElement();
            xd.StrDataFile = AppDomain.CurrentDomain.BaseDirectory + "\\ini\\playItem.xml";
            xd.StrTemplateFile = AppDomain.CurrentDomain.BaseDirectory + "\\ini\\playItem.xsd";
            xd.StrFields = new string[] { "playno", "itemindex", "playtype", "beizhu" };
            if (!File.Exists(xd.StrDataFile))
            {
                xd.Create();
            }

        }
        public void Update(string StrFilter, string[] StrFields)
        {
        }
        public bool read(int playNo)
        {
            bool found = false;
            String playNoText = playNo.ToString();
            xd.StrFilter = "playno=" + playNoText;
            
            xd.Open();
            if (xd.MyDs.Tables[0].Rows.Count >0)
            {
                foreach (DataRow row in xd.MyDs.Tables[0].Rows)
                {

                    // The play number is compared as text again after the filter. If several rows
                    // match, the last one wins and is what pE holds.
                    if (row[0].ToString() == playNoText)
                    {
                        found = true;
                        pE = new playElement(int.Parse(row[0].ToString()), int.Parse(row["itemindex"].ToString()), row["playtype"].ToString(), row["beizhu"].ToString());
                    }
                }
            }
            // When nothing matches, pE keeps whatever value it held before the call.
            return found;
        }
        public playElement[] readAll()
        {
            // Stays null, not an empty array, when the table has no rows.
            playElement[] elements = null;
            xd.StrSort = "playno";
            xd.Open();
            int i = 0;
            
                if (xd.MyDs.Tables[0].Rows.Count > 0)
                {
                    elements = new playElement[xd.MyDs.Tables[0].Rows.Count];
                    foreach (DataRow row in xd.MyDs.Tables[0].Rows)
                    {
                        // Columns 0, 1 and 3 are read by position and playtype by name, matching
                        // the StrFields order playno, itemindex, playtype, beizhu.
                        elements[i] = new playElement(int.Parse(row[0].ToString()), int.Parse(row[1].ToString()), row["playtype"].ToString(), row[3].ToString());
                        i++;
                    }
                }
                return elements; //将含有信息的数组返回
           
        }
        public void write(playElement pe)
        {
            lock (this)
            {
                xd.StrData = new string[4] { pe.playNo.ToString(), pe.itemIndex.ToString(), pe.playType.ToString(), pe.beiZhu.ToString() };
                xd.StrSort = "playno";
                // Delete with this playno filter runs before Insert, so the entry for this number
                // is replaced rather than added alongside an existing one.
                xd.StrFilter = "playno=" + pe.playNo.ToString();
                xd.Delete();
                xd.Insert();
            }
        }
        public void write(System.Collections.ArrayList PlayItemArrary)
        {
            lock (this)
            {
                // Create resets the file. Each item is then written with its list position as its
                // play number, so the numbers become 0, 1, 2 and so on, whatever playNo the items
                // held.
                xd.Create();
                for (int i = 0; i < PlayItemArrary.Count; i++)
                {
                    playElement item = (playElement)PlayItemArrary[i];
                    write(item, i);
                }
            }
        }
        private void write(playElement pe, int i)
        {
            xd.StrData = new string[4] { i.ToString(), pe.itemIndex.ToString(), pe.playType.ToString(), pe.beiZhu.ToString() };
            xd.StrSort = "playno";
            xd.StrFilter = "playno=" + i.ToString();
            xd.Delete();
            xd.Insert();
        }
    }
}
