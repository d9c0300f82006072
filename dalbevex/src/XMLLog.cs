/*
 * Appends one entry to an XML log file at a fixed path. Callers set the user, department, file
 * name and description properties, then call WriteLog. WriteLog loads the file, adds a Log element
 * with one child per field under the root element, and saves the file back. The Time child holds
 * the time of the call, not StrTime. Any failure is swallowed, and its message is written to the
 * HTTP response only when there is a current web request.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace dalbevex
{
    /// <summary>
    /// XmlLog 的摘要说明。
    /// </summary>
    public class XmlLog
    {
        /// <summary>
        /// WriteLog only loads this file and never creates it. A missing file, or one without a
        /// root element, ends in the catch with nothing written.
        /// </summary>
        private string logFile="c:\\log.config";
        private string strUser;
        private string strDepartment; 
        private string strFileName;
        private string strTime;
        private string strDescription;
 
        public string StrUser
        {
            get
            {
                return strUser;
            }
            set
            {
                this.strUser = value;
            }
        }
        public string StrFileName
        {
            get
            {
                return strFileName;
            }
            set
            {
                strFileName = value;
            }
        }
        public string StrDepartment
        {
            get
            {
                return strDepartment;
            }
            set
            {
                strDepartment = value;
            }
        }
        public string StrTime
        {
            get
            {
                return strTime;
            }
            set
            {
                strTime = value;
            }
        }
        public string StrDescription
        {
            get
            {
                return strDescription;
            }
            set
            {
                strDescription = value;
            }
        }
        System.Web.HttpContext objContext;
        public XmlLog()
        {
            // Captures the HTTP context present at construction, which is null outside an ASP.NET
            // request.
            objContext = HttpContext.Current;

        }


        public void WriteLog()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null XmlResolver stops Load from resolving external references such as a DTD
                // or external entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(logFile);
                // Children are appended in a fixed order: User, Department, FileName, Time,
                // Description.
                XmlElement logElement = xmlDoc.CreateElement("Log");
                XmlElement userElement = xmlDoc.CreateElement("User");
                userElement.InnerText = this.strUser;
                logElement.AppendChild(userElement);
                XmlElement departmentElement = xmlDoc.CreateElement("Department");
                departmentElement.InnerText = this.strDepartment;
                logElement.AppendChild(departmentElement);
                XmlElement fileNameElement = xmlDoc.CreateElement("FileName");
                fileNameElement.InnerText = StrFileName;
                logElement.AppendChild(fileNameElement);
                XmlElement timeElement = xmlDoc.CreateElement("Time");
                // DateTime.Now.ToString() uses the current culture's default pattern, so the text
                // differs between machine locales.
                timeElement.InnerText = System.DateTime.Now.ToString();
                logElement.AppendChild(timeElement);
                XmlElement descriptionElement = xmlDoc.CreateElement("Description");
                descriptionElement.InnerText = strDescription;
                logElement.AppendChild(descriptionElement);
                xmlDoc.DocumentElement.AppendChild(logElement);
                // Save rewrites the whole file, so every call reads and writes back all earlier
                // entries.
                xmlDoc.Save(logFile);
            }
            catch (Exception ex) 
            { 
                
                // The context is looked up again here. In a desktop process it is null, so the
                // error is dropped silently.
                System.Web.HttpContext objContext = System.Web.HttpContext.Current;
                if (objContext != null)
                {
                    objContext.Response.Write (ex.Message);
                }
            }
        }


    }
}
