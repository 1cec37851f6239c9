using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CardPrint.Core;

namespace CardPrint.MyControl
{
    /// <summary>
    /// The firmware panel: sends a .bin file to the printer in packets, as firmware or (factory
    /// mode only) as FPGA firmware.
    /// </summary>
    public class FirmwareTypeForBin : UserControl
    {
        public IOPort m_IOPort { get; set; }

        private BasePrinter m_BasePrinter = new BasePrinter();

        // The numbers are those of the PRT_CMD enum in StorageUserControl. As there, 48 (the ASCII
        // code of '0') is added to give the command byte: '1' for firmware, 'b' for FPGA firmware.
        private enum PRT_CMD
        {
            PRT_FIRMWARE_DATA = 1,
            PRT_FPGAFW_DATA = 50
        };

        // The file and command of the download in progress, set on the UI thread before the
        // download thread starts.
        private string m_FileName;
        private byte m_FirmwareCmd;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button btnFileName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFirmwareType;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.ProgressBar pgbDownload;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.OpenFileDialog OpenBinDialog;

        public FirmwareTypeForBin()
        {
            InitializeComponent();
            // Set here rather than in Load: FrmMain may use the panel before it is ever shown.
            this.cmbFirmwareType.SelectedIndex = 0;
        }

        /// <summary>
        /// The printer object must share this port, or the download would have no connection to
        /// use.
        /// </summary>
        public void SetIOPORT(IOPort vIOPort)
        {
            this.m_IOPort = vIOPort;
            m_BasePrinter.currentPort = this.m_IOPort;
        }

        /// <summary>
        /// Normal mode: only Firmware stays in the type combo. FPGA firmware is for factory mode.
        /// </summary>
        public void EnterNoneFactory()
        {
            while (this.cmbFirmwareType.Items.Count > 1)
            {
                this.cmbFirmwareType.Items.RemoveAt(this.cmbFirmwareType.Items.Count - 1);
            }
            this.cmbFirmwareType.SelectedIndex = 0;
        }

        /// <summary>
        /// FrmMain applies the controls' own resources; the file dialog and the type combo's items
        /// are not controls it reaches, so they are localized again here.
        /// </summary>
        public void LoadLang()
        {
            try
            {
                ComponentResourceManager resources = new ComponentResourceManager(this.GetType());
                resources.ApplyResources(this.OpenBinDialog, "OpenBinDialog");
                // Items removed by EnterNoneFactory stay removed; the selection is kept.
                int selected = this.cmbFirmwareType.SelectedIndex;
                for (int i = 0; i < this.cmbFirmwareType.Items.Count; i++)
                {
                    this.cmbFirmwareType.Items[i] = resources.GetString("cmbFirmwareType.Items" + (i == 0 ? "" : i.ToString()));
                }
                this.cmbFirmwareType.SelectedIndex = selected;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void btnFileName_Click(object sender, EventArgs e)
        {
            try
            {
                OpenBinDialog.RestoreDirectory = true;
                OpenBinDialog.CheckPathExists = true;
                OpenBinDialog.ValidateNames = true;
                OpenBinDialog.FilterIndex = 1;
                OpenBinDialog.Multiselect = false;
                if (OpenBinDialog.ShowDialog() == DialogResult.OK)
                {
                    txtFileName.Text = OpenBinDialog.FileName;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // The bar and status of an earlier download are cleared first.
                this.pgbDownload.Value = 0;
                this.lblStatus.Text = "";
                string fileName = this.txtFileName.Text.Trim();
                if (String.IsNullOrEmpty(fileName))
                {
                    MessageBox.Show(MyResource.empty);
                    return;
                }
                if (!File.Exists(fileName))
                {
                    MessageBox.Show(MyResource.FileNotExist);
                    return;
                }
                // Index 1 is only there in factory mode (see EnterNoneFactory).
                PRT_CMD type = this.cmbFirmwareType.SelectedIndex == 1 ? PRT_CMD.PRT_FPGAFW_DATA : PRT_CMD.PRT_FIRMWARE_DATA;
                m_FileName = fileName;
                m_FirmwareCmd = (byte)(type + 48);

                // The buttons and the combo stay off until DownloadBin's finally block, so a
                // second download cannot start while one runs.
                this.btnDownload.Enabled = false;
                this.btnFileName.Enabled = false;
                this.cmbFirmwareType.Enabled = false;
                Thread downloadThread = new Thread(new ThreadStart(DownloadBin));
                downloadThread.Start();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// 固件下载 (download thread). Texts are read on the UI thread, inside ControlInvoker,
        /// because only that thread carries the culture FrmMain chose.
        /// </summary>
        private void DownloadBin()
        {
            try
            {
                if (this.m_IOPort == null)
                {
                    ShowMessage(() => MyResource.USBNotFound);
                    return;
                }
                try
                {
                    if (!this.m_IOPort.IsOpen) this.m_IOPort.OpenPort();
                }
                catch (Exception)
                {
                    ShowMessage(() => MyResource.USBNotFound);
                    return;
                }

                byte[] fileData = File.ReadAllBytes(m_FileName);
                this.m_BasePrinter.ClearBuffer();
                BinDownloader downloader = new BinDownloader(this.m_BasePrinter, m_FirmwareCmd);
                downloader.DownloadNotice += new DownloadNoticeEvent(Downloader_DownloadNotice);
                downloader.Download(fileData);
            }
            catch (Exception err)
            {
                ShowMessage(() => MyResource.DownloadFailure + "\r\n" + err.Message);
            }
            finally
            {
                ControlInvoker.Invoke(this, () =>
                {
                    btnDownload.Enabled = true;
                    btnFileName.Enabled = true;
                    cmbFirmwareType.Enabled = true;
                });
            }
        }

        /// <summary>Runs on the download thread; the controls are changed on the UI thread.</summary>
        private void Downloader_DownloadNotice(DownloadNoticeEventArgs e)
        {
            switch (e.NoticeType)
            {
                case DownloadNoticeEventType.CountPackets:
                    ControlInvoker.Invoke(this, () =>
                    {
                        pgbDownload.Maximum = e.Value;
                        pgbDownload.Value = 0;
                    });
                    break;
                case DownloadNoticeEventType.StartDownload:
                    ControlInvoker.Invoke(this, () =>
                    {
                        lblStatus.Text = MyResource.DownloadFile;
                    });
                    break;
                case DownloadNoticeEventType.Downloading:
                    ControlInvoker.Invoke(this, () =>
                    {
                        pgbDownload.Value = e.Value;
                    });
                    break;
                case DownloadNoticeEventType.DownloadCompleteSuccessful:
                    ControlInvoker.Invoke(this, () =>
                    {
                        lblStatus.Text = MyResource.downloadSuccess;
                    });
                    ShowMessage(() => MyResource.downloadSuccess);
                    break;
                case DownloadNoticeEventType.DownloadCompleteFailed:
                    ControlInvoker.Invoke(this, () =>
                    {
                        lblStatus.Text = MyResource.DownloadFailure;
                    });
                    ShowMessage(() => MyResource.DownloadFailure);
                    break;
            }
        }

        private void ShowMessage(Func<string> text)
        {
            ControlInvoker.Invoke(this, () =>
            {
                MessageBox.Show(text());
            });
        }

        /// <summary>
        /// Sends a file in packets of at most 1024 bytes and waits for each "OK" before the next:
        /// 02, cmd, packet number (UInt16 LE, from 1), packet count (UInt16 LE), data length
        /// (UInt16 LE), data, CRC-32 of the data (UInt32 LE), 45. It reports through
        /// DownloadNotice: CountPackets, StartDownload, Downloading (packets done) after each
        /// packet, then DownloadCompleteSuccessful or DownloadCompleteFailed (packets done).
        /// </summary>
        private class BinDownloader
        {
            private const int PacketDataSize = 1024;
            // The reply to a packet is 02, cmd, 00, length 2, "OK" or "NG", CRC-32, 45.
            private const int ReplyLength = 12;
            // Each read waits up to the port's read timeout (1 s by default); this many empty
            // reads in a row end the download.
            private const int ReplyWaitLoops = 10;

            private BasePrinter m_BasePrinter;
            private byte m_Cmd;

            public event DownloadNoticeEvent DownloadNotice;

            public BinDownloader(BasePrinter printer, byte cmd)
            {
                this.m_BasePrinter = printer;
                this.m_Cmd = cmd;
            }

            public void Download(byte[] fileData)
            {
                int count = (fileData.Length + PacketDataSize - 1) / PacketDataSize;
                OnNotice(DownloadNoticeEventType.CountPackets, count);
                // An empty file has nothing to send, and the packet count must fit in 16 bits.
                if (count == 0 || count > 0xFFFF)
                {
                    OnNotice(DownloadNoticeEventType.DownloadCompleteFailed, 0);
                    return;
                }
                OnNotice(DownloadNoticeEventType.StartDownload, 0);
                for (int num = 1; num <= count; num++)
                {
                    int offset = (num - 1) * PacketDataSize;
                    int len = Math.Min(PacketDataSize, fileData.Length - offset);
                    byte[] data = new byte[len];
                    Array.Copy(fileData, offset, data, 0, len);

                    byte[] packet = new byte[len + 13];
                    packet[0] = 2;
                    packet[1] = m_Cmd;
                    packet[2] = (byte)(num & 0xff);
                    packet[3] = (byte)((num >> 8) & 0xff);
                    packet[4] = (byte)(count & 0xff);
                    packet[5] = (byte)((count >> 8) & 0xff);
                    packet[6] = (byte)(len & 0xff);
                    packet[7] = (byte)((len >> 8) & 0xff);
                    Array.Copy(data, 0, packet, 8, len);
                    ByteArrayExtension.WriteUInt32(packet, crcHandler.calculateCRC(0, data), 8 + len);
                    packet[12 + len] = 0x45;

                    if (!this.m_BasePrinter.WriteData(packet, packet.Length) || !ReadOK())
                    {
                        OnNotice(DownloadNoticeEventType.DownloadCompleteFailed, num - 1);
                        return;
                    }
                    OnNotice(DownloadNoticeEventType.Downloading, num);
                }
                OnNotice(DownloadNoticeEventType.DownloadCompleteSuccessful, count);
            }

            /// <summary>True when the reply to the packet just sent is "OK" (bytes 5 and 6).</summary>
            private bool ReadOK()
            {
                byte[] reply = new byte[ReplyLength];
                int got = 0;
                int waitLoop = 0;
                while (got < ReplyLength)
                {
                    try
                    {
                        got += this.m_BasePrinter.ReadData(ref reply, got, ReplyLength - got);
                        waitLoop = 0;
                    }
                    catch (IOException)
                    {
                        if (++waitLoop >= ReplyWaitLoops) return false;
                    }
                }
                return reply[0] == 2 && reply[1] == m_Cmd && reply[5] == 0x4F && reply[6] == 0x4B;
            }

            private void OnNotice(DownloadNoticeEventType type, int value)
            {
                if (DownloadNotice != null)
                {
                    DownloadNotice(new DownloadNoticeEventArgs(type, value));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareTypeForBin));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnFileName = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFirmwareType = new System.Windows.Forms.ComboBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.pgbDownload = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.OpenBinDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.pgbDownload);
            this.groupBox1.Controls.Add(this.btnDownload);
            this.groupBox1.Controls.Add(this.cmbFirmwareType);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnFileName);
            this.groupBox1.Controls.Add(this.txtFileName);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFileName
            // 
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.Name = "txtFileName";
            // 
            // btnFileName
            // 
            resources.ApplyResources(this.btnFileName, "btnFileName");
            this.btnFileName.Name = "btnFileName";
            this.btnFileName.UseVisualStyleBackColor = true;
            this.btnFileName.Click += new System.EventHandler(this.btnFileName_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbFirmwareType
            // 
            resources.ApplyResources(this.cmbFirmwareType, "cmbFirmwareType");
            this.cmbFirmwareType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirmwareType.FormattingEnabled = true;
            this.cmbFirmwareType.Items.AddRange(new object[] {
            resources.GetString("cmbFirmwareType.Items"),
            resources.GetString("cmbFirmwareType.Items1")});
            this.cmbFirmwareType.Name = "cmbFirmwareType";
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // pgbDownload
            // 
            resources.ApplyResources(this.pgbDownload, "pgbDownload");
            this.pgbDownload.Name = "pgbDownload";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // OpenBinDialog
            // 
            resources.ApplyResources(this.OpenBinDialog, "OpenBinDialog");
            // 
            // FirmwareTypeForBin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox1);
            resources.ApplyResources(this, "$this");
            this.Name = "FirmwareTypeForBin";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
