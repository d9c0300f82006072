using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace dalbevex
{
    public class Ini
    {
        public string path;                   //INI文件名
        //声明INI文件的写操作函数 WritePrivateProfileString()
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
            string key, string val, string filePath);
        //声明INI文件的读操作函数 GetPrivateProfileString()
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
            string key, string def, StringBuilder retVal,
            int size, string filePath);
        /// <summary> 
        /// 带参数的构造函数 
        /// </summary> 
        /// <param name="INIPath">文件路径</param> 
        public Ini(string INIPath)
        {
            path = INIPath;
        }
        /// <summary>
        /// Rewrites the file through a temporary copy at path + "1". Each line is lowercased first,
        /// so every line written back is lowercase, including ones that match no rule. The rules
        /// run in order, so a later match overwrites newLine. The width, index and visable rules apply
        /// only when the key starts the line: "index=5" becomes "顺号=5".
        /// </summary>
        private void oldIniToNew()
        {
            // Any exception is swallowed by the empty catch, and the method returns normally
            // whether or not the file was converted.
            try
            {
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                FileStream tempFs = new FileStream(path + "1", FileMode.Create);
                StreamReader sr = new StreamReader(fs, Encoding.Default);
                StreamWriter sw = new StreamWriter(tempFs, Encoding.Default);
                string line = null;
                while ((line = sr.ReadLine()) != null)
                {
                    line = line.ToLower();
                    string newLine = line;
                    if (line.IndexOf("右对齐=f") > -1)
                    {
                        newLine = "对齐方式=左对齐";
                    }
                    if (line.IndexOf("右对齐=t") > -1)
                    {
                        newLine = "对齐方式=右对齐";
                    }
                    if (line.IndexOf("width") == 0)
                    {
                        newLine = line.Replace("width", "宽度");
                    }
                    if (line.IndexOf("index") == 0)
                    {
                        newLine = line.Replace("index", "顺号");
                    }
                    if (line.IndexOf("visable") == 0)
                    {
                        newLine = line.Replace("visable", "显示");
                    }
                    sw.WriteLine(newLine);
                }
                // Both streams must be closed before the delete and copy below, because an open
                // handle on either file would make File.Delete or File.Copy fail.
                sr.Close();
                sw.Close();
                File.Delete(path);
                File.Copy(path + "1", path);
                File.Delete(path + "1");
            }
            catch
            {

            }
        }
        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="Section">Section名称</param>
        /// <param name="Key">Key名称</param>
        /// <param name="Value">Value</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // WritePrivateProfileString creates the file and section if they are absent.
            WritePrivateProfileString(Section, Key, Value, this.path);
        }
        /// <summary>
        /// 写INI文件
        /// </summary>
        /// <param name="INIPath">路径</param>
        /// <param name="Section">Section名称</param>
        /// <param name="Key">Key名称</param>
        /// <param name="Value">Value</param>
        public void IniWriteValue(string INIPath, string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, INIPath);
        }

        /// <summary>
        /// 读INI文件
        /// </summary>
        /// <param name="INIPath">路径</param>
        /// <param name="Section">Section名称</param>
        /// <param name="Key">Key名称</param>
        /// <returns>Value</returns>
        public string IniReadValue(string INIPath, string Section, string Key)
        {
            // Values longer than the 255-character buffer come back truncated. A missing section
            // or key returns the default passed in.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, INIPath);
            return temp.ToString();
        }
        /// <summary>
        /// 读INI文件
        /// </summary>
        /// <param name="Section">Section名称</param>
        /// <param name="Key">Key名称</param>
        /// <returns>Value</returns>
        public string IniReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, path);
            return temp.ToString();
        }
    }
}
