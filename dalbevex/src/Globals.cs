using System;
using System.Configuration;
namespace dalbevex
{
    /// <summary>
    /// Globals declares global variables containing configuration 
    /// settings and application paths.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// Gets the physical path of the running application.
        /// 根目录的路径.
        /// </summary>
        public static readonly string AppHomeDir;
        /// <summary>
        /// 是否跟踪程序设置。
        /// </summary>
        public static readonly bool Trace;
        /// <summary>
        /// 注册地址.
        /// </summary>
        public static readonly string 注册地址;
        /// <summary>
        /// 注册网址.
        /// </summary>
        public static readonly string 注册网址;
        /// <summary>
        /// 帮助文件readme.
        /// </summary>
        public static readonly string readme;
        /// <summary>
        /// 帮助文件help.
        /// </summary>
        public static readonly string help;

        /// <summary>
        /// Runs once, before the first use of any static member. Every value comes from the
        /// application's appSettings.
        /// </summary>
        static Globals()
        {
            AppHomeDir = AppDomain.CurrentDomain.BaseDirectory;
             
            try
            {
                // A missing key gives false, because Convert.ToBoolean(null) returns false. Text
                // that is not a boolean throws into the outer catch. That leaves the registration
                // and help fields at null.
                Trace = Convert.ToBoolean(
                    ConfigurationManager.AppSettings["Tracing"]);
                注册地址 =Convert.ToString(
                    ConfigurationManager.AppSettings["注册地址"]);
                注册网址 = Convert.ToString(
                   ConfigurationManager.AppSettings["注册网址"]);
                try
                {
                    // This has its own catch, so a failure to set Starting does not stop readme
                    // and help from being read.
                    ConfigurationManager.AppSettings["Starting"] =DateTime.Now.ToString("yyyy年MM月dd日");
                }
                catch
                {
                }
                readme = Convert.ToString(
                  ConfigurationManager.AppSettings["readme"]);
                 help= Convert.ToString(ConfigurationManager.AppSettings["help"]);

            }
            catch
            {
                Trace = false;
            }
        }
    }
}
