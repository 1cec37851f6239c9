/*
 * Sends raw bytes to a printer and reads its replies as hex, all from a WinForms user control.
 * Text that is typed or loaded from a file is either encoded with the encoding named by
 * CastUtility.GetLanguageString or parsed as hex tokens, then written through
 * BasePrinter.DirectIO. Reads go straight to m_IOPort in blocks of up to 1024 bytes. btnSend_Click
 * validates with CheckError, then either sends once, with an optional read-back and clear, or
 * starts the timer. The timer's ticks resend until the same button stops them, and m_IsSend holds
 * which of those two states the button is in. SetIOPORT gives both the printer and the read path
 * their port.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using CardPrint.Core;

using System.Text;

namespace CardPrint.MyControl
{
    public class TestUserControl : System.Windows.Forms.UserControl
    {
        private string messageInfo = "";
        /// <summary>
        /// Only PrintTestInfoIvl increments it, so it counts loop sends. Clear and the Load handler
        /// reset it, and lblCount shows it.
        /// </summary>
        private int SendCount = 0;
        private int intReadFileTimes = 0;//读文件次数，当次数大于某值时应释放txtSend的内存
        /// <summary>
        /// Set when a file load reaches its 22nd chunk, then checked after the loop so the size
        /// warning is shown once.
        /// </summary>
        private bool isOutMemory = false;

        /// <summary>
        /// Holds one entry per chunk of the last loaded file, in the same form shown in txtSend. It
        /// is replaced with a new list on every load.
        /// </summary>
        private ArrayList SendString = new ArrayList();

        /// <summary>
        /// Every send goes through this printer's DirectIO, and its port comes only from SetIOPORT.
        /// </summary>
        private BasePrinter m_BasePrinter;

        /// <summary>
        /// True from the start of a loop send until btnSend_Click stops it. While it is true, the
        /// next click of btnSend stops the timer instead of sending.
        /// </summary>
        private bool m_IsSend = false;
        /// <summary>
        /// ReadData and btnRead_Click use this directly. Assigning the property alone leaves
        /// m_BasePrinter.currentPort unchanged, while SetIOPORT sets both.
        /// </summary>
        public IOPort m_IOPort { get; set; }

        /// 
        /// 必需的设计器变量。
        /// 
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtSend;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TextBox txtRcv;
        private System.Windows.Forms.TextBox txtFileLoaded;
        private System.Windows.Forms.Button btnFileLoaded;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rabHex;
        private System.Windows.Forms.RadioButton rabText;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Builds a resource manager for the runtime type on each call. It supplies the localized
        /// Start and Stop captions for btnSend.
        /// </summary>
        private ComponentResourceManager GetResources()
        {
            return new System.ComponentModel.ComponentResourceManager(GetType());
        }
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.CheckBox chkLoopSend;
        private System.Windows.Forms.CheckBox chkClear;
        private System.Windows.Forms.CheckBox chkSendAndReceive;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTimeSet;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDataLength;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.OpenFileDialog ofdSelect;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Timer TimControl;
        private System.Windows.Forms.Label label6;
        
        public TestUserControl()
		{
			//
			// Windows Form 设计器支持所必需的
			//
			InitializeComponent();

            // Created with no port; SetIOPORT later hands it the current IOPort.
            m_BasePrinter = new BasePrinter();
		}


        


      //将byte[]转换成字串
        public string ToHexString(byte[] source, int offset, int length)
        {
            // The loop runs from offset up to length, so length works as an end index; with offset
            // 0 the two agree. Each byte becomes "0x", two upper-case hex digits and a space, so
            // bytes 1B 40 give "0x1B 0x40 ".
            StringBuilder sb = new StringBuilder();
            for (int i = offset; i < length; i++)
            {
                sb.AppendFormat("0x{0:X2} ", source[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Makes the read port and the printer's write port the same object.
        /// </summary>
        public void SetIOPORT(IOPort vIOPort)
        {
            this.m_IOPort = vIOPort;
            m_BasePrinter.currentPort = m_IOPort;
        }

        /// <summary>
        /// Used for each loop send. It works like PrintTestInfo, but it bumps SendCount, refreshes
        /// lblCount through ControlInvoker and drops bad hex tokens without any message. In text
        /// mode the count rises after the write; in hex mode it rises before it.
        /// </summary>
        public void PrintTestInfoIvl()
        {
            string sText = txtSend.Text;
            if (rabText.Checked)
            {
                // Each "\n" gains a following "\r", so a text box line break "\r\n" is sent as
                // "\r\n\r". For example, "AB\r\nCD" becomes "AB\r\n\rCD".
                sText = sText.Replace("\n", "\n\r");

                byte[] Bb = System.Text.Encoding.GetEncoding(CastUtility.GetLanguageString()).GetBytes(sText);
                m_BasePrinter.DirectIO(Bb, 0, Bb.Length); 
                SendCount++;
                ControlInvoker.Invoke(this, new MethodInvoker(ShowSendCountText));     
            }
            else
            {
                int i = 0;
                // Removing every "0x" lets "0x1B 0x40", "1B,40" and "1B\r\n40" all parse to the
                // bytes 1B 40.
                sText = sText.Replace("0x", "");
                string[] TStr = sText.Split(new char[] { ' ', ',', '\r', '\n' });
                // Sized by token count, which is never less than the number of valid bytes. Empty
                // tokens from back-to-back separators such as "\r\n" are skipped, and i ends as
                // the count of bytes actually parsed.
                byte[] dataToSend = new byte[TStr.Length];

                foreach (string b in TStr)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(b))
                        {
                            // Throws for a token that is not hex or is above FF, such as "1G" or
                            // "100". The empty catch skips that token and keeps the rest.
                            byte n = System.Convert.ToByte(b, 16);
                            dataToSend[i++] = n;
                        }
                    }
                    catch
                    {
                    }
                }

                SendCount++;
                ControlInvoker.Invoke(this, new MethodInvoker(ShowSendCountHex));          
                // Only the first i bytes are written, so slots left empty by skipped tokens are
                // not sent.
                m_BasePrinter.DirectIO(dataToSend, 0, i); 
            }
        }

        /// <summary>
        /// Used for a single send from SendDataFunction. Unlike PrintTestInfoIvl, it does not count
        /// sends.
        /// </summary>
        public void PrintTestInfo()
        {
            string sText = txtSend.Text;
            if (rabText.Checked)
            {
                sText = sText.Replace("\n", "\n\r");

                byte[] Bb = System.Text.Encoding.GetEncoding(CastUtility.GetLanguageString()).GetBytes(sText);
                m_BasePrinter.DirectIO(Bb, 0, Bb.Length); 
            }
            else
            {
                int i = 0;
                sText = sText.Replace("0x", "");
                string[] TStr = sText.Split(new char[] { ' ', ',', '\r', '\n' });
                byte[] dataToSend = new byte[TStr.Length];

                foreach (string b in TStr)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(b))
                        {
                            byte n = System.Convert.ToByte(b, 16);
                            dataToSend[i++] = n;
                        }
                    }
                    catch (System.Exception err)
                    {
                        // Shows one message box per bad token; parsing then goes on and the valid
                        // bytes are still sent.
                        MessageBox.Show(err.Message);
                    }
                }               
                m_BasePrinter.DirectIO(dataToSend, 0, i); 
            }
        }

        /// <summary>
        /// Sends once right away and only then arms the timer, so the first frame does not wait a
        /// full interval. If the interval text is not a number, the message box is shown and the
        /// timer is left off.
        /// </summary>
        private void timeSend()
        {
            // Only a default; the parsed value replaces it before the timer is armed.
            int nInterval = 100;
            try
            {
                //先直接发一次，然后再设置timControl以免延时不准。
                PrintTestInfoIvl();

                // "500" gives a 500 ms tick. A value below 1 makes the Interval setter throw,
                // which lands in the catch and leaves the timer off. An exception from the first
                // send also skips arming it, and the Stop caption set by SendDataFunction stays.
                nInterval = Convert.ToInt32(txtTimeSet.Text.Trim());
                TimControl.Interval = nInterval;
                TimControl.Enabled = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }           

            TimControl.Start();
        }

        /// <summary>
        /// Brings the control back to its load-time state: count zeroed and hidden, both text boxes
        /// emptied, hex mode selected and the interval box read-only. The loaded file name and
        /// SendString are kept.
        /// </summary>
        private void Clear()
        {
            SendCount = 0;
            messageInfo = "";
            txtSend.Text = "";
            txtRcv.Text = "";
            lblCount.Text = "0";
            lblCount.Visible = false;
            rabHex.Checked = true;
            txtTimeSet.ReadOnly = true;
        }

        /// <summary>
        /// In loop mode it switches the UI to running first (Stop caption, Clear disabled, interval
        /// editable) and only then calls timeSend. Otherwise it sends once. It then either confirms
        /// with a message chosen by mode or, with send-and-receive checked, reads the reply
        /// instead.
        /// </summary>
        private void SendDataFunction()
        {
            try
            {
                if (chkLoopSend.Checked)
                {    
                    m_IsSend = true;         
                    ComponentResourceManager resources = GetResources();
                    string strBtn = resources.GetString("btnSend_Stop.Text");
                    btnSend.Text = strBtn;
                    btnClear.Enabled = false;
                    txtTimeSet.ReadOnly = false;

                    timeSend();
                }
                else
                {                
                    try
                    {
                        //发送数据
                        PrintTestInfo();

                        //发送并接收消息成功提示
                        if (!chkSendAndReceive.Checked)
                        {
                            string sMessageBoxText = "";
                            if (rabText.Checked)
                                sMessageBoxText = LanguageHandle.GetLanguageText(GetType(), "sMessageBoxTextSendSuccessText");
                            else
                                sMessageBoxText = LanguageHandle.GetLanguageText(GetType(), "sMessageBoxTextSendSuccessHex");
                            MessageBox.Show(sMessageBoxText);
                        }

                        //发送并接收时读取数据。
                        if (chkSendAndReceive.Checked)
                        {
                            // Runs right after the send on the same thread, so the reply is read
                            // as soon as DirectIO returns.
                            ReadData();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }              
        }

        /// <summary>
        /// Opens the port only if it was closed, and in finally closes it only in that case, so a
        /// port the caller keeps open is left open.
        /// </summary>
        private void ReadData()
        {
            bool isOpened = m_IOPort.IsOpen;
            try
            {
                if (!isOpened)
                    m_IOPort.OpenPort();

                int singleSendLength = 0;		//本次读取的字节数
                int readBytes = 0;				//实际读取的字节数
                int sendLength = 0;				//需要读的字节数	
                int totalRead = 0;	            //刚读取的总的字节数
	
                // A count that is not a number throws here and is reported by the catch. Zero or a
                // negative count skips the loop and reports 0 bytes.
                sendLength = Convert.ToInt32(txtDataLength.Text);

				while(sendLength>0)
				{
					// Reads in blocks of at most 1024 bytes. For 2500 the requests are 1024, 1024
					// and 452, while sendLength goes 2500, 1476, 452, then below zero.
					singleSendLength = (sendLength>1024) ?1024 : sendLength;

					byte[] rcvData = new byte[singleSendLength];
					
					readBytes = m_IOPort.ReadData(rcvData,0,singleSendLength);

					// A read of zero bytes ends the loop at once, so the total reported is what
					// arrived before it.
					if(readBytes > 0)
					{
						totalRead += readBytes;

						System.Text.StringBuilder sb = new System.Text.StringBuilder();

						for(int i=0;i<readBytes;i++)
						{
							sb.Append(rcvData[i].ToString("X2") + " ");
						}
						
						// Bytes are appended as bare two-digit hex with a trailing space, such as
						// "1B 40 ", without the "0x" prefix that ToHexString uses.
						txtRcv.Text += sb.ToString();
					}
					else break;
					
					// The remaining count drops by a full 1024 whatever readBytes was, so a short
					// read is not made up later. Asking for 2048 and getting 10 and then 1024
					// reports 1034.
					sendLength -= 1024;
				}		


                string sMessageBoxText = LanguageHandle.GetLanguageText(GetType(), "sMessageBoxTextReadSuccess");
                MessageBox.Show(string.Format("{0} {1} Bytes",sMessageBoxText,totalRead));
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);               
            }
            finally
            {
                if (!isOpened)
                    if (m_IOPort.IsOpen)
                        m_IOPort.ClosePort();
            }
        }

        /// <summary>
        /// Checks only that the needed boxes are not blank, not that they hold numbers. Each
        /// failure focuses the box and throws an Exception carrying a localized message, which the
        /// caller catches and shows. txtTimeSet is checked only in loop mode, and txtDataLength
        /// only in send-and-receive mode.
        /// </summary>
        private void CheckError()
        {
            if (string.IsNullOrWhiteSpace(txtSend.Text))
            {
                string sMessageBoxText1 = LanguageHandle.GetLanguageText(GetType(), "sMessageBoxTextNoSendInfo");
                txtSend.Focus();
                throw new Exception(sMessageBoxText1);                
            }

            if (chkLoopSend.Checked)
            {
                if (string.IsNullOrWhiteSpace(txtTimeSet.Text))
                {
                    string sMessageBoxText1 = LanguageHandle.GetLanguageText(GetType(), "sMessageBoxTextIvlTimeSetError");
                    txtTimeSet.Focus();
                    throw new Exception(sMessageBoxText1);
                }
            }

            if (chkSendAndReceive.Checked)
            {
                if (string.IsNullOrWhiteSpace(txtDataLength.Text))
                {
                    string sMessageBoxText1 = LanguageHandle.GetLanguageText(GetType(), "sMessageBoxTextReadBitsError");
                    txtDataLength.Focus();
                    throw new Exception(sMessageBoxText1);
                }
            }
        }

        /// <summary>
        /// Called after SendDataFunction, so with chkClear checked the sent text and any received
        /// hex are wiped once the result message box is closed. During a loop send it does nothing.
        /// </summary>
        private void SendBeforClear()
        {
            if (chkClear.Checked)
            {
                //非循环发送时才允许清空。
                if (chkLoopSend.Checked == false)
                {
                    Clear();
                }
            }
        }

        #region 事件
        /// <summary>
        /// Acts as a toggle on m_IsSend. While a loop runs, a click stops the timer, restores the
        /// Start caption and re-enables Clear. Otherwise it validates, sends and may clear, in that
        /// order, and any thrown message is shown here.
        /// </summary>
        private void btnSend_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (m_IsSend)
                {
                    TimControl.Enabled = false;
                    TimControl.Stop();
    
                    ComponentResourceManager resources = GetResources();
                    string strBtn = resources.GetString("btnSend_Start.Text");
                    btnSend.Text = strBtn;
                    btnClear.Enabled = true;

                    m_IsSend = false;
                }
                else
                {
                    // A failed check throws before anything is sent or the UI changes.
                    CheckError();
                    SendDataFunction();
                    SendBeforClear();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }           
        }

        /// <summary>
        /// Same read loop as ReadData. Any exception is shown in a message box, and the port is
        /// still restored in finally.
        /// </summary>
        private void btnRead_Click(object sender, System.EventArgs e)
        {
            bool isOpened = m_IOPort.IsOpen;
            try
            {
                if (!isOpened)
                    m_IOPort.OpenPort();

                int singleSendLength = 0;		//本次读取的字节数
                int readBytes = 0;				//实际读取的字节数
                int sendLength = 0;				//需要读的字节数	
                int totalRead = 0;	            //刚读取的总的字节数
	
                // This path does not go through CheckError, so an empty length box throws here and
                // the catch shows the message.
                sendLength = Convert.ToInt32(txtDataLength.Text);

				while(sendLength>0)
				{
					singleSendLength = (sendLength>1024) ?1024 : sendLength;

					byte[] rcvData = new byte[singleSendLength];
					
					readBytes = m_IOPort.ReadData(rcvData,0,singleSendLength);

					if(readBytes > 0)
					{
						totalRead += readBytes;

						System.Text.StringBuilder sb = new System.Text.StringBuilder();

						for(int i=0;i<readBytes;i++)
						{
							sb.Append(rcvData[i].ToString("X2") + " ");
						}
						
						txtRcv.Text += sb.ToString();
					}
					else break;
					
					sendLength -= 1024;
				}		


                string sMessageBoxText = LanguageHandle.GetLanguageText(GetType(), "sMessageBoxTextReadSuccess");
                MessageBox.Show(string.Format("{0} {1} Bytes",sMessageBoxText,totalRead));
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (!isOpened)
                    if (m_IOPort.IsOpen)
                        m_IOPort.ClosePort();
            }
        }

        /// <summary>
        /// Tick handler for TimControl. The timer is off during the send and switched back on only
        /// after it, so the next tick comes a full interval after this send ends. If CheckError or
        /// the send throws, the message is shown and the timer stays off.
        /// </summary>
        public void timeClick(object sender, System.EventArgs e)
        {
            try
            {
                TimControl.Enabled = false;

                CheckError();
                PrintTestInfoIvl();

                TimControl.Enabled = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        //openFile
        private void btnFileLoaded_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Shows .txt files first, with an all-files choice, and allows only one file to be
                // picked.
                ofdSelect.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                ofdSelect.RestoreDirectory = true;
                ofdSelect.CheckPathExists = true;
                ofdSelect.ValidateNames = true;
                ofdSelect.FilterIndex = 1;
                ofdSelect.Multiselect = false;
                string sText = "";
                if (ofdSelect.ShowDialog() == DialogResult.OK)
                {
                    txtFileLoaded.Text = ofdSelect.FileName;
                    string FileName = txtFileLoaded.Text.Trim();

                    // The whole file is read into txtSend rather than sent to the printer; a later
                    // send uses the text box content.
                    using (BinaryReader br = new BinaryReader(File.Open(FileName, FileMode.Open)))
                    {
                        // The file is read in 409600-byte chunks. A chunk shorter than the buffer,
                        // or an empty one, ends the loop. Each chunk is shown either as decoded
                        // text or as "0x41 " style hex, one space after each byte, and is also kept in
                        // SendString. One decoder keeps a character split between two chunks whole.
                        byte[] SendTemp = new byte[409600];
                        System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(CastUtility.GetLanguageString());
                        System.Text.Decoder decoder = encoding.GetDecoder();
                        // Sized for a full 409600-byte buffer, so one GetChars call can always
                        // hold a chunk's characters.
                        char[] chars = new char[encoding.GetMaxCharCount(SendTemp.Length)];
                        txtSend.Text = "";
                        txtSend.Enabled = true;
                        intReadFileTimes = 0;
                        isOutMemory = false;
                        br.BaseStream.Position = 0;                       
                        SendString = new ArrayList();
                        while (true)
                        {
                            int length = br.BaseStream.Read(SendTemp, 0, SendTemp.Length);
                            // The flush flag is true only for a short final chunk, so bytes of a
                            // character left over at the end are emitted then rather than held.
                            int charCount = decoder.GetChars(SendTemp, 0, length, chars, 0, length < SendTemp.Length);
                            sText = new string(chars, 0, charCount);
                            // In hex mode the chunk's raw bytes are formatted instead, so "AB"
                            // becomes "0x41 0x42 ".
                            string outStr = rabText.Checked ? sText : ToHexString(SendTemp, 0, length);
                            // AppendText adds to the box without replacing what earlier chunks put
                            // there.
                            txtSend.AppendText(outStr);
                            intReadFileTimes++;
                            // After 22 chunks (22 × 409600 = 9,011,200 bytes) of one file, txtSend is
                            // disabled and a warning is shown once loading finishes.
                            if (intReadFileTimes == 22)
                            {
                                // Reading does not stop here; later chunks are still appended to
                                // txtSend and SendString.
                                txtSend.Enabled = false;
                                isOutMemory = true;
                            }
                            SendString.Add(outStr);
                            // A file of exactly 409600 bytes takes a second read that returns 0,
                            // which adds an empty string to SendString before the loop ends.
                            if (length == 0 || length < SendTemp.Length)
                            {
                                break;
                            }
                        }

                        if (isOutMemory)
                        {
                            string sMessageBoxText1 = LanguageHandle.GetLanguageText(GetType(), "sMessageBoxText1");

                            string sMessageBoxText2 = LanguageHandle.GetLanguageText(GetType(), "sMessageBoxText2");

                            MessageBox.Show(sMessageBoxText1 + Environment.NewLine + sMessageBoxText2);
                        }
                    }

                }
            }
            catch (IOException IOex)
            {
                //加载失败！
                string sMessageBoxText1 = LanguageHandle.GetLanguageText(GetType(), "sMessageBoxText3");
                // The localized prefix is joined directly to the exception text, with no
                // separator.
                MessageBox.Show(sMessageBoxText1 + IOex.Message);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Keeps send-and-receive and loop send from both being on. Checking send-and-receive
        /// unchecks and disables loop send. Checking loop send unchecks send-and-receive, makes the
        /// interval box editable and shows the count. Setting Checked here raises the
        /// CheckedChanged handlers, which call back into this method; the re-entry ends once no
        /// Checked value changes.
        /// </summary>
        private void refreshControls()
        {
            if (this.chkSendAndReceive.Checked)
            {
                chkLoopSend.Checked = false;
                chkLoopSend.Enabled = false;
            }

            if (!this.chkSendAndReceive.Checked)
            {
                chkLoopSend.Enabled = true;
            }

            if (chkLoopSend.Checked)
            {
                chkSendAndReceive.Checked = false;
                txtTimeSet.ReadOnly = false;
                lblCount.Visible = true;
            }

            if (!chkLoopSend.Checked)
            {
                txtTimeSet.ReadOnly = true;
                lblCount.Visible = false;
            }
        }
        
        /// <summary>
        /// Checking loop send unchecks and disables send-and-receive. Unchecking it enables
        /// send-and-receive again but leaves it unchecked.
        /// </summary>
        private void chkLoopSend_CheckedChanged(object sender, EventArgs e)
        {
            chkSendAndReceive.Checked = false;
            chkSendAndReceive.Enabled = !chkLoopSend.Checked;
            refreshControls();
        }

        private void txtTimeSet_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) get through; any other key is marked handled and
            // dropped.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Empty, smaller or too large values are forced to 100, so the timer interval is never below
        /// 100 ms.
        /// </summary>
        private void txtTimeSet_Leave(object sender, EventArgs e)
        {
            if (txtTimeSet.Text.Trim() == "")
                txtTimeSet.Text = "100";

            int nInterval;
            if (!int.TryParse(txtTimeSet.Text.Trim(), out nInterval) || nInterval < 100)
                txtTimeSet.Text = "100";
        }

        private void chkSendAndReceive_CheckedChanged(object sender, EventArgs e)
        {
            refreshControls();
        }

        /// <summary>
        /// Applies the same reset as Clear once, when the control loads, so hex mode and a hidden
        /// zero count are the starting state.
        /// </summary>
        private void TestUserControl_Load(object sender, EventArgs e)
        {
            SendCount = 0;
            messageInfo = "";
            txtSend.Text = "";
            txtRcv.Text = "";
            lblCount.Text = "0";
            lblCount.Visible = false;
            rabHex.Checked = true;
            txtTimeSet.ReadOnly = true;
        }

        /// <summary>
        /// Clears only the three text boxes; the send count, SendString and the mode are left as
        /// they are.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
         {
            txtSend.Text = "";
            txtRcv.Text = "";
            txtFileLoaded.Text = "";
        }

        // 显示发送计数值
        private void ShowSendCountText()
        {
        	// This and ShowSendCountHex write the same text. PrintTestInfoIvl picks one by mode
        	// and runs it through ControlInvoker.
        	this.lblCount.Text = SendCount.ToString();
        }
        
        // 显示发送计数值
        private void ShowSendCountHex()
        {
        	this.lblCount.Text = SendCount.ToString();
        }
        #endregion

        /// <summary>
        /// components owns TimControl, so disposing it here also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Layout, captions and sizes come from the resource file through ApplyResources, and the
        /// code here wires the event handlers. rabHex starts checked. TimControl's 10000 ms
        /// interval is overwritten by timeSend before the timer is started.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestUserControl));
            this.txtSend = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.txtRcv = new System.Windows.Forms.TextBox();
            this.txtFileLoaded = new System.Windows.Forms.TextBox();
            this.btnFileLoaded = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rabHex = new System.Windows.Forms.RadioButton();
            this.rabText = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.chkLoopSend = new System.Windows.Forms.CheckBox();
            this.chkClear = new System.Windows.Forms.CheckBox();
            this.chkSendAndReceive = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTimeSet = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDataLength = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ofdSelect = new System.Windows.Forms.OpenFileDialog();
            this.lblCount = new System.Windows.Forms.Label();
            this.TimControl = new System.Windows.Forms.Timer(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSend
            // 
            resources.ApplyResources(this.txtSend, "txtSend");
            this.txtSend.Name = "txtSend";
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Name = "btnSend";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtRcv
            // 
            resources.ApplyResources(this.txtRcv, "txtRcv");
            this.txtRcv.Name = "txtRcv";
            // 
            // txtFileLoaded
            // 
            resources.ApplyResources(this.txtFileLoaded, "txtFileLoaded");
            this.txtFileLoaded.Name = "txtFileLoaded";
            this.txtFileLoaded.ReadOnly = true;
            // 
            // btnFileLoaded
            // 
            resources.ApplyResources(this.btnFileLoaded, "btnFileLoaded");
            this.btnFileLoaded.Name = "btnFileLoaded";
            this.btnFileLoaded.UseVisualStyleBackColor = true;
            this.btnFileLoaded.Click += new System.EventHandler(this.btnFileLoaded_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rabHex);
            this.groupBox1.Controls.Add(this.rabText);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rabHex
            // 
            resources.ApplyResources(this.rabHex, "rabHex");
            this.rabHex.Checked = true;
            this.rabHex.Name = "rabHex";
            this.rabHex.TabStop = true;
            this.rabHex.UseVisualStyleBackColor = true;
            // 
            // rabText
            // 
            resources.ApplyResources(this.rabText, "rabText");
            this.rabText.Name = "rabText";
            this.rabText.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // chkLoopSend
            // 
            resources.ApplyResources(this.chkLoopSend, "chkLoopSend");
            this.chkLoopSend.Name = "chkLoopSend";
            this.chkLoopSend.UseVisualStyleBackColor = true;
            this.chkLoopSend.CheckedChanged += new System.EventHandler(this.chkLoopSend_CheckedChanged);
            // 
            // chkClear
            // 
            resources.ApplyResources(this.chkClear, "chkClear");
            this.chkClear.Name = "chkClear";
            this.chkClear.UseVisualStyleBackColor = true;
            // 
            // chkSendAndReceive
            // 
            resources.ApplyResources(this.chkSendAndReceive, "chkSendAndReceive");
            this.chkSendAndReceive.Name = "chkSendAndReceive";
            this.chkSendAndReceive.UseVisualStyleBackColor = true;
            this.chkSendAndReceive.CheckedChanged += new System.EventHandler(this.chkSendAndReceive_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtTimeSet
            // 
            resources.ApplyResources(this.txtTimeSet, "txtTimeSet");
            this.txtTimeSet.Name = "txtTimeSet";
            this.txtTimeSet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTimeSet_KeyPress);
            this.txtTimeSet.Leave += new System.EventHandler(this.txtTimeSet_Leave);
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
            // txtDataLength
            // 
            resources.ApplyResources(this.txtDataLength, "txtDataLength");
            this.txtDataLength.Name = "txtDataLength";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ofdSelect
            // 
            this.ofdSelect.FileName = "openFileDialog1";
            // 
            // lblCount
            // 
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.Name = "lblCount";
            // 
            // TimControl
            // 
            this.TimControl.Interval = 10000;
            this.TimControl.Tick += new System.EventHandler(this.timeClick);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // TestUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDataLength);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTimeSet);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkSendAndReceive);
            this.Controls.Add(this.chkClear);
            this.Controls.Add(this.chkLoopSend);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnFileLoaded);
            this.Controls.Add(this.txtFileLoaded);
            this.Controls.Add(this.txtRcv);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtSend);
            resources.ApplyResources(this, "$this");
            this.Name = "TestUserControl";
            this.Load += new System.EventHandler(this.TestUserControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
	}
}
