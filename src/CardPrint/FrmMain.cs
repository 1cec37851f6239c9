/*
 * Runs a main window that swaps five setting panels inside one host panel, chooses the printer
 * connection, and queries the printer for its state and version details. The constructor builds
 * the controls, runs Init to set the default named-pipe port and fill the printer-name list, and
 * then applies the startup flag; the Load handler runs afterwards to pick a language and show the
 * settings panel. Each connection change builds a new IOPort, points the shared BasePrinter at it
 * and passes it to the panels. The two reading buttons send fixed request frames through
 * BasePrinter and decode the fixed-length replies into read-only text boxes. Each language switch
 * runs ApplyResource, which reapplies localized resources to the form and to all five panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Text;
using System.Globalization;
using CardPrint.Core;

namespace CardPrint
{
    /// <summary>
    /// Holds the only BasePrinter and the current IOPort, so every panel and every query uses
    /// whatever connection was chosen last.
    /// </summary>
    public class FrmMain : Form
    {
      
        /// <summary>
        /// The five panels are created once and reused for the life of the form. Each toolbar click
        /// makes one of them visible and hides the other four.
        /// </summary>
        private CardPrint.MyControl.SettingUserControl _SettingUserControl = new MyControl.SettingUserControl();
        private CardPrint.MyControl.StorageUserControl _StorageUserControl = new MyControl.StorageUserControl();
        private CardPrint.MyControl.FirmwareTypeForBin _FirmwareTypeForBin = new MyControl.FirmwareTypeForBin();
        private CardPrint.MyControl.TestUserControl _TestUserControl = new MyControl.TestUserControl();
        private CardPrint.MyControl.SystemUserControl _SystemUserControl = new MyControl.SystemUserControl();
        /// <summary>
        /// Filled only when the System button is clicked, and rebuilt on every such click. It is
        /// then handed to the system panel.
        /// </summary>
        List<UserControl> panels;
       


        /// <summary>
        /// Last address built from the network dialog, as "a.b.c.d". The next dialog opens
        /// pre-filled with it, and it stays null until a dialog succeeds.
        /// </summary>
        public string IP { get; set; }
       

        /// <summary>
        /// Port text from the last successful network dialog, kept alongside IP.
        /// </summary>
        public string _PORT { get; set; }

     
        /// <summary>
        /// Current connection. It is replaced, never changed in place, so any holder of the old
        /// object keeps the old port until SetPanelsIOPORT or a panel click hands it the new one.
        /// </summary>
        public IOPort m_IOPort { get; set; }

        /// <summary>
        /// Static and set only by isHide when the start argument begins with "/f". It is passed to
        /// the settings panel with each port hand-off.
        /// </summary>
        public static bool isFactory = false; 

        /// <summary>
        /// Every request and reply in this form goes through this object. Its currentPort must be
        /// reassigned each time m_IOPort is replaced.
        /// </summary>
        BasePrinter m_BasePrinter=new BasePrinter();

        /// <summary>
        /// Command bytes placed at index 1 of each request frame built by the two reading buttons.
        /// </summary>
        private byte cmdFirmVer = 0x15;
        private byte cmdPrinterState = 0x0B;
        private byte cmdTemp = 0x11;
        private byte cmdSoftVer = 0x03;
        private byte cmdTPHRes = 0x2D;
        private byte cmdICCardVer = 0x65;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtHardVer;
        private System.Windows.Forms.TextBox txtPrintState;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSoftVer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTPHResist;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTPHTemper;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton SettingButton;
        private System.Windows.Forms.ToolStripButton StorageButton;
        private System.Windows.Forms.ToolStripButton TestButton;
        private System.Windows.Forms.ToolStripButton FirmwareButton;
        private System.Windows.Forms.ToolStripButton SystemButton;
        private System.Windows.Forms.Panel panelModel;
        private System.Windows.Forms.Button btnReadState;
        private System.Windows.Forms.ComboBox cmbPrintName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnReadMsg;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.TextBox tbxOverturnVer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbxFpgaVer;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbxICCardVer;
        private System.Windows.Forms.Label label8;


        /// <summary>
        /// InitializeComponent must run first, because Init reads cmbType and cmbPrintName and
        /// isHide reaches into the settings panel's controls. args must not be null, since isHide
        /// calls ToLower on it.
        /// </summary>
        public FrmMain(string args)
        {
            InitializeComponent();
            Init();
            isHide(args);
        }

           
        /// <summary>
        /// Any argument that does not start with "/f", compared without case (so "/F" and
        /// "/factory" both match), hides the factory-only parts. Those parts are the children named
        /// groupBox36 and groupBox12 of each TabControl directly inside the settings panel, plus
        /// whatever EnterNoneFactory does on the firmware panel.
        /// </summary>
        private void isHide(string args)
        {
            if (!args.ToLower().StartsWith("/f"))
            {
                foreach (Control s in _SettingUserControl.Controls)
                {
                    if (s is TabControl)
                    {
                        TabControl t = (TabControl)s;
                        // Setting Parent to null detaches the child from the TabControl. The
                        // indexer looks up direct children by name, so both names must exist
                        // there.
                        t.Controls["groupBox36"].Parent = null;
                        t.Controls["groupBox12"].Parent = null;
                    }
                }
                _FirmwareTypeForBin.EnterNoneFactory();
            }
            else
                isFactory = true;
        }
        /// <summary>
        /// The panel handlers share one pattern: show one panel and hide the rest, highlight its
        /// button and reset the other four, hand over the current port, then add the panel to
        /// panelModel. Adding a panel that is already in panelModel does not create a second copy,
        /// because a control has only one parent.
        /// </summary>
        private void SettingButton_Click(object sender, EventArgs e)
        {
            try
            {
                _SettingUserControl.Visible = true;
                _StorageUserControl.Visible = false;
                _FirmwareTypeForBin.Visible = false;
                _TestUserControl.Visible = false;
                _SystemUserControl.Visible = false;

                SettingButton.BackColor = Color.LightSteelBlue;
                StorageButton.BackColor = SystemColors.Control;
                FirmwareButton.BackColor = SystemColors.Control;
                TestButton.BackColor = SystemColors.Control;
                SystemButton.BackColor = SystemColors.Control;

                // The settings panel is the only one that also receives the factory flag.
                this._SettingUserControl.SetIOPORT(m_IOPort, isFactory);
                this.panelModel.Controls.Add(this._SettingUserControl);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //存储设置
        private void StorageButton_Click(object sender, EventArgs e)
        {
            try
            {
                _SettingUserControl.Visible = false;
                _StorageUserControl.Visible = true;
                _FirmwareTypeForBin.Visible = false;
                _TestUserControl.Visible = false;
                _SystemUserControl.Visible = false;

                SettingButton.BackColor = SystemColors.Control;
                StorageButton.BackColor = Color.LightSteelBlue;
                FirmwareButton.BackColor = SystemColors.Control;
                TestButton.BackColor = SystemColors.Control;
                SystemButton.BackColor = SystemColors.Control;

                this._StorageUserControl.SetIOPORT(m_IOPort);
                this.panelModel.Controls.Add(this._StorageUserControl);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Shows the firmware panel. It is handed the port on each click, so a connection changed
        /// since the last visit is picked up here.
        /// </summary>
        private void FirmwareButton_Click(object sender, EventArgs e)
        {
            try
            {
                _SettingUserControl.Visible = false;
                _StorageUserControl.Visible = false;
                _FirmwareTypeForBin.Visible = true;
                _TestUserControl.Visible = false;
                _SystemUserControl.Visible = false;


                SettingButton.BackColor = SystemColors.Control;
                StorageButton.BackColor = SystemColors.Control;
                FirmwareButton.BackColor = Color.LightSteelBlue;
                TestButton.BackColor = SystemColors.Control;
                SystemButton.BackColor = SystemColors.Control;

                this._FirmwareTypeForBin.SetIOPORT(m_IOPort);
                this.panelModel.Controls.Add(this._FirmwareTypeForBin);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows the test panel with the current port. The rest follows the same pattern as the
        /// other panel handlers.
        /// </summary>
        private void TestButton_Click(object sender, EventArgs e)
        {
            try
            {
                TestButton.Checked = !TestButton.Checked;
                _SettingUserControl.Visible = false;
                _StorageUserControl.Visible = false;
                _FirmwareTypeForBin.Visible = false;
                _TestUserControl.Visible = true;
                _SystemUserControl.Visible = false;
                SettingButton.BackColor = SystemColors.Control;
                StorageButton.BackColor = SystemColors.Control;
                FirmwareButton.BackColor = SystemColors.Control;
                TestButton.BackColor = Color.LightSteelBlue;
                SystemButton.BackColor = SystemColors.Control;
                this._TestUserControl.SetIOPORT(m_IOPort);
                this.panelModel.Controls.Add(this._TestUserControl);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
           
        }

        /// <summary>
        /// Unlike the other handlers, this one passes no port. The system panel instead gets this
        /// form and the list of all five panels, which the list field keeps.
        /// </summary>
        private void SystemButton_Click(object sender, EventArgs e)
        {

            try
            {
                _SettingUserControl.Visible = false;
                _StorageUserControl.Visible = false;
                _FirmwareTypeForBin.Visible = false;
                _TestUserControl.Visible = false;
                _SystemUserControl.Visible = true;
                SettingButton.BackColor = SystemColors.Control;
                StorageButton.BackColor = SystemColors.Control;
                FirmwareButton.BackColor = SystemColors.Control;
                TestButton.BackColor = SystemColors.Control;
                SystemButton.BackColor = Color.LightSteelBlue;

               
                this.panelModel.Controls.Add(this._SystemUserControl);

                panels = new List<UserControl>();
                panels.Add(_SettingUserControl);
                panels.Add(_StorageUserControl);
                panels.Add(_FirmwareTypeForBin);
                panels.Add(_TestUserControl);
                panels.Add(_SystemUserControl);

                // Gives the system panel access to this form, along with the full panel list set
                // on the next line.
                _SystemUserControl.mainform = this;
                _SystemUserControl.list = panels;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }


        /// <summary>
        /// Applies the resource entry matching each menu item's Name, then walks its sub-items.
        /// Nested menu items recurse through this overload, and any other item type goes to the
        /// single-item overload. Each call has its own catch, so a failing sub-item shows a message
        /// and its siblings are still processed.
        /// </summary>
        private void Loading(ToolStripMenuItem item, System.ComponentModel.ComponentResourceManager resources)
        {
            try
            {
                if (item != null)
                {
                    resources.ApplyResources(item, item.Name);
                    if (item.DropDownItems.Count > 0)
                    {
                        foreach (ToolStripItem t in item.DropDownItems)
                        {
                            // The static type chooses the overload. In the else branch t is typed
                            // as ToolStripItem, so the single-item version runs and the walk does
                            // not descend further.
                            if (t is ToolStripMenuItem) Loading((ToolStripMenuItem)t, resources);
                            else Loading(t, resources);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Leaf case: applies only the resource entry keyed by the item's Name, and skips null.
        /// </summary>
        private void Loading(ToolStripItem item, System.ComponentModel.ComponentResourceManager resources)
        {
            try
            {
                if (item != null)
                {
                    resources.ApplyResources(item, item.Name);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Recursively reapplies resources to a control tree. Tool strips and menu strips also have
        /// their items processed, because items are not in Controls. Each child gets its own entry
        /// and is then walked in turn. MenuStrip derives from ToolStrip, so a menu strip passes
        /// both type checks and its items are applied twice.
        /// </summary>
        private void Loading(Control control, System.ComponentModel.ComponentResourceManager resources)
        {
            try
            {
                if (control is MenuStrip)
                {
                    resources.ApplyResources(control, control.Name);
                    MenuStrip tmp = (MenuStrip)control;
                    if (tmp.Items.Count > 0)
                    {
                        // The foreach casts every item to ToolStripMenuItem. Any other item type
                        // in a MenuStrip throws here, and the catch below ends this control's pass
                        // after showing a message.
                        foreach (ToolStripMenuItem t in tmp.Items)
                        {
                            Loading(t, resources);
                        }
                    }
                }

                if (control is ToolStrip)
                {
                    resources.ApplyResources(control, control.Name);
                    ToolStrip tmp = (ToolStrip)control;
                    if (tmp.Items.Count > 0)
                    {
                        foreach(ToolStripItem t in tmp.Items)
                        {
                            Loading(t, resources);
                        }
                    }

                }

                // Children already handled by a nested call are not revisited at this level. Each
                // level only applies resources to its direct children before recursing.
                foreach (Control c in control.Controls)
                {
                    resources.ApplyResources(c, c.Name);
                    Loading(c, resources);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Creates a resource manager for the given type and applies the form-level "$this" entry
        /// before walking all children. With no culture passed, ApplyResources uses the thread's
        /// current UI culture, so the culture must be set before this runs.
        /// </summary>
        private void LoadLanguage(Form form, Type formType)
        {
            try
            {
                if (form != null)
                {
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(formType);
                    resources.ApplyResources(form, "$this");

                    Loading(form, resources);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same steps as the Form overload, for panels, which are not Forms. ApplyResource calls it
        /// with each panel's own type, so each panel reads its own resources.
        /// </summary>
        private void LoadLanguage(UserControl form, Type formType)
        {
            try
            {
                if (form != null)
                {
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(formType);
                    resources.ApplyResources(form, "$this");
                    Loading(form, resources);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Must run after the thread cultures are changed. It reapplies the form's resources first,
        /// then each panel's. The storage and firmware panels also run their own LoadLang for text
        /// that resource application does not cover.
        /// </summary>
        private void ApplyResource()
        {
            try
            {
                List<UserControl> list = new List<UserControl>();
                list.Add(_SettingUserControl);
                list.Add(_StorageUserControl);
                list.Add(_FirmwareTypeForBin);
                list.Add(_TestUserControl);
                list.Add(_SystemUserControl);

                // this is typed as FrmMain, so the Form overload is chosen over the UserControl
                // one.
                this.LoadLanguage(this, this.GetType());

                foreach (UserControl item in list)
                {
                    this.LoadLanguage(item, item.GetType());
                    if (item is CardPrint.MyControl.StorageUserControl)
                    {
                        ((CardPrint.MyControl.StorageUserControl)item).LoadLang();
                    }
                    if (item is CardPrint.MyControl.FirmwareTypeForBin)
                    {
                        ((CardPrint.MyControl.FirmwareTypeForBin)item).LoadLang();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs after the constructor, so Init has already set m_IOPort before the settings panel
        /// receives it here. The language logic reads [Setting] Language and ADD from Config.ini in
        /// the application base directory. A missing key gives the default "bak".
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            string lfilename = string.Format("{0}Config.ini", System.AppDomain.CurrentDomain.BaseDirectory);

            try
            {
                _SettingUserControl.Visible = true;
                _StorageUserControl.Visible = false;
                _FirmwareTypeForBin.Visible = false;
                _TestUserControl.Visible = false;
                _SystemUserControl.Visible = false;

                // Only the settings button is highlighted here. The others keep their designer
                // colours until a toolbar click resets them.
                SettingButton.BackColor = Color.LightSteelBlue;

                this._SettingUserControl.SetIOPORT(m_IOPort, isFactory);
                this.panelModel.Controls.Add(this._SettingUserControl);

                StringBuilder languageValue = new StringBuilder(500);
                StringBuilder addValue = new StringBuilder(500);
                // "bak" is the default returned when a key is missing.
                SetIniFile.GetPrivateProfileString("Setting", "Language", "bak", languageValue, 500, lfilename);
                SetIniFile.GetPrivateProfileString("Setting", "ADD", "bak", addValue, 500, lfilename);

                // With no Language key, the system UI culture is kept when it is one of the four
                // listed names. Any other culture switches to en-CN and reapplies resources.
                // Otherwise no reapply happens and the resources loaded in InitializeComponent
                // stay.
                if (languageValue.ToString() == "bak")
                {
                    System.Globalization.CultureInfo myCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
                    if (myCultureInfo.Name != "zh-CN" && myCultureInfo.Name != "zh-TW" && myCultureInfo.Name != "en-CN" && myCultureInfo.Name != "en-US")
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-CN");
                        System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-CN");
                        this.ApplyResource();
                    }
                }
                // The ADD value is used only when Language holds the literal text "Language". Any
                // other Language value that is not "bak" leaves the culture unchanged.
                if (languageValue.ToString() == "Language")
                {
                    switch (addValue.ToString())
                    {
                        // Key missing: "bak" is the default, so a Language=Language entry with no
                        // ADD selects ru-RU.
                        case "bak":
                            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("ru-RU");
                            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("ru-RU");
                            // The static value records the chosen culture so the system panel can
                            // use it. It is set only in the ADD branches, not in the fallback
                            // above.
                            CardPrint.MyControl.SystemUserControl.myCultureInfo = "ru-RU";
                            this.ApplyResource();
                            break;
                        case "rus":
                            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-CN");
                            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-CN");
                            CardPrint.MyControl.SystemUserControl.myCultureInfo = "en-CN";
                            this.ApplyResource();
                            break;
                        case "eng":
                            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-CN");
                            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-CN");
                            CardPrint.MyControl.SystemUserControl.myCultureInfo = "en-CN";
                            this.ApplyResource();
                            break;
                        // For example, ADD=zho sets both thread cultures to zh-CN, records "zh-CN"
                        // for the system panel, and reloads every text.
                        case "zho":
                            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("zh-CN");
                            CardPrint.MyControl.SystemUserControl.myCultureInfo = "zh-CN";
                            this.ApplyResource();
                            break;
                        // Unrecognised ADD values keep the current culture and skip the resource
                        // reload.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// Lets the user re-enter the network address. The button is enabled only while a network
        /// port is active, set by cmbType_SelectedIndexChanged.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                FrmSetETH frm = new FrmSetETH(this.IP, this._PORT);
                // Aborting leaves IP, _PORT and the current port untouched.
                if (System.Windows.Forms.DialogResult.Abort == frm.ShowDialog(this)) return;
                // The stored address and port, and the port the printer and panels use, are only
                // updated when all four parts and the port are non-empty.
                if (!string.IsNullOrEmpty(frm.Ip1) && !string.IsNullOrEmpty(frm.Ip2) && !string.IsNullOrEmpty(frm.Ip3) && !string.IsNullOrEmpty(frm.Ip4) && !string.IsNullOrEmpty(frm.m_Port))
                {
                    this.IP = string.Format("{0}.{1}.{2}.{3}", frm.Ip1, frm.Ip2, frm.Ip3, frm.Ip4);
                    this._PORT = frm.m_Port;
                    // For example, parts a, b, c, d and port p give the port string "a.b.c.d,p".
                    // The IOPort is built from that single string.
                    m_IOPort = new IOPort(string.Format("{0},{1}", this.IP, this._PORT));
                    m_BasePrinter.currentPort = m_IOPort;
                    SetPanelsIOPORT();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }


        /// <summary>
        /// Called from the constructor after InitializeComponent. It sets the default named-pipe
        /// port, selects the first connection type and fills the printer-name list from
        /// [PrinterName] PORT in Config.ini.
        /// </summary>
        public void Init()
        {
            m_IOPort = new IOPort("PORT_Named_Pipe");
            m_BasePrinter.currentPort = m_IOPort;
            // Changing from no selection to index 0 raises cmbType_SelectedIndexChanged. That
            // handler builds the named-pipe port again, disables btnConfirm and hands the port to
            // the panels. cmbType gets its two items from resources in InitializeComponent, so
            // index 0 exists.
            cmbType.SelectedIndex = 0;

            StringBuilder port_txt = new StringBuilder(1000);
            string lfilename = string.Format("{0}Config.ini", System.AppDomain.CurrentDomain.BaseDirectory);
            SetIniFile.GetPrivateProfileString("PrinterName", "PORT", "", port_txt, 1000, lfilename);
            string temp = port_txt.ToString();
            // Split always returns at least one element, so the Length check always passes. Empty
            // entries are skipped: for example, "A,,B" adds A and B, and an empty key adds
            // nothing.
            string[] name = temp.Split(new char[] { ',' });
            if (name.Length > 0)
            {
                int ListCount = 0;
                foreach (string item in name)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        ListCount++;
                        cmbPrintName.Items.Add(item);
                    }
                }
                // The first name is selected only when at least one non-empty entry was added, so
                // an empty list keeps SelectedIndex at -1.
                if (ListCount > 0)
                    cmbPrintName.SelectedIndex = 0;
            }


            StringBuilder network_txt = new StringBuilder(1000);
            SetIniFile.GetPrivateProfileString("PrinterName", "IP", "", network_txt, 1000, lfilename);
        }


        //USB & ETH
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iIndex = cmbType.SelectedIndex;
                if (iIndex == 0)
                {
                    m_IOPort = new IOPort("PORT_Named_Pipe");
                    m_BasePrinter.currentPort = m_IOPort;
                    // No address applies to the named pipe, so the address button is disabled.
                    btnConfirm.Enabled = false;
                }
                else
                {
                    StringBuilder ip_txt = new StringBuilder(1000);
                    string lfilename = string.Format("{0}Config.ini", System.AppDomain.CurrentDomain.BaseDirectory);
                    SetIniFile.GetPrivateProfileString("ETH", "IP", "", ip_txt, 1000, lfilename);
                    StringBuilder port_txt = new StringBuilder(1000);
                    SetIniFile.GetPrivateProfileString("ETH", "PORT", "", port_txt, 1000, lfilename);
                    string ip = ip_txt.ToString();
                    string port = port_txt.ToString();
                    // If the ETH IP or PORT key is missing or blank, the address dialog is
                    // used instead. Aborting it, or leaving any part empty, keeps the previous
                    // port and button state.
                    if (string.IsNullOrWhiteSpace(ip) || string.IsNullOrWhiteSpace(port))
                    {
                        FrmSetETH frm = new FrmSetETH(this.IP, this._PORT);
                        if (System.Windows.Forms.DialogResult.Abort == frm.ShowDialog(this)) return;
                        if (!string.IsNullOrEmpty(frm.Ip1) && !string.IsNullOrEmpty(frm.Ip2) && !string.IsNullOrEmpty(frm.Ip3) && !string.IsNullOrEmpty(frm.Ip4) && !string.IsNullOrEmpty(frm.m_Port))
                        {
                            this.IP = string.Format("{0}.{1}.{2}.{3}", frm.Ip1, frm.Ip2, frm.Ip3, frm.Ip4);
                            this._PORT = frm.m_Port;
                            string port_= string.Format("{0},{1}", this.IP, this._PORT);
                            m_IOPort = new IOPort(port_);
                            m_BasePrinter.currentPort = m_IOPort;
                            btnConfirm.Enabled = true;
                        }
                    }
                    else
                    {
                        // Both values come straight from the ini file. They are joined with a
                        // comma in the same form the dialog path uses.
                        string port_ = string.Format("{0},{1}", ip, port);
                        m_IOPort = new IOPort(port_);
                        m_BasePrinter.currentPort = m_IOPort;
                        btnConfirm.Enabled = true;
                    }
                }
                // Reached on every path except an aborted dialog. If the dialog returns with an
                // empty part, this passes the unchanged previous port again.
                SetPanelsIOPORT();
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The panel on show keeps the port it was handed, so every panel gets the new one.
        /// </summary>
        private void SetPanelsIOPORT()
        {
            // The system panel is not included, because it never takes a port.
            this._SettingUserControl.SetIOPORT(m_IOPort, isFactory);
            this._StorageUserControl.SetIOPORT(m_IOPort);
            this._FirmwareTypeForBin.SetIOPORT(m_IOPort);
            this._TestUserControl.SetIOPORT(m_IOPort);
        }

        /// <summary>
        /// Only index 5 of the reply is inspected. Values 0 to 6 each select one localized state
        /// text. Because the byte holds a single value, at most one of the seven strings is
        /// non-empty, and any other value leaves the box empty.
        /// </summary>
        private void ResolvePrinterState(byte[] Data)
        {
            try
            {
                string sInit = "";
                string sReady = "";
                string sPrinting = "";
                string sPause = "";
                string sError = "";
                string sStop = "";
                string sStatusMax = "";

                if (Data[5] == 0x00)
                {
                    sInit = MyResource.PRINTER_INIT;
                }
                if (Data[5] == 0x01)
                {
                    sReady = MyResource.PRINTER_READY;
                }
                if (Data[5] == 0x02)
                {
                    sPrinting = MyResource.PRINTER_PRINTING;
                }
                if (Data[5] == 0x03)
                {
                    sPause = MyResource.PRINTER_PAUSE;
                }
                if (Data[5] == 0x04)
                {
                    sError = MyResource.PRINTER_ERROR;
                }
                if (Data[5] == 0x05)
                {
                    sStop = MyResource.PRINTER_STOP;
                }
                if (Data[5] == 0x06)
                {
                    sStatusMax = MyResource.PRINTER_STATUS_MAX;
                }

                this.txtPrintState.Text = sInit + sReady + sPrinting + sPause + sError + sStop + sStatusMax;


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Sends a single state request and shows the decoded reply. The button is disabled for the
        /// whole exchange, and the finally block re-enables it even when the write, read or decode
        /// throws.
        /// </summary>
        private void btnReadState_Click(object sender, EventArgs e)
        {
            try
            {
                this.txtPrintState.Clear();
                // Buffered reply bytes are cleared first, so the read below gets the answer to
                // this request and not leftovers.
                m_BasePrinter.ClearBuffer();
                this.btnReadState.Enabled = false;
                byte[] data = new byte[1];
                // Computed over a single zero byte with seed 0. The same value is used for every
                // frame in this form, and no frame content goes into it.
                uint crcValue = crcHandler.calculateCRC(0, data);
                // A 19-byte frame with the command byte at index 1. WriteUInt32 then writes the
                // CRC over indices 14 to 17, and index 18 stays as given.
                byte[] ba = new byte[] {0x02, cmdPrinterState, 0x48, 0x50, 0x52, 0x54, 0x54, 0x52, 0x50, 0x48, 
                                                 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 
                                                 0x00, 0x00, 
                                                0x45 };

                ByteArrayExtension.WriteUInt32(ba, crcValue, 14);
                m_BasePrinter.WriteData(ba, ba.Length);
                // Blocks the UI thread for 200 ms so the reply can arrive before the fixed-size
                // read.
                System.Threading.Thread.Sleep(200);
                // A 14-byte reply is expected. Decoding uses only index 5.
                byte[] Data = new byte[14];
                m_BasePrinter.ReadData(ref Data, 0, Data.Length);
                ResolvePrinterState(Data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.btnReadState.Enabled = true;
            }
        }

        /// <summary>
        /// The reply carries a little-endian length at bytes 3 to 4, content from byte 5, and a
        /// four-byte little-endian value just after the content. A length too large for the 12-byte
        /// buffer makes the copy or indexing throw, and btnReadMsg_Click's catch then stops the
        /// remaining queries.
        /// </summary>
        private void ResolveTPHTemp(byte[] TPHTemp)
        {
            UInt16 contentLen = 0;
            UInt32 datasum = 0;
            contentLen = (UInt16)(TPHTemp[3] | TPHTemp[4] << 8);
            Byte[] cont = new Byte[contentLen];
            Array.Copy(TPHTemp, 5, cont, 0, contentLen);
            datasum = (UInt32)(TPHTemp[4 + contentLen + 1] | TPHTemp[4 + contentLen + 2] << 8 | TPHTemp[4 + contentLen + 3] << 16 | TPHTemp[4 + contentLen + 4] << 24);
            // Signed 16-bit little-endian from bytes 5 and 6. For example, 0x2C and 0x01 give 300,
            // shown as "300℃", while 0xFF and 0xFF give -1.
            Int16 currentDot = (Int16)(TPHTemp[6] << 8 | TPHTemp[5]);
     
            this.txtTPHTemper.Text = currentDot.ToString() + "℃";
        }
        /// <summary>
        /// Uses the same length-prefixed layout as ResolveTPHTemp, on a 13-byte buffer.
        /// </summary>
        private void ResolveFirmVer(byte[] FirmVer)
        {
            UInt16 contentLen = 0;
            UInt32 datasum = 0;
            contentLen = (UInt16)(FirmVer[3] | FirmVer[4] << 8);
            Byte[] cont = new Byte[contentLen];
            Array.Copy(FirmVer, 5, cont, 0, contentLen);
            datasum = (UInt32)(FirmVer[4 + contentLen + 1] | FirmVer[4 + contentLen + 2] << 8 | FirmVer[4 + contentLen + 3] << 16 | FirmVer[4 + contentLen + 4] << 24);



            // The three bytes are shown in reverse order, as decimal. For example, bytes 5=3, 6=2,
            // 7=1 give "1.2.3".
            string sHardVer = Convert.ToString(Convert.ToDecimal(FirmVer[7]));
            string sFirmVer = Convert.ToString(Convert.ToDecimal(FirmVer[6]));
            string sContentsVer = Convert.ToString(Convert.ToDecimal(FirmVer[5]));

            this.txtHardVer.Text = sHardVer + "." + sFirmVer + "." + sContentsVer;
        }
        /// <summary>
        /// Same layout, on a 15-byte buffer. The version is shown only when bytes 5 and 6 hold the
        /// two expected marker values. Otherwise the box keeps the empty text set before the
        /// queries.
        /// </summary>
        private void ResolveICCardVer(byte[] ICCardVer)
        {
            UInt16 contentLen = 0;
            UInt32 datasum = 0;
            contentLen = (UInt16)(ICCardVer[3] | ICCardVer[4] << 8);
            Byte[] cont = new Byte[contentLen];
            Array.Copy(ICCardVer, 5, cont, 0, contentLen);
            datasum = (UInt32)(ICCardVer[4 + contentLen + 1] | ICCardVer[4 + contentLen + 2] << 8 | ICCardVer[4 + contentLen + 3] << 16 | ICCardVer[4 + contentLen + 4] << 24);


            if (ICCardVer[5] == 0x4F && ICCardVer[6] == 0x4B)
            {
                // Unlike the other version replies, these bytes are read in ascending order. For
                // example, bytes 7=1, 8=2, 9=3 give "1.2.3".
                string sHardVer = Convert.ToString(Convert.ToDecimal(ICCardVer[7]));
                string sFirmVer = Convert.ToString(Convert.ToDecimal(ICCardVer[8]));
                string sContentsVer = Convert.ToString(Convert.ToDecimal(ICCardVer[9]));
                tbxICCardVer.Text = sHardVer + "." + sFirmVer + "." + sContentsVer;
            }
           
        }

        /// <summary>
        /// Same layout, on a 26-byte buffer. The read for this reply swallows exceptions, so
        /// parsing goes ahead on whatever the buffer holds. An all-zero buffer reads as length 0,
        /// shows "0.0.0" and skips the extra fields.
        /// </summary>
        private void ResolveSoftVer(byte[] SoftVer)
        {
            UInt16 contentLen = 0;
            UInt32 datasum = 0;
            contentLen = (UInt16)(SoftVer[3] | SoftVer[4] << 8);
            Byte[] cont = new Byte[contentLen];
            Array.Copy(SoftVer, 5, cont, 0, contentLen);
            datasum = (UInt32)(SoftVer[4 + contentLen + 1] | SoftVer[4 + contentLen + 2] << 8 | SoftVer[4 + contentLen + 3] << 16 | SoftVer[4 + contentLen + 4] << 24);



            // Bytes 7, 6 and 5 are shown in that order, as decimal, as in ResolveFirmVer.
            string sHardVer = Convert.ToString(Convert.ToDecimal(SoftVer[7]));
            string sFirmVer = Convert.ToString(Convert.ToDecimal(SoftVer[6]));
            string sContentsVer = Convert.ToString(Convert.ToDecimal(SoftVer[5]));

            this.txtSoftVer.Text = sHardVer + "." + sFirmVer + "." + sContentsVer;
            // The two extra version fields are filled only when the reply declares at least 10
            // content bytes. Shorter replies leave them empty.
            if (contentLen >= 10)
            {
                // Each byte is formatted as two hex digits, high byte first. For example, bytes
                // 9=0x01 and 8=0x0A give "010A", and 0x10 with 0x0A gives "100A".
                this.tbxFpgaVer.Text = SoftVer[9].ToString("X2") + SoftVer[8].ToString("X2") + "." + SoftVer[11].ToString("X2") + SoftVer[10].ToString("X2");
                // All three bytes at 0xFF mean there is no value, so the box is blanked. Otherwise
                // they are shown in decimal from byte 14 down, for example 14=1, 13=0, 12=5 gives
                // "1.0.5".
                if (SoftVer[12] == 0xFF && SoftVer[13] == 0xFF && SoftVer[14] == 0xFF)
                {
                    this.tbxOverturnVer.Text = "";
                }
                else
                {
                    this.tbxOverturnVer.Text = SoftVer[14] + "." + SoftVer[13] + "." + SoftVer[12];
                }
            }
           
        }
        /// <summary>
        /// Same layout and decoding as ResolveTPHTemp. The signed 16-bit value from bytes 5 and 6
        /// is shown with an ohm sign.
        /// </summary>
        private void ResolveTPHRes(byte[] TPHRes)
        {
            UInt16 contentLen = 0;
            UInt32 datasum = 0;
            contentLen = (UInt16)(TPHRes[3] | TPHRes[4] << 8);
            Byte[] cont = new Byte[contentLen];
            Array.Copy(TPHRes, 5, cont, 0, contentLen);
            datasum = (UInt32)(TPHRes[4 + contentLen + 1] | TPHRes[4 + contentLen + 2] << 8 | TPHRes[4 + contentLen + 3] << 16 | TPHRes[4 + contentLen + 4] << 24);
            Int16 currentDot = (Int16)(TPHRes[6] << 8 | TPHRes[5]);

            this.txtTPHResist.Text = currentDot.ToString() + "Ω";
        }
        /// <summary>
        /// Runs five request/reply exchanges in a fixed order: temperature, resistance, software
        /// version, firmware version, then the chip-card version. Each exchange waits 200 ms on the
        /// UI thread, so the form stays frozen for at least a second. An exception from the first,
        /// second or fourth exchange skips every later one. The software and chip-card reads
        /// swallow their own read errors.
        /// </summary>
        private void btnReadMsg_Click(object sender, EventArgs e)
        {
            try
            {
                this.txtTPHTemper.Clear();
                this.txtTPHResist.Clear();
                this.txtSoftVer.Clear();
                this.txtHardVer.Clear();
                this.tbxFpgaVer.Text = "";
                this.tbxOverturnVer.Text = "";
                this.tbxICCardVer.Text = "";
                // Cleared once only, before the first request. Each later read depends on the
                // previous exchange having consumed its whole reply.
                m_BasePrinter.ClearBuffer();
                this.btnReadMsg.Enabled = false;
                byte[] data = new byte[1];
                // This single value goes into all five frames, because every frame differs only in
                // its command byte.
                uint crcValue = crcHandler.calculateCRC(0, data);
                //读取热敏头温度
                byte[] tph_temp = new byte[] {0x02, cmdTemp, 0x48, 0x50, 0x52, 0x54, 0x54, 0x52, 0x50, 0x48, 
                                                 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 
                                                 0x00, 0x00, 
                                                0x45 };

                ByteArrayExtension.WriteUInt32(tph_temp, crcValue, 14);
                m_BasePrinter.WriteData(tph_temp, tph_temp.Length);
                System.Threading.Thread.Sleep(200);
                // Twelve bytes are expected, matching the layout ResolveTPHTemp indexes.
                byte[] TPHTemp = new byte[12];
                m_BasePrinter.ReadData(ref TPHTemp, 0, TPHTemp.Length);
                ResolveTPHTemp(TPHTemp);

                //读取热敏头阻值
                byte[] tph_res = new byte[] {0x02, cmdTPHRes, 0x48, 0x50, 0x52, 0x54, 0x54, 0x52, 0x50, 0x48, 
                                                 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 
                                                 0x00, 0x00, 
                                                0x45 };

                ByteArrayExtension.WriteUInt32(tph_res, crcValue, 14);
                m_BasePrinter.WriteData(tph_res, tph_res.Length);
                System.Threading.Thread.Sleep(200);
                byte[] TPHRes = new byte[12];
                m_BasePrinter.ReadData(ref TPHRes, 0, TPHRes.Length);
                ResolveTPHRes(TPHRes);

                byte[] soft_ver = new byte[] {0x02, cmdSoftVer, 0x48, 0x50, 0x52, 0x54, 0x54, 0x52, 0x50, 0x48, 
                                                 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 
                                                 0x00, 0x00, 
                                                0x45 };

                ByteArrayExtension.WriteUInt32(soft_ver, crcValue, 14);
                m_BasePrinter.WriteData(soft_ver, soft_ver.Length);
                System.Threading.Thread.Sleep(200);
                // The largest buffer, because this reply can carry the two extra version fields
                // read when the length is 10 or more.
                byte[] SoftVer = new byte[26];
                try
                {
                    m_BasePrinter.ReadData(ref SoftVer, 0, SoftVer.Length);
                }
                catch
                {
                }
                ResolveSoftVer(SoftVer);

                byte[] sys_info = new byte[] {0x02, cmdFirmVer, 0x48, 0x50, 0x52, 0x54, 0x54, 0x52, 0x50, 0x48, 
                                                 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 
                                                 0x00, 0x00, 
                                                0x45 };

                ByteArrayExtension.WriteUInt32(sys_info, crcValue, 14);
                m_BasePrinter.WriteData(sys_info, sys_info.Length);
                System.Threading.Thread.Sleep(200);
                // Thirteen bytes are expected. ResolveFirmVer uses bytes 5 to 7.
                byte[] FirmVer = new byte[13];
                m_BasePrinter.ReadData(ref FirmVer, 0, FirmVer.Length);
                ResolveFirmVer(FirmVer);


                byte[] read_ICCardVer = new byte[] {0x02, cmdICCardVer, 0x48, 0x50, 0x52, 0x54, 0x54, 0x52, 0x50, 0x48, 
                                                 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 
                                                 0x00, 0x00, 
                                                0x45 };

                ByteArrayExtension.WriteUInt32(read_ICCardVer, crcValue, 14);
                m_BasePrinter.WriteData(read_ICCardVer, read_ICCardVer.Length);
                System.Threading.Thread.Sleep(200);
                // Fifteen bytes are expected. A failed read is ignored, and the marker check in
                // ResolveICCardVer then decides whether anything is shown.
                byte[] ICCardVer = new byte[15];
                try
                {
                    m_BasePrinter.ReadData(ref ICCardVer, 0, ICCardVer.Length);
                }
                catch
                {
                }
                ResolveICCardVer(ICCardVer);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.btnReadMsg.Enabled = true;
            }
        }

        /// <summary>
        /// Disposes the designer container only when it exists and disposal was requested. The base
        /// call always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, loads each one's localized properties from FrmMain's resources,
        /// and wires the click, selection-change and Load handlers. Layout stays suspended until
        /// everything is set. cmbType's two items come from resources here, and Init relies on them
        /// when it selects index 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbxICCardVer = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbxOverturnVer = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbxFpgaVer = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnReadMsg = new System.Windows.Forms.Button();
            this.txtTPHTemper = new System.Windows.Forms.TextBox();
            this.txtHardVer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTPHResist = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSoftVer = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.cmbPrintName = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtPrintState = new System.Windows.Forms.TextBox();
            this.btnReadState = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.SettingButton = new System.Windows.Forms.ToolStripButton();
            this.StorageButton = new System.Windows.Forms.ToolStripButton();
            this.FirmwareButton = new System.Windows.Forms.ToolStripButton();
            this.TestButton = new System.Windows.Forms.ToolStripButton();
            this.SystemButton = new System.Windows.Forms.ToolStripButton();
            this.panelModel = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Name = "panel1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tbxICCardVer);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.tbxOverturnVer);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tbxFpgaVer);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnReadMsg);
            this.groupBox1.Controls.Add(this.txtTPHTemper);
            this.groupBox1.Controls.Add(this.txtHardVer);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtTPHResist);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtSoftVer);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tbxICCardVer
            // 
            resources.ApplyResources(this.tbxICCardVer, "tbxICCardVer");
            this.tbxICCardVer.BackColor = System.Drawing.Color.White;
            this.tbxICCardVer.Name = "tbxICCardVer";
            this.tbxICCardVer.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbxOverturnVer
            // 
            resources.ApplyResources(this.tbxOverturnVer, "tbxOverturnVer");
            this.tbxOverturnVer.BackColor = System.Drawing.Color.White;
            this.tbxOverturnVer.Name = "tbxOverturnVer";
            this.tbxOverturnVer.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbxFpgaVer
            // 
            resources.ApplyResources(this.tbxFpgaVer, "tbxFpgaVer");
            this.tbxFpgaVer.BackColor = System.Drawing.Color.White;
            this.tbxFpgaVer.Name = "tbxFpgaVer";
            this.tbxFpgaVer.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnReadMsg
            // 
            resources.ApplyResources(this.btnReadMsg, "btnReadMsg");
            this.btnReadMsg.Name = "btnReadMsg";
            this.btnReadMsg.UseVisualStyleBackColor = true;
            this.btnReadMsg.Click += new System.EventHandler(this.btnReadMsg_Click);
            // 
            // txtTPHTemper
            // 
            resources.ApplyResources(this.txtTPHTemper, "txtTPHTemper");
            this.txtTPHTemper.BackColor = System.Drawing.Color.White;
            this.txtTPHTemper.Name = "txtTPHTemper";
            // 
            // txtHardVer
            // 
            resources.ApplyResources(this.txtHardVer, "txtHardVer");
            this.txtHardVer.BackColor = System.Drawing.Color.White;
            this.txtHardVer.Name = "txtHardVer";
            this.txtHardVer.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtTPHResist
            // 
            resources.ApplyResources(this.txtTPHResist, "txtTPHResist");
            this.txtTPHResist.BackColor = System.Drawing.Color.White;
            this.txtTPHResist.Name = "txtTPHResist";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtSoftVer
            // 
            resources.ApplyResources(this.txtSoftVer, "txtSoftVer");
            this.txtSoftVer.BackColor = System.Drawing.Color.White;
            this.txtSoftVer.Name = "txtSoftVer";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnConfirm);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.cmbType);
            this.groupBox3.Controls.Add(this.cmbPrintName);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnConfirm
            // 
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cmbType
            // 
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            resources.GetString("cmbType.Items"),
            resources.GetString("cmbType.Items1")});
            this.cmbType.Name = "cmbType";
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // cmbPrintName
            // 
            resources.ApplyResources(this.cmbPrintName, "cmbPrintName");
            this.cmbPrintName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintName.FormattingEnabled = true;
            this.cmbPrintName.Name = "cmbPrintName";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.txtPrintState);
            this.groupBox2.Controls.Add(this.btnReadState);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtPrintState
            // 
            resources.ApplyResources(this.txtPrintState, "txtPrintState");
            this.txtPrintState.BackColor = System.Drawing.Color.White;
            this.txtPrintState.Name = "txtPrintState";
            this.txtPrintState.ReadOnly = true;
            // 
            // btnReadState
            // 
            resources.ApplyResources(this.btnReadState, "btnReadState");
            this.btnReadState.Name = "btnReadState";
            this.btnReadState.UseVisualStyleBackColor = true;
            this.btnReadState.Click += new System.EventHandler(this.btnReadState_Click);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingButton,
            this.StorageButton,
            this.FirmwareButton,
            this.TestButton,
            this.SystemButton});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ShowItemToolTips = false;
            // 
            // SettingButton
            // 
            resources.ApplyResources(this.SettingButton, "SettingButton");
            this.SettingButton.Name = "SettingButton";
            this.SettingButton.Click += new System.EventHandler(this.SettingButton_Click);
            // 
            // StorageButton
            // 
            resources.ApplyResources(this.StorageButton, "StorageButton");
            this.StorageButton.Name = "StorageButton";
            this.StorageButton.Click += new System.EventHandler(this.StorageButton_Click);
            // 
            // FirmwareButton
            // 
            resources.ApplyResources(this.FirmwareButton, "FirmwareButton");
            this.FirmwareButton.Name = "FirmwareButton";
            this.FirmwareButton.Click += new System.EventHandler(this.FirmwareButton_Click);
            // 
            // TestButton
            // 
            resources.ApplyResources(this.TestButton, "TestButton");
            this.TestButton.CheckOnClick = true;
            this.TestButton.Name = "TestButton";
            this.TestButton.Click += new System.EventHandler(this.TestButton_Click);
            // 
            // SystemButton
            // 
            resources.ApplyResources(this.SystemButton, "SystemButton");
            this.SystemButton.Name = "SystemButton";
            this.SystemButton.Click += new System.EventHandler(this.SystemButton_Click);
            // 
            // panelModel
            // 
            resources.ApplyResources(this.panelModel, "panelModel");
            this.panelModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelModel.Name = "panelModel";
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelModel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
