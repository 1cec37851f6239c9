/*
 * A settings dialog for an Ethernet address and port, which it saves to Config.ini in the
 * application's base directory under section ETH, keys IP and PORT. The two-argument constructor
 * splits a dotted address across the four octet boxes. The OK handler checks that every box has
 * text, joins the octets with dots and writes both keys through SetIniFile. It then closes the
 * form. A check failure is shown in a message box and the form stays open. Key handlers let the
 * octet boxes accept only digits and backspace.
 */
using CardPrint.Core;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CardPrint
{
	public class FrmSetETH : Form
	{
		/// <summary>
		/// Full path of Config.ini, set by both constructors and used by both writes in
		/// btnOK_Click.
		/// </summary>
		private string path;

		private IContainer components;

		private TextBox txtIP1;

		private TextBox txtIP4;

		private TextBox txtIP3;

		private TextBox txtIP2;

		private Label label7;

		private Label label2;

		private Label label10;

		private Label lble11;

		private Label label1;

		private Label label3;

		private TextBox txtPort;

		private Button btnOK;

		private Button btnColse;

		/// <summary>
		/// The octet properties read and write the box text as it is, with no trimming, so
		/// btnOK_Click joins exactly what the user typed.
		/// </summary>
		public string Ip1
		{
			get
			{
				return this.txtIP1.Text;
			}
			set
			{
				this.txtIP1.Text = value;
			}
		}

		public string Ip2
		{
			get
			{
				return this.txtIP2.Text;
			}
			set
			{
				this.txtIP2.Text = value;
			}
		}

		public string Ip3
		{
			get
			{
				return this.txtIP3.Text;
			}
			set
			{
				this.txtIP3.Text = value;
			}
		}

		public string Ip4
		{
			get
			{
				return this.txtIP4.Text;
			}
			set
			{
				this.txtIP4.Text = value;
			}
		}

		public string m_Port
		{
			get
			{
				return this.txtPort.Text;
			}
			set
			{
				this.txtPort.Text = value;
			}
		}

		public FrmSetETH()
		{
			this.InitializeComponent();
			this.path = string.Format("{0}Config.ini", AppDomain.CurrentDomain.BaseDirectory);
		}

		public FrmSetETH(string ip, string port)
		{
			this.InitializeComponent();
			this.path = string.Format("{0}Config.ini", AppDomain.CurrentDomain.BaseDirectory);
			// Init runs after InitializeComponent because it writes into the text boxes that
			// InitializeComponent creates.
			this.Init(ip, port);
		}

		/// <summary>
		/// Throws the localized message for the first failing group, octets before port. Only blank
		/// or whitespace text fails. A blank octet box puts focus on the first box, whichever box
		/// is blank.
		/// </summary>
		private void CheckError()
		{
			string ipErrorText = LanguageHandle.GetLanguageText(base.GetType(), "IPError");
			string portErrorText = LanguageHandle.GetLanguageText(base.GetType(), "PortError");
			if (string.IsNullOrWhiteSpace(this.txtIP1.Text) || string.IsNullOrWhiteSpace(this.txtIP2.Text) || string.IsNullOrWhiteSpace(this.txtIP3.Text) || string.IsNullOrWhiteSpace(this.txtIP4.Text))
			{
				this.txtIP1.Focus();
				throw new Exception(ipErrorText);
			}
			if (string.IsNullOrWhiteSpace(this.txtPort.Text))
			{
				this.txtPort.Focus();
				throw new Exception(portErrorText);
			}
		}

		private void Init(string ip, string port)
		{
			// The port is set before the address is split, so it is kept even when the address is
			// rejected below.
			this.txtPort.Text = CastUtility.objectTostring(port);
			ip = CastUtility.objectTostring(ip);
			string[] array = ip.Split(new char[]
			{
				'.'
			});
			// Fewer than four parts leaves the octet boxes unchanged, e.g. "192.168.1" splits into
			// three. With more than four parts, only the first four are used.
			if (array.Length < 4)
			{
				return;
			}
			this.txtIP1.Text = array[0];
			this.txtIP2.Text = array[1];
			this.txtIP3.Text = array[2];
			this.txtIP4.Text = array[3];
		}

		private void btnColse_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				this.CheckError();
				string ip = this.Ip1 + "." + this.Ip2 + "." + this.Ip3 + "." + this.Ip4;
				// Nothing is written when CheckError throws. If the IP write succeeds and the port
				// write throws, IP is already saved.
				SetIniFile.WritePrivateProfileString("ETH", "IP", ip, this.path);
				SetIniFile.WritePrivateProfileString("ETH", "PORT", this.m_Port, this.path);
				base.Close();
			}
			catch (Exception ex)
			{
				// Exceptions from both the checks and the writes end up here, and the dialog stays
				// open.
				MessageBox.Show(ex.Message);
			}
		}

		private void txtIP1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Setting Handled discards the typed character. Backspace passes through so the user
			// can still erase.
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		private void txtIP2_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		private void txtIP3_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		private void txtIP4_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSetETH));
			this.txtIP1 = new TextBox();
			this.txtIP4 = new TextBox();
			this.txtIP3 = new TextBox();
			this.txtIP2 = new TextBox();
			this.label7 = new Label();
			this.label2 = new Label();
			this.label10 = new Label();
			this.lble11 = new Label();
			this.label1 = new Label();
			this.label3 = new Label();
			this.txtPort = new TextBox();
			this.btnOK = new Button();
			this.btnColse = new Button();
			base.SuspendLayout();
			resources.ApplyResources(this.txtIP1, "txtIP1");
			this.txtIP1.Name = "txtIP1";
			this.txtIP1.KeyPress += new KeyPressEventHandler(this.txtIP1_KeyPress);
			resources.ApplyResources(this.txtIP4, "txtIP4");
			this.txtIP4.Name = "txtIP4";
			this.txtIP4.KeyPress += new KeyPressEventHandler(this.txtIP4_KeyPress);
			resources.ApplyResources(this.txtIP3, "txtIP3");
			this.txtIP3.Name = "txtIP3";
			this.txtIP3.KeyPress += new KeyPressEventHandler(this.txtIP3_KeyPress);
			resources.ApplyResources(this.txtIP2, "txtIP2");
			this.txtIP2.Name = "txtIP2";
			this.txtIP2.KeyPress += new KeyPressEventHandler(this.txtIP2_KeyPress);
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			resources.ApplyResources(this.lble11, "lble11");
			this.lble11.Name = "lble11";
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this.txtPort, "txtPort");
			this.txtPort.Name = "txtPort";
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			resources.ApplyResources(this.btnColse, "btnColse");
			this.btnColse.Name = "btnColse";
			this.btnColse.UseVisualStyleBackColor = true;
			this.btnColse.Click += new EventHandler(this.btnColse_Click);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.btnColse);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.txtPort);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.txtIP1);
			base.Controls.Add(this.txtIP4);
			base.Controls.Add(this.txtIP3);
			base.Controls.Add(this.txtIP2);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label10);
			base.Controls.Add(this.lble11);
			base.MaximizeBox = false;
			base.Name = "FrmSetETH";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
