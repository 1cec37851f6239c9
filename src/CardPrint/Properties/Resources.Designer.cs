using System.Drawing;
using System.Globalization;
using System.Resources;

namespace CardPrint.Properties
{
    /// <summary>The program's pictures, from Properties/Resources.resx.</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("CardPrint.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap symeDex
        {
            get { return (Bitmap)ResourceManager.GetObject("symeDex", Culture); }
        }
    }
}
