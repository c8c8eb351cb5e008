/*
 * Static helpers that Base64-encode text as UTF-8, read a request value as a non-null string, and
 * read the DbName app setting, which is null when the key is absent.
 */
using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
    public class ZZGeneral
    {
        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText ?? ""));
        }

        public static string XRequest(string cName)
        {
            return HttpContext.Current.Request[cName] ?? "";
        }

        public static string DbName()
        {
            return ConfigurationManager.AppSettings["DbName"];
        }
    }
}
