/*
 * Switches the program's language through the system panel and through the config file. It checks
 * the UI culture, the relabelled toolbar and panel text, and the index saved to
 * SoftWareConfig.ini. Both tests change the thread-wide cultures and the config, so each instance
 * records the cultures when xUnit builds it for a test. Dispose, which xUnit calls after that
 * test, puts the cultures and the config back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CardPrint.MyControl;
using Xunit;

namespace CardPrint.Tests
{
    public class LanguageTests : IDisposable
    {
        private readonly CultureInfo ui = Thread.CurrentThread.CurrentUICulture, culture = Thread.CurrentThread.CurrentCulture;

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = ui;
            Thread.CurrentThread.CurrentCulture = culture;
            Ui.WriteConfig(null);
        }

        private static string Setting(FrmMain main)
        {
            return Ui.Get<ToolStrip>(main, "toolStrip1").Items["SettingButton"].Text;
        }

        [Fact]
        public void ChoosingALanguageRelabelsTheWindowAndThePanelsAndSavesTheChoice()
        {
            // The program's path, base folder and file name joined as it joins them (under the test host
            // the base folder has no closing separator); the build ships the file, this stands for it.
            string ini = AppDomain.CurrentDomain.BaseDirectory + "Config/SoftWareConfig.ini";
            // The save writes into the Config folder, which may not exist yet under the test host.
            Directory.CreateDirectory(Path.GetDirectoryName(ini));
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = new FrmMain(""))
            {
                main.Show();
                Ui.Click(main, "TestButton_Click");
                Ui.Click(main, "SystemButton_Click");
                // Lets the messages queued by opening the two panels run before their controls are
                // read.
                Application.DoEvents();
                SystemUserControl system = Ui.Get<SystemUserControl>(main, "_SystemUserControl");
                Button clear = Ui.Get<Button>(Ui.Get<TestUserControl>(main, "_TestUserControl"), "btnClear");
                Assert.Equal("Settings", Setting(main));

                // Under en-US the list opens on Simplified Chinese (any culture but the four does).
                system.cmbLanguage.SelectedIndex = 0;
                // Moving to 0 first makes 2 a real change, so the selection handler runs even
                // though the list already sat there.
                system.cmbLanguage.SelectedIndex = 2;
                Assert.Equal("zh-CN", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("设置", Setting(main));
                Assert.Equal("清空", clear.Text);
                // The saved value is the list index plus one: index 2 is written as 3, and index 1
                // below is written as 2.
                Assert.Contains("LanguageIndex=3", File.ReadAllText(ini));

                system.cmbLanguage.SelectedIndex = 1;
                Assert.Equal("Settings", Setting(main));
                Assert.Equal("Clear", clear.Text);
                Assert.Contains("LanguageIndex=2", File.ReadAllText(ini));
                // No switch along the way raised a message box.
                Assert.Empty(dialogs.Texts);
            }
        }

        [Fact]
        public void TheConfigChoicePicksTheCultureAtStart()
        {
            // Only these two keys are given. With ADD=zho the window comes up in Simplified
            // Chinese before the test touches anything.
            Ui.WriteConfig("[Setting]\nLanguage=Language\nADD=zho\n");
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = new FrmMain(""))
            {
                main.Show();
                Application.DoEvents();
                Assert.Equal("zh-CN", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("设置", Setting(main));
                Assert.Empty(dialogs.Texts);
            }
        }
    }
}
