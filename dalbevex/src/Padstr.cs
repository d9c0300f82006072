using System;
using System.Security.Cryptography;
using System.Text;
namespace dalbevex
{
    /// <summary>
    /// 注册码和试用记录所用的字符串摘要。
    /// </summary>
    public class Padstr
    {
        /// <summary>
        /// 两个字符串连在一起(UTF-8)的MD5摘要，32位大写十六进制。
        /// </summary>
        public string MD5Encrypt(string str, string key)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The inputs are joined before hashing, so ("ab","c") and ("a","bc") give the same
                // digest.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(str + key))).Replace("-", "");
            }
        }
    }
}
