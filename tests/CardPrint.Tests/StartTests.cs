/*
 * Checks what FrmMain sets up when it is built. It covers which settings pages exist in normal and
 * factory mode, the printer names loaded from the config, and the exact request frame a state read
 * sends over TCP. The tests that depend on the config write it first and reset it in finally, so
 * later tests are not affected.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using CardPrint.MyControl;
using Xunit;

namespace CardPrint.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Returns the first TabControl among the settings panel's direct children, or null if
        /// there is none.
        /// </summary>
        private static TabControl Tabs(FrmMain main)
        {
            SettingUserControl settings = Ui.Get<SettingUserControl>(main, "_SettingUserControl");
            foreach (Control c in settings.Controls) if (c is TabControl) return (TabControl)c;
            return null;
        }

        [Fact]
        public void NormalModeDetachesTheFactoryPagesAndFactoryModeKeepsThem()
        {
            // Constructing the windows is enough: the pages are removed or kept before either
            // window is shown.
            using (FrmMain normal = new FrmMain(""))
            using (FrmMain factory = new FrmMain("/F"))
            {
                Assert.Null(Tabs(normal).Controls["groupBox36"]);
                Assert.Null(Tabs(normal).Controls["groupBox12"]);
                Assert.NotNull(Tabs(factory).Controls["groupBox36"]);
                Assert.NotNull(Tabs(factory).Controls["groupBox12"]);
            }
        }

        [Fact]
        public void PrinterNamesComeFromConfigAndEmptyEntriesAreSkipped()
        {
            Ui.WriteConfig("[PrinterName]\nPORT=,Printer A,,Printer B,\n");
            try
            {
                using (FrmMain main = new FrmMain(""))
                {
                    ComboBox names = Ui.Get<ComboBox>(main, "cmbPrintName");
                    // The empty entries before, between and after the names are dropped, and the
                    // first remaining name is selected.
                    Assert.Equal(new object[] { "Printer A", "Printer B" }, new System.Collections.ArrayList(names.Items).ToArray());
                    Assert.Equal(0, names.SelectedIndex);
                }
            }
            finally
            {
                Ui.WriteConfig(null);
            }
        }

        [Fact]
        public void TheRequestFrameCarriesTheCrcOfOneZeroByteLittleEndianAtByte14()
        {
            // Port 0 lets the system pick a free port, and the config then names that port as the
            // printer's.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Ui.WriteConfig("[ETH]\nIP=127.0.0.1\nPORT=" + ((IPEndPoint)listener.LocalEndpoint).Port + "\n");
            try
            {
                using (Dialogs dialogs = new Dialogs())
                using (FrmMain main = new FrmMain(""))
                {
                    Ui.Get<ComboBox>(main, "cmbType").SelectedIndex = 1;
                    Ui.Click(main, "btnReadState_Click");
                    byte[] frame = new byte[19];
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        // The whole frame must arrive in one read of 19 bytes.
                        Assert.Equal(19, client.GetStream().Read(frame, 0, 19));
                    }
                    // The first 14 bytes are fixed for this request. The CRC follows in bytes 14
                    // to 17, lowest byte first, and one more byte ends the frame.
                    Assert.Equal(new byte[] { 0x02, 0x0B, 0x48, 0x50, 0x52, 0x54, 0x54, 0x52, 0x50, 0x48, 0x00, 0x01, 0x00, 0x00 }, new ArraySegment<byte>(frame, 0, 14));
                    // CRC-32 of one zero byte is 0xD202EF8D.
                    Assert.Equal(new byte[] { 0x8D, 0xEF, 0x02, 0xD2, 0x45 }, new ArraySegment<byte>(frame, 14, 5));
                }
            }
            finally
            {
                // Stops the listener and resets the config even when an assertion fails.
                listener.Stop();
                Ui.WriteConfig(null);
            }
        }
    }
}
