using System.Windows.Forms;
using CardPrint.Core;

namespace CardPrint.MyControl
{
    // Skeleton: the firmware panel issue fills this in.
    public class FirmwareTypeForBin : UserControl
    {
        public void SetIOPORT(IOPort vIOPort)
        {
        }

        public void EnterNoneFactory()
        {
        }

        public void LoadLang()
        {
        }
    }
}
