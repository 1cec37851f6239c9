using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CardPrint.Core;
using CardPrint.MyControl;
using Xunit;

namespace CardPrint.Tests
{
    public class FirmwareTests
    {
        // Downloads file as the type at typeIndex through the panel FrmMain("/f") shows, over the
        // stand-in's own TCP port (other runs may hold the shared pipe name); returns the message.
        private static string Download(Stub stub, string file, int typeIndex, string expected)
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = new FrmMain("/f"))
            {
                main.Show();
                main.m_IOPort = new IOPort("127.0.0.1," + stub.Port);
                Ui.Click(main, "FirmwareButton_Click");
                FirmwareTypeForBin panel = Ui.Get<FirmwareTypeForBin>(main, "_FirmwareTypeForBin");
                Ui.Get<TextBox>(panel, "txtFileName").Text = file;
                Ui.Get<ComboBox>(panel, "cmbFirmwareType").SelectedIndex = typeIndex;
                Ui.Click(panel, "btnDownload_Click");
                string text = dialogs.WaitFor(expected);
                Button download = Ui.Get<Button>(panel, "btnDownload");
                // The button is disabled while the job runs. WaitFor polls until the lambda
                // returns non-null, here once the button is enabled again, and gives up after
                // 20000 ms, so the window is not disposed mid-job.
                Ui.WaitFor(() => download.Enabled ? "" : null, 20000);
                Assert.Equal(expected, Ui.Get<Label>(panel, "lblStatus").Text);
                return text;
            }
        }

        private static string TempBin(int length)
        {
            byte[] data = new byte[length];
            // Seeding Random with the length gives the same bytes on every run for a given length.
            // The file name uses the length too, so calls with equal lengths rewrite the same
            // file.
            new Random(length).NextBytes(data);
            string path = Path.Combine(Path.GetTempPath(), "fw" + length + ".bin");
            File.WriteAllBytes(path, data);
            return path;
        }

        [Fact]
        public void BothTypesReachTheStandInWhole()
        {
            string file = TempBin(5000);
            string crc = crcHandler.calculateCRC(0, File.ReadAllBytes(file)).ToString("X8");
            using (Stub stub = new Stub())
            {
                Download(stub, file, 0, "Download finished.");
                Assert.Equal("firmware firmware length=5000 crc32=" + crc, stub.WaitForLine("firmware firmware"));
                Download(stub, file, 1, "Download finished.");
                Assert.Equal("firmware FPGA firmware length=5000 crc32=" + crc, stub.WaitForLine("firmware FPGA"));
            }
        }

        [Fact]
        public void ARefusedPacketEndsInDownloadFailure()
        {
            using (Stub stub = new Stub("--refuse-packet", "2"))
            {
                Download(stub, TempBin(3000), 0, "Download failed.");
                Assert.Contains(stub.Lines, l => l.StartsWith("refused packet 2/3"));
                Assert.DoesNotContain(stub.Lines, l => l.StartsWith("packet 3/3"));
            }
        }

        [Fact]
        public void NormalModeOffersOnlyFirmwareAndBadInputIsRefusedWithItsMessage()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = new FrmMain(""))
            {
                main.m_IOPort = new IOPort("127.0.0.1,1"); // nothing listens there
                Ui.Click(main, "FirmwareButton_Click");
                FirmwareTypeForBin panel = Ui.Get<FirmwareTypeForBin>(main, "_FirmwareTypeForBin");
                // Without "/f" the type list holds only the plain firmware entry.
                Assert.Equal(new object[] { "Firmware" }, Ui.Get<ComboBox>(panel, "cmbFirmwareType").Items.Cast<object>());
                TextBox file = Ui.Get<TextBox>(panel, "txtFileName");
                Ui.Click(panel, "btnDownload_Click");
                dialogs.WaitFor("Please choose a firmware file.");
                // TempBin(10) writes a real file, and the suffix turns its path into one with no
                // file behind it.
                file.Text = TempBin(10) + ".missing";
                Ui.Click(panel, "btnDownload_Click");
                dialogs.WaitFor("The file does not exist.");
                file.Text = TempBin(10);
                Ui.Click(panel, "btnDownload_Click");
                // With a readable file the panel gets as far as the port, where nothing answers.
                dialogs.WaitFor("The printer could not be reached.");
                Button download = Ui.Get<Button>(panel, "btnDownload");
                Ui.WaitFor(() => download.Enabled ? "" : null, 20000);
            }
        }
    }
}
