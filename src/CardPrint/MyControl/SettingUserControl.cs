/*
 * Validates the values typed on three tab pages and writes them to the printer one item at a time,
 * each as a framed request that must be answered with "OK". Each Save handler parses all of its
 * fields first and throws a localized message, which its catch shows, so nothing is sent while a
 * field is invalid. SaveItem calls SendItem, which calls SendSetting; SendSetting clears the port
 * buffer, writes the frame through the shared BasePrinter and reads one reply. Items go out in a
 * fixed order, and the first one refused stops the rest.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using CardPrint.Core;

namespace CardPrint.MyControl
{
    /// <summary>
    /// Sets the printer's settings. tabPage1 is for everyone; groupBox12 and groupBox36 are the
    /// factory pages, which FrmMain.isHide detaches from tabControl1 in normal mode, so the
    /// TabControl must stay a direct child of this control and the pages keep these names.
    /// </summary>
    public class SettingUserControl : UserControl
    {
        /// <summary>
        /// Setting this directly does not reach m_BasePrinter; SetIOPORT sets both.
        /// </summary>
        public IOPort m_IOPort { get; set; }

        /// <summary>
        /// Owned by this panel; its currentPort is the connection every save writes to and reads
        /// from.
        /// </summary>
        private BasePrinter m_BasePrinter = new BasePrinter();

        private byte cmdSetDeviceInfo = 0x1F;   // PRT_SET_DEVICE_INFO
        private byte cmdSetName = 0x2B;         // PRT_SET_BT_NAME

        /// <summary>
        /// Item numbers that SendItem places as the first content byte of a 0x1F frame, ahead of
        /// the value bytes.
        /// </summary>
        private byte itemX = 1;
        private byte itemY = 2;
        private byte itemLines = 3;
        private byte itemPressure = 4;
        private byte itemTPH = 5;
        private byte itemDHCP = 6;
        private byte itemIP = 7;
        private byte itemSubnet = 8;
        private byte itemGateway = 9;
        private byte itemMAC = 10;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage groupBox12;
        private System.Windows.Forms.TabPage groupBox36;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnSaveSet;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLines;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPressure;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtTPH;
        private System.Windows.Forms.Button btnSaveTPH;
        private System.Windows.Forms.CheckBox chkDHCP;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSubnet;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtMAC;
        private System.Windows.Forms.Button btnSaveNet;

        public SettingUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FrmMain calls this each time the panel is shown, so the saves use the connection chosen
        /// at that time.
        /// </summary>
        public void SetIOPORT(IOPort vIOPort, bool factory)
        {
            // Both must change together. With a null port, WriteData returns false, so each save
            // then shows its fail text.
            this.m_IOPort = vIOPort;
            m_BasePrinter.currentPort = this.m_IOPort;
        }

        /// <summary>
        /// Builds one setting frame and sends it: 02, cmd, the eight magic bytes, the content length
        /// (UInt16 LE), the content, the CRC-32 of the content (UInt32 LE), 45. True only when the
        /// reply's content, from byte 5, is "OK"; a port that can't be opened or no reply is false.
        /// </summary>
        private bool SendSetting(byte cmd, byte[] content)
        {
            // Seventeen framing bytes: start, command, eight fixed bytes, two length bytes, four
            // CRC bytes and the end byte. A 3-byte item content gives a 20-byte frame, with the
            // CRC at 15..18 and 0x45 at 19.
            byte[] frame = new byte[content.Length + 17];
            frame[0] = 0x02;
            frame[1] = cmd;
            byte[] magic = new byte[] { 0x48, 0x50, 0x52, 0x54, 0x54, 0x52, 0x50, 0x48 };
            Array.Copy(magic, 0, frame, 2, magic.Length);
            // The length field counts the content only, not the frame, and keeps the low 16 bits.
            frame[10] = (byte)(content.Length & 0xff);
            frame[11] = (byte)((content.Length >> 8) & 0xff);
            Array.Copy(content, 0, frame, 12, content.Length);
            // The CRC covers the content alone, not the header or the fixed bytes; seed 0 starts a
            // fresh CRC.
            uint crcValue = crcHandler.calculateCRC(0, content);
            ByteArrayExtension.WriteUInt32(frame, crcValue, 12 + content.Length);
            frame[frame.Length - 1] = 0x45;

            // Drops bytes left from an earlier exchange, so a stale reply is not taken for this
            // frame's answer.
            m_BasePrinter.ClearBuffer();
            if (!m_BasePrinter.WriteData(frame, frame.Length)) return false;
            // Gives the printer time to answer before the single read below.
            System.Threading.Thread.Sleep(200);
            // The "OK" reply is 2 bytes of content plus 10, so 12 bytes.
            byte[] reply = new byte[12];
            try
            {
                // One read, waiting up to the port's read timeout; it throws when nothing arrived.
                // If fewer than 7 bytes come, bytes 5 and 6 stay 0 and the check below fails.
                m_BasePrinter.ReadData(ref reply, 0, reply.Length);
            }
            catch
            {
                return false;
            }
            // 0x4F and 0x4B are ASCII 'O' and 'K'.
            return reply[5] == 0x4F && reply[6] == 0x4B;
        }

        /// <summary>Content for cmd 0x1F: the item number, then its value.</summary>
        private bool SendItem(byte item, byte[] value)
        {
            // Example: item X with -5 gives content 01 FB FF, sent in a 20-byte frame.
            byte[] content = new byte[value.Length + 1];
            content[0] = item;
            Array.Copy(value, 0, content, 1, value.Length);
            return SendSetting(cmdSetDeviceInfo, content);
        }

        /// <summary>Sends one item and shows okText when taken, failText when not.</summary>
        private bool SaveItem(byte item, byte[] value, string okText, string failText)
        {
            // Returning false lets the caller stop before the next item.
            if (!SendItem(item, value))
            {
                MessageBox.Show(failText);
                return false;
            }
            // The network page passes null here so it shows one message at the end, not one per
            // item.
            if (okText != null) MessageBox.Show(okText);
            return true;
        }

        /// <summary>The box's text as a signed 16-bit number; SettingError when it is not one.</summary>
        private short CheckInt16(TextBox box)
        {
            short value;
            // After trimming, only an optional leading sign and digits are accepted, in the
            // invariant culture. The range is -32768..32767, so 40000 or an empty box fails.
            if (!short.TryParse(box.Text.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
            {
                // The focus moves to the bad box before the throw; the click handler's catch shows
                // the message.
                box.Focus();
                throw new Exception(MyResource.SettingError);
            }
            return value;
        }

        private ushort CheckUInt16(TextBox box)
        {
            ushort value;
            // NumberStyles.None takes digits only, with no sign, spaces or separators; the range
            // is 0..65535.
            if (!ushort.TryParse(box.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out value))
            {
                box.Focus();
                throw new Exception(MyResource.SettingError);
            }
            return value;
        }

        /// <summary>Four numbers 0-255 separated by dots, for example 192.168.1.20.</summary>
        private byte[] CheckAddress(TextBox box, string errorText)
        {
            // Split keeps empty parts, so "1..2.3" has an empty part and fails.
            string[] parts = box.Text.Trim().Split(new char[] { '.' });
            byte[] address = new byte[4];
            bool good = parts.Length == 4;
            for (int i = 0; good && i < 4; i++)
            {
                good = parts[i].Length > 0 && parts[i].Length <= 3 && byte.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out address[i]);
            }
            if (!good)
            {
                box.Focus();
                throw new Exception(errorText);
            }
            return address;
        }

        /// <summary>Six hex pairs separated by ':' or '-', for example 00:11:22:33:44:55.</summary>
        private byte[] CheckMac(TextBox box)
        {
            // Both separators are split on, so a mix such as 00-11:22-33:44-55 also passes.
            string[] parts = box.Text.Trim().Split(new char[] { ':', '-' });
            byte[] mac = new byte[6];
            bool good = parts.Length == 6;
            for (int i = 0; good && i < 6; i++)
            {
                // Each part must be exactly two hex digits, in either case and without a 0x
                // prefix; "0G" or a single digit fails.
                good = parts[i].Length == 2 && byte.TryParse(parts[i], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out mac[i]);
            }
            if (!good)
            {
                box.Focus();
                throw new Exception(MyResource.MacError);
            }
            return mac;
        }

        /// <summary>The low 16 bits of value, little-endian: a short or a ushort goes out the same way.</summary>
        private static byte[] Int16Bytes(int value)
        {
            // Example: -5 as an int is 0xFFFFFFFB, which gives FB FF, and the ushort 65531 gives
            // the same bytes.
            return new byte[] { (byte)(value & 0xff), (byte)((value >> 8) & 0xff) };
        }

        /// <summary>
        /// X offset, Y offset, then the printer name. All three are checked before anything is
        /// sent, and the first one the printer does not take ends the save.
        /// </summary>
        private void btnSaveSet_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays off for the whole save, including while its message boxes show;
                // finally turns it back on whatever the outcome.
                this.btnSaveSet.Enabled = false;
                short x = CheckInt16(this.txtX);
                short y = CheckInt16(this.txtY);
                // The name is checked before any send, with X and Y, so a bad name does not leave
                // X and Y already changed.
                if (string.IsNullOrWhiteSpace(this.txtName.Text))
                {
                    this.txtName.Focus();
                    throw new Exception(MyResource.PrinterNameError);
                }

                // Each item the printer takes shows its own message; a refused X ends the save
                // before Y and the name.
                if (!SaveItem(itemX, Int16Bytes(x), MyResource.XChange, MyResource.SavingSettingError)) return;
                if (!SaveItem(itemY, Int16Bytes(y), MyResource.YChange, MyResource.SavingSettingError)) return;

                // The name is sent as trimmed UTF-8 bytes. Its frame has no item byte, so the
                // content is the name alone.
                byte[] name = Encoding.UTF8.GetBytes(this.txtName.Text.Trim());
                if (SendSetting(cmdSetName, name))
                {
                    MessageBox.Show(MyResource.SavingNameOK);
                }
                else
                {
                    // A refused name shows the same text as an empty one.
                    MessageBox.Show(MyResource.PrinterNameError);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.btnSaveSet.Enabled = true;
            }
        }

        /// <summary>Factory page: lines, pressure, then the print-head resistance.</summary>
        private void btnSaveTPH_Click(object sender, EventArgs e)
        {
            try
            {
                this.btnSaveTPH.Enabled = false;
                // All three boxes are parsed before the first send, so an invalid later box means
                // nothing is sent.
                ushort lines = CheckUInt16(this.txtLines);
                ushort pressure = CheckUInt16(this.txtPressure);
                ushort tph = CheckUInt16(this.txtTPH);

                if (!SaveItem(itemLines, Int16Bytes(lines), MyResource.LinesChange, MyResource.SavingSettingError)) return;
                if (!SaveItem(itemPressure, Int16Bytes(pressure), MyResource.PressureChange, MyResource.SavingSettingError)) return;
                // This is the last item, so its result needs no check.
                SaveItem(itemTPH, Int16Bytes(tph), MyResource.TPHChange, MyResource.SavingSettingError);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.btnSaveTPH.Enabled = true;
            }
        }

        /// <summary>
        /// Factory page: DHCP, IP address, subnet mask, gateway, then the MAC address. Each field
        /// has its own write error; SavingSettingOK is shown once all five are taken.
        /// </summary>
        private void btnSaveNet_Click(object sender, EventArgs e)
        {
            try
            {
                this.btnSaveNet.Enabled = false;
                // Fields are checked in page order; the first invalid one gets the focus and its
                // own message, and nothing is sent.
                byte[] ip = CheckAddress(this.txtIP, MyResource.IPError);
                byte[] subnet = CheckAddress(this.txtSubnet, MyResource.SubnetError);
                byte[] gateway = CheckAddress(this.txtGateway, MyResource.GatewayError);
                byte[] mac = CheckMac(this.txtMAC);
                // One byte: 1 when DHCP is checked, 0 when not.
                byte[] dhcp = new byte[] { (byte)(this.chkDHCP.Checked ? 1 : 0) };

                // A refusal shows that item's write error and stops; items the printer already
                // took are not undone.
                if (!SaveItem(itemDHCP, dhcp, null, MyResource.writeDHCPError)) return;
                if (!SaveItem(itemIP, ip, null, MyResource.writeIpError)) return;
                if (!SaveItem(itemSubnet, subnet, null, MyResource.writeSubnetError)) return;
                if (!SaveItem(itemGateway, gateway, null, MyResource.writeGatewayError)) return;
                if (!SaveItem(itemMAC, mac, null, MyResource.writeMACError)) return;
                // Reached only after all five items are taken.
                MessageBox.Show(MyResource.SavingSettingOK);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.btnSaveNet.Enabled = true;
            }
        }

        /// <summary>Digits and backspace only; the X and Y offsets also take a minus sign.</summary>
        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // One handler serves the four number boxes, and only txtX and txtY let '-' through. It
            // filters typed keys only, so the Check methods still parse the whole text at save
            // time.
            bool signed = sender == this.txtX || sender == this.txtY;
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b' && !(signed && e.KeyChar == '-'))
            {
                // Setting Handled drops the key before it reaches the box.
                e.Handled = true;
            }
        }

        /// <summary>Digits, dots and backspace only.</summary>
        private void txtAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Used by the IP, subnet and gateway boxes; CheckAddress still checks the layout when
            // saving.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        /// <summary>Hex digits, ':' and '-' and backspace only.</summary>
        private void txtMAC_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uri.IsHexDigit accepts 0-9, a-f and A-F.
            if (!Uri.IsHexDigit(e.KeyChar) && e.KeyChar != ':' && e.KeyChar != '-' && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer container, then the base class releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and layout come from the SettingUserControl resources by each control's Name, so
        /// FrmMain.ApplyResource can apply them again under another culture.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingUserControl));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnSaveSet = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLines = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPressure = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTPH = new System.Windows.Forms.TextBox();
            this.btnSaveTPH = new System.Windows.Forms.Button();
            this.groupBox36 = new System.Windows.Forms.TabPage();
            this.chkDHCP = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSubnet = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtMAC = new System.Windows.Forms.TextBox();
            this.btnSaveNet = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox36.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.groupBox12);
            this.tabControl1.Controls.Add(this.groupBox36);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtX);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txtY);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtName);
            this.tabPage1.Controls.Add(this.btnSaveSet);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtX
            // 
            resources.ApplyResources(this.txtX, "txtX");
            this.txtX.Name = "txtX";
            this.txtX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtY
            // 
            resources.ApplyResources(this.txtY, "txtY");
            this.txtY.Name = "txtY";
            this.txtY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // btnSaveSet
            // 
            resources.ApplyResources(this.btnSaveSet, "btnSaveSet");
            this.btnSaveSet.Name = "btnSaveSet";
            this.btnSaveSet.UseVisualStyleBackColor = true;
            this.btnSaveSet.Click += new System.EventHandler(this.btnSaveSet_Click);
            // 
            // groupBox12
            // 
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Controls.Add(this.label4);
            this.groupBox12.Controls.Add(this.txtLines);
            this.groupBox12.Controls.Add(this.label5);
            this.groupBox12.Controls.Add(this.txtPressure);
            this.groupBox12.Controls.Add(this.label6);
            this.groupBox12.Controls.Add(this.txtTPH);
            this.groupBox12.Controls.Add(this.btnSaveTPH);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtLines
            // 
            resources.ApplyResources(this.txtLines, "txtLines");
            this.txtLines.Name = "txtLines";
            this.txtLines.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtPressure
            // 
            resources.ApplyResources(this.txtPressure, "txtPressure");
            this.txtPressure.Name = "txtPressure";
            this.txtPressure.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtTPH
            // 
            resources.ApplyResources(this.txtTPH, "txtTPH");
            this.txtTPH.Name = "txtTPH";
            this.txtTPH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // btnSaveTPH
            // 
            resources.ApplyResources(this.btnSaveTPH, "btnSaveTPH");
            this.btnSaveTPH.Name = "btnSaveTPH";
            this.btnSaveTPH.UseVisualStyleBackColor = true;
            this.btnSaveTPH.Click += new System.EventHandler(this.btnSaveTPH_Click);
            // 
            // groupBox36
            // 
            resources.ApplyResources(this.groupBox36, "groupBox36");
            this.groupBox36.Controls.Add(this.chkDHCP);
            this.groupBox36.Controls.Add(this.label7);
            this.groupBox36.Controls.Add(this.txtIP);
            this.groupBox36.Controls.Add(this.label8);
            this.groupBox36.Controls.Add(this.txtSubnet);
            this.groupBox36.Controls.Add(this.label9);
            this.groupBox36.Controls.Add(this.txtGateway);
            this.groupBox36.Controls.Add(this.label10);
            this.groupBox36.Controls.Add(this.txtMAC);
            this.groupBox36.Controls.Add(this.btnSaveNet);
            this.groupBox36.Name = "groupBox36";
            this.groupBox36.UseVisualStyleBackColor = true;
            // 
            // chkDHCP
            // 
            resources.ApplyResources(this.chkDHCP, "chkDHCP");
            this.chkDHCP.Name = "chkDHCP";
            this.chkDHCP.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtIP
            // 
            resources.ApplyResources(this.txtIP, "txtIP");
            this.txtIP.Name = "txtIP";
            this.txtIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtSubnet
            // 
            resources.ApplyResources(this.txtSubnet, "txtSubnet");
            this.txtSubnet.Name = "txtSubnet";
            this.txtSubnet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtGateway
            // 
            resources.ApplyResources(this.txtGateway, "txtGateway");
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtMAC
            // 
            resources.ApplyResources(this.txtMAC, "txtMAC");
            this.txtMAC.Name = "txtMAC";
            this.txtMAC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMAC_KeyPress);
            // 
            // btnSaveNet
            // 
            resources.ApplyResources(this.btnSaveNet, "btnSaveNet");
            this.btnSaveNet.Name = "btnSaveNet";
            this.btnSaveNet.UseVisualStyleBackColor = true;
            this.btnSaveNet.Click += new System.EventHandler(this.btnSaveNet_Click);
            // 
            // SettingUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabControl1);
            resources.ApplyResources(this, "$this");
            this.Name = "SettingUserControl";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox36.ResumeLayout(false);
            this.groupBox36.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
