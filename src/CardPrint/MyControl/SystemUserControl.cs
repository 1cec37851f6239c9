/*
 * Lets the user switch the application's UI language among four cultures and re-applies designer
 * resources across the main form and a list of user controls. Picking a language in the combo box
 * sets the thread's UI and formatting culture and records the choice in the static myCultureInfo.
 * It then walks every form and user control through the recursive Loading overloads, saves the
 * choice to an INI file and rebuilds the combo box texts. mainform and list must be assigned
 * before a language is picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CardPrint.Core;
using System.Globalization;
using System.Threading;

namespace CardPrint.MyControl
{
    /// <summary>
    /// Settings page holding the language selector, an About button and a read-only text box whose
    /// text comes from LanguageHandle.
    /// </summary>
    public class SystemUserControl : UserControl
    {
        /// <summary>
        /// Shared by all instances and only updated by the selection handler; the Load handler
        /// reads the thread culture instead.
        /// </summary>
        public static string myCultureInfo = "zh-TW";
        public FrmMain mainform;
        /// <summary>
        /// Controls re-localized by ApplyResource; it must be non-null before a language is chosen,
        /// or the loop throws and the error is shown in a message box.
        /// </summary>
        public List<System.Windows.Forms.UserControl> list;
        private IContainer components = null;
        private Label label1;
        private Button btnAbout;
        private PictureBox pictureBox1;
        private Button btnHelp;
        public ComboBox cmbLanguage;
        private RichTextBox txtDALNERIX;
        /// <summary>
        /// Combo entry whose Value (1 to 4) picks the culture in the selection handler, unlike
        /// SelectedIndex (0 to 3); ToString returns Text so the combo box shows it.
        /// </summary>
        private class ComboBoxItem
        {
            public int Value;
            public string Text;
            public override string ToString()
            {
                return Text;
            }
        }
        /// <summary>
        /// Use this constructor when ApplyResource will run, since the parameterless one leaves
        /// mainform null.
        /// </summary>
        public SystemUserControl(FrmMain baseForm)
        {
            InitializeComponent();
            mainform = baseForm;
        }
        public SystemUserControl()
        {
            InitializeComponent();
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The main window stays minimized while every control is relabelled; the finally
                // block restores it even when a step throws.
                mainform.WindowState = FormWindowState.Minimized;
                // If SelectedItem is not a ComboBoxItem, item is null and item.Value throws; the
                // catch shows that message.
                ComboBoxItem item = cmbLanguage.SelectedItem as ComboBoxItem;
                // Each case sets both the UI culture (resource lookup) and the culture
                // (formatting) before ApplyResource, which reads resources for the current UI
                // culture.
                switch (item.Value)
                {
                    //繁体
                    case 1:
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-TW");
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("zh-TW");
                        myCultureInfo = "zh-TW";
                        ApplyResource();
                        break;
                    //英文
                    case 2:
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en");
                        myCultureInfo = "en";
                        ApplyResource();
                        break;
                    //简体
                    case 3:
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("zh-CN");
                        myCultureInfo = "zh-CN";
                        ApplyResource();
                        break;
                    //阿拉伯
                    case 4:
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("ar");
                        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("ar");
                        myCultureInfo = "ar";
                        ApplyResource();
                        break;
                }
                // BaseDirectory is concatenated directly with the relative path, so the INI file
                // lives in the Config folder under the application base.
                string inipath = string.Format(@"{0}Config\SoftWareConfig.ini", AppDomain.CurrentDomain.BaseDirectory);
                // The Value (1 to 4) is stored under SystemConfig/LanguageIndex, not the list
                // position, so Value must stay consistent with anything that reads this key.
                SetIniFile.WritePrivateProfileString("SystemConfig", "LanguageIndex", item.Value.ToString(), inipath);
                // The combo texts come from LanguageHandle, so they are rebuilt after the culture
                // change to be read again under the new culture.
                ReLoad();
                Thread.Sleep(500);
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.Message);
            }
            finally
            {
                mainform.WindowState = FormWindowState.Normal;
            }
        }
        private void ReLoad()
        {
            // Items.Clear drops the selection, so the position is saved here and restored after
            // the four entries are re-added.
            int Iindex = cmbLanguage.SelectedIndex;
            // Detached so that clearing and re-selecting do not re-enter the selection handler and
            // start a second language switch.
            cmbLanguage.SelectedIndexChanged -= comboBox1_SelectedIndexChanged;
            cmbLanguage.Items.Clear();
            ComboBoxItem item = new ComboBoxItem();
            item.Value = 1;
            item.Text = LanguageHandle.GetLanguageText(GetType(), "SystemUI.LangOne");
            cmbLanguage.Items.Add(item);
            item = new ComboBoxItem();
            item.Value = 2;
            item.Text = LanguageHandle.GetLanguageText(GetType(), "SystemUI.LangTwo");
            cmbLanguage.Items.Add(item);
            item = new ComboBoxItem();
            item.Value = 3;
            item.Text = LanguageHandle.GetLanguageText(GetType(), "zh-CN");
            cmbLanguage.Items.Add(item);
            item = new ComboBoxItem();
            item.Value = 4;
            item.Text = LanguageHandle.GetLanguageText(GetType(), "ar");
            cmbLanguage.Items.Add(item);
            cmbLanguage.SelectedIndex = Iindex;
            cmbLanguage.SelectedIndexChanged += comboBox1_SelectedIndexChanged;

            // Refreshed here too because this text also comes from LanguageHandle rather than from
            // the designer resources.
            txtDALNERIX.Text = LanguageHandle.GetLanguageText(GetType(), "SystemUIText");
        }
        public void ApplyResource()
        {
            try
            {
                // The main form is done first, then each control in list; the two control types
                // checked below also get their own LoadLang pass after the generic resource walk.
                LoadLanguage(mainform, mainform.GetType());
                foreach (UserControl us in list)
                {
                    LoadLanguage(us, us.GetType());
                    if (us is StorageUserControl)
                    {
                        (us as StorageUserControl).LoadLang();
                    }
                    if (us is FirmwareTypeForBin)
                    {
                        (us as FirmwareTypeForBin).LoadLang();
                    }
                }
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.Message);
            }
        }
        /// <summary>
        /// Applies the resources of formType to the root under the designer key "$this", then to
        /// every child by its Name, so renaming a control detaches it from its localized resources.
        /// </summary>
        public static void LoadLanguage(UserControl form, Type formType)
        {
            try
            {
                if (form != null)
                {
                    System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(formType);
                    rm.ApplyResources(form, "$this");
                    Loading(form, rm);
                }
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.Message);
            }
        }
        public static void LoadLanguage(Form form, Type formType)
        {
            try
            {
                if (form != null)
                {
                    ComponentResourceManager rm = new ComponentResourceManager(formType);
                    rm.ApplyResources(form, "$this");
                    Loading(form, rm);
                }
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.Message);
            }
        }
        /// <summary>
        /// Depth-first walk: strips get their items localized, then every child control is applied
        /// by Name and visited in turn.
        /// </summary>
        static void Loading(Control control, System.ComponentModel.ComponentResourceManager resources)
        {
            try
            {
                // MenuStrip derives from ToolStrip, so a MenuStrip also passes the ToolStrip check
                // below and is applied and walked a second time.
                if (control is MenuStrip)
                {
                    resources.ApplyResources(control, control.Name);
                    MenuStrip menu = (MenuStrip)control;
                    if (menu.Items.Count > 0)
                    {
                        foreach (ToolStripMenuItem item in menu.Items)
                        {
                            Loading(item, resources);
                        }
                    }
                }
                if (control is ToolStrip)
                {
                    resources.ApplyResources(control, control.Name);
                    ToolStrip menu = (ToolStrip)control;
                    if (menu.Items.Count > 0)
                    {
                        foreach (ToolStripItem item in menu.Items)
                        {
                            // The item's static type is ToolStripItem, so the overload without a
                            // drop-down walk is chosen, and nested drop-down entries here are not
                            // visited.
                            Loading(item, resources);
                        }
                    }
                }
                foreach (Control cc in control.Controls)
                {
                    // Applied before the recursive call, so a parent's resources are set before
                    // those of its own children.
                    resources.ApplyResources(cc, cc.Name);
                    Loading(cc, resources);
                }


            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.Message);
            }
        }
        /// <summary>
        /// Applies an item's own resources and then recurses through its drop-down, so nested menus
        /// of any depth are localized.
        /// </summary>
        static void Loading(ToolStripMenuItem item, System.ComponentModel.ComponentResourceManager resources)
        {
            try
            {
                if (item != null)
                {
                    resources.ApplyResources(item, item.Name);
                    if (item.DropDownItems.Count > 0)
                    {
                        // A separator or other item type in a drop-down gets its resources without
                        // a walk of its own.
                        foreach (ToolStripItem item2 in item.DropDownItems)
                        {
                            if (item2 is ToolStripMenuItem) Loading((ToolStripMenuItem)item2, resources);
                            else Loading(item2, resources);
                        }
                    }
                }
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.Message);
            }
        }
        /// <summary>
        /// Leaf case: applies only the item's own resources, looked up by its Name.
        /// </summary>
        static void Loading(ToolStripItem item, System.ComponentModel.ComponentResourceManager resources)
        {
            try
            {
                if (item != null)
                {
                    resources.ApplyResources(item, item.Name);
                }
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                FrmAbout about = new FrmAbout();
                // Shown modally with this control as owner, so the settings page waits until the
                // About dialog closes.
                about.ShowDialog(this);
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.Message);
            }
        }

        /// <summary>
        /// Fills the combo box from LanguageHandle and selects the entry matching the thread
        /// culture, with the handler detached so that this initial selection starts no language
        /// switch.
        /// </summary>
        private void SystemUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                // ci is used only to read the culture name below; the list texts come from
                // LanguageHandle.
                CultureInfo ci = Thread.CurrentThread.CurrentCulture;
                cmbLanguage.SelectedIndexChanged -= comboBox1_SelectedIndexChanged;
                cmbLanguage.Items.Clear();
                ComboBoxItem item = new ComboBoxItem();
                item.Value = 1;
                item.Text = LanguageHandle.GetLanguageText(GetType(), "SystemUI.LangOne");
                cmbLanguage.Items.Add(item);
                item = new ComboBoxItem();
                item.Value = 2;
                item.Text = LanguageHandle.GetLanguageText(GetType(), "SystemUI.LangTwo");
                cmbLanguage.Items.Add(item);
                item = new ComboBoxItem();
                item.Value = 3;
                item.Text = LanguageHandle.GetLanguageText(GetType(), "zh-CN");
                cmbLanguage.Items.Add(item);
                item = new ComboBoxItem();
                item.Value = 4;
                item.Text = LanguageHandle.GetLanguageText(GetType(), "ar");
                cmbLanguage.Items.Add(item);
                // Only exact names match; for example a culture named "en-US" matches no branch
                // and falls to index 2, the zh-CN entry.
                string cc = ci.Name;
                if (cc == "zh-TW")
                {
                    cmbLanguage.SelectedIndex = 0;
                }
                else if (cc == "en")
                {
                    cmbLanguage.SelectedIndex = 1;
                }
                else if (cc == "zh-CN")
                {
                    cmbLanguage.SelectedIndex = 2;
                }
                else if (cc == "ar")
                {
                    cmbLanguage.SelectedIndex = 3;
                }
                else
                {
                    cmbLanguage.SelectedIndex = 2;
                }
                // Re-attached only after the initial selection, so later user picks go through the
                // handler.
                cmbLanguage.SelectedIndexChanged += comboBox1_SelectedIndexChanged;

                txtDALNERIX.Text = LanguageHandle.GetLanguageText(GetType(), "SystemUIText");
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.Message);
            }
        }

        /// <summary>
        /// Disposes the designer component container, then lets the base class release the child
        /// controls.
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
        /// Designer layout: creates the controls, applies their resources by Name and attaches the
        /// combo box handler at construction, which is why Load detaches it before refilling the
        /// list.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemUserControl));
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.txtDALNERIX = new System.Windows.Forms.RichTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnAbout
            // 
            resources.ApplyResources(this.btnAbout, "btnAbout");
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // txtDALNERIX
            // 
            resources.ApplyResources(this.txtDALNERIX, "txtDALNERIX");
            this.txtDALNERIX.HideSelection = false;
            this.txtDALNERIX.Name = "txtDALNERIX";
            this.txtDALNERIX.ReadOnly = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CardPrint.Properties.Resources.symeDex;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // SystemUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.txtDALNERIX);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbLanguage);
            resources.ApplyResources(this, "$this");
            this.Name = "SystemUserControl";
            this.Load += new System.EventHandler(this.SystemUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
