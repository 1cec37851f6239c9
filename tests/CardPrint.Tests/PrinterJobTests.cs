using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CardPrint.Core;
using CardPrint.MyControl;
using Xunit;

namespace CardPrint.Tests
{
    /// <summary>The jobs that talk to the printer, through FrmMain and its panels, against the stand-in.</summary>
    public class PrinterJobTests
    {
        /// <summary>
        /// "/f" opens factory mode. Pumping messages once after Show lets the window finish loading
        /// before a test clicks anything.
        /// </summary>
        private static FrmMain Open()
        {
            FrmMain main = new FrmMain("/f");
            main.Show();
            Application.DoEvents();
            return main;
        }

        private static string Text(FrmMain main, string box)
        {
            return Ui.Get<TextBox>(main, box).Text;
        }

        private static string StorageText(string key)
        {
            // Looks up the storage panel's messages in its current language, so the assertions
            // hold under any culture.
            return LanguageHandle.GetLanguageText(typeof(StorageUserControl), key);
        }

        [Fact]
        public void ReadStateAndReadInfoOverUsbShowTheStandInsState()
        {
            using (Stub stub = new Stub("--state", "2"))
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = Open())
            {
                Ui.Click(main, "btnReadState_Click");
                Assert.Equal(Texts.My("PRINTER_PRINTING"), Text(main, "txtPrintState"));
                Ui.Click(main, "btnReadMsg_Click");
                // The overturn version box is expected to stay empty while every other box is
                // filled.
                Assert.Equal(new[] { "30℃", "300Ω", "7.6.5", "7.6.5", "0102.0304", "", "1.2.3" }, new[] {
                    Text(main, "txtTPHTemper"), Text(main, "txtTPHResist"), Text(main, "txtSoftVer"), Text(main, "txtHardVer"),
                    Text(main, "tbxFpgaVer"), Text(main, "tbxOverturnVer"), Text(main, "tbxICCardVer") });
                Assert.Equal(new string[0], dialogs.Texts);
                stub.WaitForLine("pipe client connected");
            }
        }

        [Fact]
        public void EthernetAsksForTheAddressOnceSavesItUsesItNextTimeAndConfirmChangesIt()
        {
            using (Stub stub = new Stub())
            {
                Ui.WriteConfig(null);
                try
                {
                    Func<Form, bool> fill = form =>
                    {
                        FrmSetETH eth = form as FrmSetETH;
                        if (eth == null) return false;
                        eth.BeginInvoke(new MethodInvoker(() =>
                        {
                            eth.Ip1 = "127"; eth.Ip2 = "0"; eth.Ip3 = "0"; eth.Ip4 = "1"; eth.m_Port = stub.Port.ToString();
                            Ui.Click(eth, "btnOK_Click");
                        }));
                        return true;
                    };
                    using (Dialogs dialogs = new Dialogs(fill))
                    using (FrmMain main = Open())
                    {
                        // Index 1 switches to Ethernet. With no saved address the program asks for
                        // one through FrmSetETH, which fill answers.
                        Ui.Get<ComboBox>(main, "cmbType").SelectedIndex = 1;
                        Assert.True(Ui.Get<Button>(main, "btnConfirm").Enabled);
                        Ui.Click(main, "btnReadState_Click");
                        Assert.Equal(Texts.My("PRINTER_READY"), Text(main, "txtPrintState"));
                    }
                    stub.WaitForLine("tcp client connected");
                    bool askedAgain = false;
                    // The |= keeps askedAgain true once any FrmSetETH has shown, whatever forms
                    // come after it.
                    using (Dialogs dialogs = new Dialogs(form => askedAgain |= form is FrmSetETH))
                    using (FrmMain main = Open())
                    {
                        Ui.Get<ComboBox>(main, "cmbType").SelectedIndex = 1;
                        Ui.Click(main, "btnReadState_Click");
                        Assert.Equal(Texts.My("PRINTER_READY"), Text(main, "txtPrintState"));
                    }
                    // The first run saved the address, so the second went straight to it without
                    // the dialog.
                    Assert.False(askedAgain);
                    // Confirm with a new address moves the jobs to it.
                    Ui.WriteConfig("[ETH]\nIP=127.0.0.1\nPORT=1\n");
                    using (Dialogs dialogs = new Dialogs(fill))
                    using (FrmMain main = Open())
                    {
                        Ui.Get<ComboBox>(main, "cmbType").SelectedIndex = 1;
                        Ui.Click(main, "btnConfirm_Click");
                        Ui.Click(main, "btnReadState_Click");
                        Assert.Equal(Texts.My("PRINTER_READY"), Text(main, "txtPrintState"));
                    }
                }
                finally
                {
                    // Runs even when an assertion fails, so later tests do not start from this
                    // test's address.
                    Ui.WriteConfig(null);
                }
            }
        }

        [Fact]
        public void AddressDialogTakesOnlyDigitsAndStaysOpenOnABlankPartOrPort()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmSetETH eth = new FrmSetETH("127.0.0.1", ""))
            {
                eth.Show();
                // The KeyPress handler marks an unwanted key as handled so the box drops it.
                KeyPressEventArgs letter = new KeyPressEventArgs('a'), digit = new KeyPressEventArgs('7');
                Ui.Call(eth, "txtIP3_KeyPress", eth, letter);
                Ui.Call(eth, "txtIP3_KeyPress", eth, digit);
                Assert.True(letter.Handled);
                Assert.False(digit.Handled);
                // The IP parts are valid but the port is blank, so the first OK shows the port
                // error. Blanking a part gives the IP error on the second OK, while the port is
                // still blank, which shows the address is checked before the port.
                Ui.Click(eth, "btnOK_Click");
                eth.Ip2 = " ";
                Ui.Click(eth, "btnOK_Click");
                Assert.Equal(new[] { LanguageHandle.GetLanguageText(typeof(FrmSetETH), "PortError"), LanguageHandle.GetLanguageText(typeof(FrmSetETH), "IPError") }, dialogs.Texts);
                // Neither error closes the dialog.
                Assert.True(eth.Visible);
            }
        }

        [Fact]
        public void StorageUploadsA640x1024PictureAndRefusesOthersBeforeSending()
        {
            // GetTempFileName creates an empty file. Adding ".png" gives a new name, which Save
            // then writes.
            string good = Path.GetTempFileName() + ".png", small = Path.GetTempFileName() + ".png";
            using (Bitmap picture = new Bitmap(640, 1024))
            using (Graphics g = Graphics.FromImage(picture))
            {
                // A single colour makes each layer's sum a plain product. 640×1024 is 655,360
                // pixels, and red 10, green 20 and blue 30 give 245, 235 and 225 per pixel, so C
                // is 245×655,360 = 160,563,200.
                g.Clear(Color.FromArgb(10, 20, 30));
                picture.Save(good);
            }
            // A 64×64 picture must be refused with the photo640X1024 message.
            using (Bitmap picture = new Bitmap(64, 64)) picture.Save(small);
            using (Stub stub = new Stub())
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = Open())
            {
                Ui.Click(main, "StorageButton_Click");
                StorageUserControl storage = Ui.Get<StorageUserControl>(main, "_StorageUserControl");
                Ui.Click(storage, "btnUpload_Click");
                dialogs.WaitFor(StorageText("PleaseChoosePic"));
                Ui.Get<TextBox>(storage, "txtFileName").Text = small;
                Ui.Click(storage, "btnUpload_Click");
                dialogs.WaitFor(StorageText("photo640X1024"));
                Ui.Get<TextBox>(storage, "txtFileName").Text = good;
                Ui.Click(storage, "btnUpload_Click");
                dialogs.WaitFor(StorageText("UpdateSuccess"));
                // Each layer is 255 less one channel, over 655,360 pixels: Y from blue, M from green, C from red.
                Assert.Equal("picture 640x1024 Y=147456000 M=154009600 C=160563200", stub.WaitForLine("picture"));
                // A single picture line and no refusals show that the two refused choices sent
                // nothing.
                Assert.Single(Array.FindAll(stub.Lines, l => l.StartsWith("picture") || l.StartsWith("refused")));
                // Once the upload ends, the bar is hidden and its thread stops at 100.
                ProgressBar bar = Ui.Get<ProgressBar>(storage, "pgbUpload");
                Ui.WaitFor(() => bar.Visible ? null : "", 20000);
                // Pumping a little longer lets the progress thread's last update land before the
                // value is read.
                Ui.Pump(500);
                Assert.Equal(100, bar.Value);
            }
        }

        private static TestUserControl TestPanel(FrmMain main)
        {
            Ui.Click(main, "TestButton_Click");
            return Ui.Get<TestUserControl>(main, "_TestUserControl");
        }

        [Fact]
        public void TestPanelSendsHexAndTextAndReadsTheReplyBack()
        {
            using (Stub stub = new Stub())
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = Open())
            {
                TestUserControl test = TestPanel(main);
                Ui.Get<TextBox>(test, "txtSend").Text = "0x41 42,43";
                Ui.Click(test, "btnSend_Click");
                dialogs.WaitFor(LanguageHandle.GetLanguageText(typeof(TestUserControl), "sMessageBoxTextSendSuccessHex"));
                stub.WaitForLine("echo 3 bytes");
                Ui.Click(test, "btnRead_Click");
                // Read shows each received byte as two hex digits and a space.
                Assert.Equal("41 42 43 ", Ui.Get<TextBox>(test, "txtRcv").Text);

                Ui.Get<TextBox>(test, "txtRcv").Text = "";
                Ui.Get<RadioButton>(test, "rabText").Checked = true;
                // Text mode sends the characters as bytes. Send-and-receive reads right after the
                // send, with 16 in the length box, so the echo appears without pressing Read.
                Ui.Get<CheckBox>(test, "chkSendAndReceive").Checked = true;
                Ui.Get<TextBox>(test, "txtDataLength").Text = "16";
                Ui.Get<TextBox>(test, "txtSend").Text = "Hi";
                Ui.Click(test, "btnSend_Click");
                Assert.Equal("48 69 ", Ui.Get<TextBox>(test, "txtRcv").Text);

                // A request frame with a bad CRC gets no reply, and the read says it took nothing.
                Ui.Get<TextBox>(test, "txtRcv").Text = "";
                Ui.Get<RadioButton>(test, "rabHex").Checked = true;
                // The first 14 bytes match the frame checked in StartTests, but zeros stand where
                // its CRC bytes go.
                Ui.Get<TextBox>(test, "txtSend").Text = "02 0B 48 50 52 54 54 52 50 48 00 01 00 00 00 00 00 00 45";
                Ui.Click(test, "btnSend_Click");
                // The last message box reports how many bytes the read took.
                Assert.EndsWith(" 0 Bytes", dialogs.Texts[dialogs.Texts.Length - 1]);
                Assert.Equal("", Ui.Get<TextBox>(test, "txtRcv").Text);
                stub.WaitForLine("refused request 0x0B");
            }
        }

        [Fact]
        public void TestPanelLoopSendsCountsAndStops()
        {
            using (Stub stub = new Stub())
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = Open())
            {
                TestUserControl test = TestPanel(main);
                // With loop send on, Send repeats every 100 ms, counts each send in lblCount and
                // relabels itself as a Stop button.
                Ui.Get<CheckBox>(test, "chkLoopSend").Checked = true;
                Ui.Get<TextBox>(test, "txtTimeSet").Text = "100";
                Ui.Get<TextBox>(test, "txtSend").Text = "01";
                Label count = Ui.Get<Label>(test, "lblCount");
                Ui.Click(test, "btnSend_Click");
                // Waits up to 5000 ms for at least three sends.
                Ui.WaitFor(() => int.Parse(count.Text) >= 3 ? count.Text : null, 5000);
                Assert.Equal(LanguageHandle.GetLanguageText(typeof(TestUserControl), "btnSend_Stop.Text"), Ui.Get<Button>(test, "btnSend").Text);
                Ui.Click(test, "btnSend_Click");
                string stopped = count.Text;
                // 400 ms is four intervals, so an unchanged count over it means the loop really
                // stopped.
                Ui.Pump(400);
                Assert.Equal(stopped, count.Text);
                Assert.Equal(LanguageHandle.GetLanguageText(typeof(TestUserControl), "btnSend_Start.Text"), Ui.Get<Button>(test, "btnSend").Text);
                Assert.Empty(dialogs.Texts);
            }
        }

        [Fact]
        public void TestPanelLoadsAFileIntoTheSendBoxAndClearEmptiesIt()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 0x1B, 0x40, 0x0A });
            // Picks the file in the common open dialog. Its window is a form of type DialogForm
            // whose owner field holds the FileDialog. Typing the path and clicking Open are queued
            // so they run inside that dialog's loop.
            Func<Form, bool> choose = form =>
            {
                if (form.GetType().Name != "DialogForm") return false;
                FileDialog dialog = Ui.Get<FileDialog>(form, "owner");
                form.BeginInvoke(new MethodInvoker(() =>
                {
                    Ui.Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
                    Ui.Get<Button>(dialog, "openSaveButton").PerformClick();
                }));
                return true;
            };
            using (Dialogs dialogs = new Dialogs(choose))
            using (FrmMain main = Open())
            {
                TestUserControl test = TestPanel(main);
                Ui.Click(test, "btnFileLoaded_Click");
                // Each loaded byte appears as 0x, two hex digits and a space.
                Assert.Equal("0x1B 0x40 0x0A ", Ui.Get<TextBox>(test, "txtSend").Text);
                Assert.Equal(file, Ui.Get<TextBox>(test, "txtFileLoaded").Text);
                Ui.Click(test, "btnClear_Click");
                // Clear must empty both boxes, and joining them checks both at once.
                Assert.Equal("", Ui.Get<TextBox>(test, "txtSend").Text + Ui.Get<TextBox>(test, "txtFileLoaded").Text);
            }
        }

        [Fact]
        public void WithNoPrinterEachJobShowsAnErrorAndTheWindowStaysUsable()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = Open())
            {
                Ui.Click(main, "btnReadState_Click");
                Ui.Click(main, "btnReadMsg_Click");
                // Each failed job shows one message, and both buttons are enabled again
                // afterwards.
                Assert.Equal(2, dialogs.Texts.Length);
                Assert.True(Ui.Get<Button>(main, "btnReadState").Enabled && Ui.Get<Button>(main, "btnReadMsg").Enabled);
                TestUserControl test = TestPanel(main);
                Ui.Get<TextBox>(test, "txtSend").Text = "41";
                Ui.Click(test, "btnSend_Click");
                // The failed send adds a third message.
                Assert.Equal(3, dialogs.Texts.Length);
            }
        }
    }
}
