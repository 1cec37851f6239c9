/*
 * The constructor builds the controls from resources, then replaces the labels' texts with the
 * assembly's name and version; OK or Enter closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace CardPrint
{
	/// <summary>
	/// The About dialog the System panel opens: the program's name and version, read from the
	/// assembly, and an OK button.
	/// </summary>
	public class FrmAbout : Form
	{
		private IContainer components;

		private Label lblProduct;

		private Label lblVersion;

		private Button btnOK;

		public FrmAbout()
		{
			this.InitializeComponent();
			AssemblyName name = Assembly.GetExecutingAssembly().GetName();
			this.lblProduct.Text = name.Name;
			// lblVersion's resource text is used as a format string, so InitializeComponent must
			// run first; its {0} receives the version.
			this.lblVersion.Text = string.Format(this.lblVersion.Text, name.Version);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmAbout));
			this.lblProduct = new Label();
			this.lblVersion = new Label();
			this.btnOK = new Button();
			base.SuspendLayout();
			resources.ApplyResources(this.lblProduct, "lblProduct");
			this.lblProduct.Name = "lblProduct";
			resources.ApplyResources(this.lblVersion, "lblVersion");
			this.lblVersion.Name = "lblVersion";
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			resources.ApplyResources(this, "$this");
			base.AcceptButton = this.btnOK;
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.lblVersion);
			base.Controls.Add(this.lblProduct);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FrmAbout";
			base.ResumeLayout(false);
		}
	}
}
