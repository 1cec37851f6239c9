using System.Windows.Forms;
using CardPrint.Core;

namespace CardPrint.MyControl
{
    // Skeleton: the settings panel issue fills this in.
    public class SettingUserControl : UserControl
    {
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage groupBox12;
        private TabPage groupBox36;

        public SettingUserControl()
        {
            InitializeComponent();
        }

        public void SetIOPORT(IOPort vIOPort, bool factory)
        {
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.groupBox12 = new TabPage();
            this.groupBox36 = new TabPage();
            this.tabPage1.Name = "tabPage1";
            this.groupBox12.Name = "groupBox12";
            this.groupBox36.Name = "groupBox36";
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.groupBox12);
            this.tabControl1.Controls.Add(this.groupBox36);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = DockStyle.Fill;
            this.Controls.Add(this.tabControl1);
            this.Name = "SettingUserControl";
        }
    }
}
