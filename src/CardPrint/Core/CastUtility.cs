using System.Text;
using System.Threading;

namespace CardPrint.Core
{
    public static class CastUtility
    {
        public static string objectTostring(object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>The name of the ANSI code page of the current UI culture.</summary>
        public static string GetLanguageString()
        {
            return Encoding.GetEncoding(Thread.CurrentThread.CurrentUICulture.TextInfo.ANSICodePage).WebName;
        }
    }
}
