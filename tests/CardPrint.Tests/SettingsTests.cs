using System;
using System.Windows.Forms;
using CardPrint.MyControl;
using Xunit;

namespace CardPrint.Tests
{
    public class SettingsTests
    {
        /// <summary>The settings panel as FrmMain holds it once its Settings button is clicked.</summary>
        private static SettingUserControl Panel(FrmMain main)
        {
            Ui.Click(main, "SettingButton_Click");
            return Ui.Get<SettingUserControl>(main, "_SettingUserControl");
        }

        /// <summary>
        /// Only the address and the MAC vary. DHCP, subnet and gateway are the same in every call.
        /// </summary>
        private static void FillNetwork(SettingUserControl panel, string ip, string mac)
        {
            Ui.Get<CheckBox>(panel, "chkDHCP").Checked = true;
            Ui.Get<TextBox>(panel, "txtIP").Text = ip;
            Ui.Get<TextBox>(panel, "txtSubnet").Text = "255.255.0.0";
            Ui.Get<TextBox>(panel, "txtGateway").Text = "192.168.1.254";
            Ui.Get<TextBox>(panel, "txtMAC").Text = mac;
        }

        [Fact]
        public void SavingTheNetworkPageReachesThePrinter()
        {
            using (Stub stub = new Stub())
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = new FrmMain("/f"))
            {
                SettingUserControl panel = Panel(main);
                FillNetwork(panel, "192.168.1.20", "0A:1B:2C:3D:4E:5F");
                Ui.Click(panel, "btnSaveNet_Click");

                dialogs.WaitFor(Texts.My("SavingSettingOK"));
                Assert.Equal("setting 6 DHCP = 1", stub.WaitForLine("setting 6"));
                Assert.Equal("setting 7 IP = 192.168.1.20", stub.WaitForLine("setting 7"));
                Assert.Equal("setting 8 subnet mask = 255.255.0.0", stub.WaitForLine("setting 8"));
                Assert.Equal("setting 9 gateway = 192.168.1.254", stub.WaitForLine("setting 9"));
                Assert.Equal("setting 10 MAC = 0A:1B:2C:3D:4E:5F", stub.WaitForLine("setting 10"));
            }
        }

        [Fact]
        public void BadFieldsAreRefusedBeforeAnythingIsSent()
        {
            using (Stub stub = new Stub())
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = new FrmMain("/f"))
            {
                SettingUserControl panel = Panel(main);
                // 300 is out of range for an address part.
                FillNetwork(panel, "192.168.1.300", "0A:1B:2C:3D:4E:5F");
                Ui.Click(panel, "btnSaveNet_Click");
                dialogs.WaitFor(Texts.My("IPError"));

                // This MAC has five groups instead of six.
                FillNetwork(panel, "192.168.1.20", "0A:1B:2C:3D:4E");
                Ui.Click(panel, "btnSaveNet_Click");
                dialogs.WaitFor(Texts.My("MacError"));

                // The print-head page is checked the same way: a line count containing a letter is
                // refused.
                Ui.Get<TextBox>(panel, "txtLines").Text = "12a";
                Ui.Get<TextBox>(panel, "txtPressure").Text = "50";
                Ui.Get<TextBox>(panel, "txtTPH").Text = "300";
                Ui.Click(panel, "btnSaveTPH_Click");
                dialogs.WaitFor(Texts.My("SettingError"));

                Assert.Equal(3, dialogs.Texts.Length);
                Assert.DoesNotContain(stub.Lines, l => l.StartsWith("setting") || l.StartsWith("refused"));
            }
        }

        [Fact]
        public void ARefusedSettingShowsItsWriteErrorAndStops()
        {
            using (Stub stub = new Stub("--refuse-item", "7"))
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = new FrmMain("/f"))
            {
                SettingUserControl panel = Panel(main);
                FillNetwork(panel, "192.168.1.20", "0A:1B:2C:3D:4E:5F");
                Ui.Click(panel, "btnSaveNet_Click");

                dialogs.WaitFor(Texts.My("writeIpError"));
                stub.WaitForLine("refused setting 7");
                Assert.Contains("setting 6 DHCP = 1", stub.Lines);
                // The save stops at the refused item, so the later items are never sent.
                Assert.DoesNotContain(stub.Lines, l => l.StartsWith("setting 8") || l.StartsWith("setting 9") || l.StartsWith("setting 10"));
                Assert.DoesNotContain(Texts.My("SavingSettingOK"), dialogs.Texts);
            }
        }
    }
}
