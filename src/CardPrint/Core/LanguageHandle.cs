using System;
using System.ComponentModel;
using System.Threading;

namespace CardPrint.Core
{
    public static class LanguageHandle
    {
        /// <summary>The text under key in type's resources, for the current UI culture.</summary>
        public static string GetLanguageText(Type type, string key)
        {
            return new ComponentResourceManager(type).GetString(key, Thread.CurrentThread.CurrentUICulture);
        }
    }
}
