/*
 * Lets the user pick a 640 × 1024 picture and send it to the printer as three inverted colour
 * planes over the port given to SetIOPORT. btnUpload_Click starts UploadPic on uploadThread and
 * thpgb on a second thread, and thpgb checks uploadThread.IsAlive to know when to stop. UploadPic
 * builds one message from a header, three plane blocks and end markers, writes it through
 * m_BasePrinter, then polls for a reply and shows success or failure. Control changes made from
 * those worker threads go through ControlInvoker, and the finally block in UploadPic restores the
 * buttons and hides the status controls after every outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using CardPrint.Core;


namespace CardPrint.MyControl
{
    public partial class StorageUserControl : UserControl
    {
        private byte[] reqGet = new byte[] { 0x12, 0x47 };
        public IOPort m_IOPort { get; set; }


        /// <summary>
        /// UploadPic writes and reads only through this instance, so it needs a port before any
        /// upload, which SetIOPORT gives it.
        /// </summary>
        private BasePrinter m_BasePrinter = new BasePrinter();
        /// <summary>
        /// Members take implicit values counting up from 0, so the numbered remarks beside some of
        /// them match their positions, for example PRT_FIRMWARE_DATA is 1 and PRT_TESTIMG_DATA is
        /// 49.
        /// </summary>
        private enum PRT_CMD
        {
            PRT_PRINT_DATA,
            PRT_FIRMWARE_DATA,   /* 1 */
            PRT_USB_UPDATE_FIRMWARE,
            PRT_GET_VERSION,
            PRT_SENT_VERSION,
            PRT_GET_MODEL,
            PRT_SENT_MODEL,
            PRT_GET_BT_MAC,
            PRT_SENT_BT_MAC,
            PRT_GET_SN,
            PRT_SENT_SN,
            PRT_GET_STATUS,
            PRT_SENT_STATUS,
            PRT_GET_VOLTAGE,
            PRT_SENT_VOLTAGE,
            PRT_GET_BAT_STATUS,
            PRT_SENT_BAT_STATUS,
            PRT_GET_TEMP, /* 17 */
            PRT_SENT_TEMP,

            PRT_SENT_BT_NAME,
            PRT_FEED_LINE,       /* 20 */ 

            /* version */
            PRT_GET_BOARD_VERSION, //21
            PRT_SENT_BOARD_VERSION,
            PRT_AUTO_REPORT_STATUS,

            PRT_GET_BT_NAME,
            PRT_GET_BT_VERSION, //25
            PRT_SENT_BT_VERSION,


            PRT_GET_IMAGE_FORMAT,
            PRT_SENT_IMAGE_FORMAT, //28
            

            PRT_GET_IMAGE_SIZE_MAX, //29
            PRT_SENT_IMAGE_SIZE_MAX,

        
            PRT_SET_DEVICE_INFO,    //31  
            PRT_SET_DEVICE_INFO_REPLY,
            PRT_GET_DEVICE_INFO,
            PRT_SENT_DEVICE_INFO,

            /* print and charger count*/
            PRT_GET_PRINT_CNT_NUM,
            PRT_SENT_PRINT_CNT_NUM,
            PRT_GET_CHARGE_CNT_NUM,
            PRT_SENT_CHARGE_CNT_NUM,

            PRT_COUNT_BLOCK_ERASE, //39
            PRT_COUNT_BLOCK_ERASE_REPLY,

            /* crc32 check for firmware */
            PRT_GET_FIRMWARE_CRC,
            PRT_SENT_FIRMWARE_CRC,

            PRT_SET_BT_NAME,
            PRT_SET_BT_NAME_REPLY,

            /* get/sent tph resistance */
            PRT_GET_TPH_RES,
            PRT_SENT_TPH_RES,

            /* sent CIS data */
            PRT_GET_CIS_DATA,
            PRT_SENT_CIS_DATA,

            PRT_TESTIMG_DATA,  /* 49 */
            PRT_FPGAFW_DATA,  

            PRT_MAX_CMD
        };
        private enum IS_DEPTH
        {
            IS_DEPTH_8U,
            IS_DEPTH_8S,
            IS_DEPTH_16S,
            IS_DEPTH_32S,
            IS_DEPTH_32F,
            IS_DEPTH_64F
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct TransOutBuf
        {
            /* data buffer rgb */
            public byte[] rgb_buf;
            /* data buffer cmy */
            public byte[] cmy_c_buf;
            public byte[] cmy_m_buf;
            public byte[] cmy_y_buf;

            /// <summary>
            /// Each of the four buffers is allocated at its own given length and starts
            /// zero-filled.
            /// </summary>
            public TransOutBuf(Int32 rgb_len, Int32 cmy_c_len, Int32 cmy_m_len, Int32 cmy_y_len)
            {
                this.rgb_buf = new byte[rgb_len];
                this.cmy_c_buf = new byte[cmy_c_len];
                this.cmy_m_buf = new byte[cmy_m_len];
                this.cmy_y_buf = new byte[cmy_y_len];
            }
        };
        public StorageUserControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The port is kept in m_IOPort and also handed to m_BasePrinter, which is the object
        /// UploadPic's writes and reads go through.
        /// </summary>
        public void SetIOPORT(IOPort vIOPort)
        {
            this.m_IOPort = vIOPort;
            m_BasePrinter.currentPort = this.m_IOPort;
        }
       
        /// <summary>
        /// Reapplies the localized resources to the file dialog only, for the current UI culture.
        /// Any failure is shown in a message box instead of being thrown.
        /// </summary>
        public void LoadLang()
        {
            try
            {
                ComponentResourceManager resources = new ComponentResourceManager(this.GetType());
                resources.ApplyResources(this.OpenPictureDialog, "OpenPictureDialog");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// The callback is created once and shared by every DoEvents call, so each call does not
        /// have to allocate its own delegate.
        /// </summary>
        static StorageUserControl()
        {
            exitFrameCallback = new DispatcherOperationCallback(ExitFrame);
        }
        private static DispatcherOperationCallback exitFrameCallback;
        private Thread uploadThread;

        /// <summary>
        /// Setting Continue to false ends the Dispatcher.PushFrame loop that DoEvents started for
        /// this frame.
        /// </summary>
        private static Object ExitFrame(Object state)
        {
            var frame = state as DispatcherFrame;
            frame.Continue = false;
            return null;
        }
        /// <summary>
        /// Queues ExitFrame at Background priority and then runs a nested dispatcher loop. Work
        /// already queued at higher priority on this thread's dispatcher runs first, and the loop
        /// ends once ExitFrame runs. If the frame ended before the queued call ran, the call is
        /// aborted so it cannot fire later.
        /// </summary>
        public static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherOperation op = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, exitFrameCallback, frame);
            Dispatcher.PushFrame(frame);

            if (op.Status != DispatcherOperationStatus.Completed)
                op.Abort();
        }
        private void thpgb()
        {
            // The bar moves from 0 to 90 over about 900 × 30 ms, which is roughly 27 seconds, and
            // never reaches 100 on its own. Only a successful reply sets it to 100. It stops when
            // the upload thread ends or the control is disposed, and never moves back.
            for (int i = 0; i <= 900 && uploadThread.IsAlive && !IsDisposed; i = i + 1)
            {
                // i / 10 uses integer division, so i = 457 gives 45. Math.Max keeps the bar from
                // moving back and keeps a 100 set by UploadPic from being overwritten.
                ControlInvoker.Invoke(this, () =>
                {
                    pgbUpload.Value = Math.Max(pgbUpload.Value, i / 10);
                });
                Thread.Sleep(30);
            }
        }
        /// <summary>
        /// Changes pixel size so the picture keeps its physical size at the new dpi. For example, a
        /// 600-pixel-wide image at 300 dpi resampled to 200 dpi gives 600 × 200 / 300 = 400 pixels,
        /// and the cast to int drops any fraction.
        /// </summary>
        private Bitmap AdjImageDPI(System.Drawing.Image imgToResize, float dpi)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;



            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = (dpi / imgToResize.HorizontalResolution);
            nPercentH = (dpi / imgToResize.VerticalResolution);

            int destWidth = (int)(sourceWidth * nPercentW);
            int destHeight = (int)(sourceHeight * nPercentH);


            Bitmap b = new System.Drawing.Bitmap(destWidth, destHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            b.SetResolution(dpi, dpi);

            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();

            return b;
        }
        /// <summary>
        /// Returns null when there is no image, when the start point lies outside it, or when the
        /// bitmap cannot be built. A region that runs past the right or bottom edge is clipped:
        /// with w = 100, StartX = 80 and iWidth = 50, the width becomes 20.
        /// </summary>
        public Bitmap CutImage(System.Drawing.Image b, int StartX, int StartY, int iWidth, int iHeight)
        {
            if (b == null)
            {
                return null;
            }
            int w = b.Width;
            int h = b.Height;
            if (StartX >= w || StartY >= h)
            {
                return null;
            }

            if (StartX + iWidth > w)
            {
                iWidth = w - StartX;
            }
            if (StartY + iHeight > h)
            {
                iHeight = h - StartY;
            }
   
            try
            {
                // A zero or negative size, which a negative start point or width can produce,
                // throws here and is turned into the null return below.
                Bitmap bmpOut = new Bitmap(iWidth, iHeight, PixelFormat.Format24bppRgb);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmpOut);
                g.DrawImage(b, new Rectangle(0, 0, iWidth, iHeight), new Rectangle(StartX, StartY, iWidth, iHeight), GraphicsUnit.Pixel);
                g.Dispose();
           
                return bmpOut;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Fills the target size without distortion. The image is scaled by the larger of the two
        /// ratios so that it covers the target, and the overflow is cut away evenly from both
        /// sides.
        /// </summary>
        private Bitmap resizeImage(System.Drawing.Image imgToResize, Size size)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);
            // Example: a 1280 × 1024 source and a 640 × 1024 target give ratios 0.5 and 1.0, so
            // 1.0 is used and the scaled image stays 1280 × 1024.
            if (nPercentH > nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);



            Bitmap b = new System.Drawing.Bitmap(destWidth, destHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();

            int tempx;
            // Continuing the example: tempx = (1280 − 640) / 2 = 320, so the crop keeps columns
            // 320 to 959 and drops 320 columns on each side.
            if (destWidth > size.Width)
            {
                tempx = (destWidth - size.Width) / 2;
                destWidth = size.Width;
            }
            else
            {
                tempx = 0;
            }
            int tempy;
            if (destHeight > size.Height)
            {
                tempy = (destHeight - size.Height) / 2;
                destHeight = size.Height;
            }
            else
            {
                tempy = 0;
            }

            return CutImage(b, tempx, tempy, destWidth, destHeight);
        }
        /// <summary>
        /// 文件上传
        /// </summary>
        private void UploadPic()
        {
            try
            {
                this.m_BasePrinter.ClearBuffer();
                // A missing or unreadable file throws here and is reported by the catch below,
                // together with the exception text.
                Bitmap Image = new Bitmap(this.txtFileName.Text);
                uint dw = (uint)Image.Size.Width;
                uint dh = (uint)Image.Size.Height;
                // Only exactly 640 × 1024 pixels is accepted, because the buffers and loops below
                // are sized for it. The controls have not been disabled yet, so the finally block
                // only has to restore them.
                if (dw != 640 || dh != 1024)
                {
                    Image.Dispose();
                    throw new Exception(LanguageHandle.GetLanguageText(this.GetType(), "photo640X1024"));
                }
                // This method is not on the UI thread, so control properties are changed through
                // ControlInvoker.
                ControlInvoker.Invoke(this, () =>
                {

                    btnFileName.Enabled = false;
                    lblStatus.Visible = true;
                    pgbUpload.Visible = true;
               
                });


                // 655360 is 640 × 1024, one byte per pixel for each plane.
                byte[] cmy_c_buf = new byte[655360];
                byte[] cmy_m_buf = new byte[655360];
                byte[] cmy_y_buf = new byte[655360];

                int index = 0;
                // The pixels are read row by row, so index = y × 640 + x. Each plane stores 255
                // minus one channel: the c buffer takes blue, m takes green and y takes red. White
                // (255, 255, 255) gives 0 in all three.
                for (int y = 0; y < 1024; y++)
                {
                    for (int x = 0; x < 640; x++)
                    {
                        Color pixelColor = Image.GetPixel(x, y);
                        cmy_c_buf[index] = (byte)(255 - pixelColor.B);
                        cmy_m_buf[index] = (byte)(255 - pixelColor.G);
                        cmy_y_buf[index] = (byte)(255 - pixelColor.R);
                        index++;
                    }
                }
                // The pixels are all read, so the file and the bitmap's memory are let go here.
                Image.Dispose();
                byte[] type = new byte[] { (byte)'C', (byte)'M', (byte)'Y' };

                byte[] end = new byte[] { (byte)'E' };

                List<byte> APPEND_DATA_BUF = new List<byte>();
                byte[] appned;
                uint TRANS_DATA_TIMEOUT_LEN;

                //sent header
                appned = new byte[9];
                TRANS_DATA_TIMEOUT_LEN = (uint)(0);
                // The header is 9 bytes: 0x02, then the command byte, which is PRT_FIRMWARE_DATA
                // (1) plus 48, giving 49, then "CMY" and the width and height, each low byte
                // first. A width of 640 is sent as 0x80, 0x02 and a height of 1024 as 0x00, 0x04.
                appned[0] = (byte)2;
                appned[1] = (byte)(PRT_CMD.PRT_FIRMWARE_DATA + 48);
                Array.Copy(type, 0, appned, 2, 3);//copy type data

                appned[5] = (byte)(dw & 0xff);//Number of horizontal points (low)
                appned[6] = (byte)((dw >> 8) & 0xff);//Number of horizontal points (high)

                appned[7] = (byte)(dh & 0xff);//Vertical dots (lower)
                appned[8] = (byte)((dh >> 8) & 0xff);//Vertical dots (high)                                     
                APPEND_DATA_BUF.AddRange(appned);



                // Each plane block starts with a 10-byte header: a label byte, a 0, the timeout
                // value as 4 bytes low first (always 0 here), then the plane length as 4 bytes low
                // first. A length of 655360 is sent as 00 00 0A 00. The block is then the plane
                // itself followed by a single 'E'.
                appned = new byte[10];
                // The c buffer goes out first, labelled 'Y'. The m buffer follows under 'M', and
                // the y buffer last under 'C'.
                appned[0] = type[2];
                appned[1] = 0;
                appned[2] = (byte)(TRANS_DATA_TIMEOUT_LEN & 0xff);
                appned[3] = (byte)((TRANS_DATA_TIMEOUT_LEN >> 8) & 0xff);
                appned[4] = (byte)((TRANS_DATA_TIMEOUT_LEN >> 16) & 0xff);
                appned[5] = (byte)((TRANS_DATA_TIMEOUT_LEN >> 24) & 0xff);
                appned[6] = (byte)((cmy_c_buf.Length) & 0xff);
                appned[7] = (byte)((cmy_c_buf.Length >> 8) & 0xff);
                appned[8] = (byte)((cmy_c_buf.Length >> 16) & 0xff);
                appned[9] = (byte)((cmy_c_buf.Length >> 24) & 0xff);
                APPEND_DATA_BUF.AddRange(appned);
                APPEND_DATA_BUF.AddRange(cmy_c_buf);
                APPEND_DATA_BUF.AddRange(end);//write end

                appned = new byte[10];
                appned[0] = type[1];
                appned[1] = 0;
                appned[2] = (byte)(TRANS_DATA_TIMEOUT_LEN & 0xff);
                appned[3] = (byte)((TRANS_DATA_TIMEOUT_LEN >> 8) & 0xff);
                appned[4] = (byte)((TRANS_DATA_TIMEOUT_LEN >> 16) & 0xff);
                appned[5] = (byte)((TRANS_DATA_TIMEOUT_LEN >> 24) & 0xff);
                appned[6] = (byte)((cmy_m_buf.Length) & 0xff);
                appned[7] = (byte)((cmy_m_buf.Length >> 8) & 0xff);
                appned[8] = (byte)((cmy_m_buf.Length >> 16) & 0xff);
                appned[9] = (byte)((cmy_m_buf.Length >> 24) & 0xff);
                APPEND_DATA_BUF.AddRange(appned);
                APPEND_DATA_BUF.AddRange(cmy_m_buf);
                APPEND_DATA_BUF.AddRange(end);//write end





                appned = new byte[10];
                appned[0] = type[0];
                appned[1] = 0;
                appned[2] = (byte)(TRANS_DATA_TIMEOUT_LEN & 0xff);
                appned[3] = (byte)((TRANS_DATA_TIMEOUT_LEN >> 8) & 0xff);
                appned[4] = (byte)((TRANS_DATA_TIMEOUT_LEN >> 16) & 0xff);
                appned[5] = (byte)((TRANS_DATA_TIMEOUT_LEN >> 24) & 0xff);
                appned[6] = (byte)((cmy_y_buf.Length) & 0xff);
                appned[7] = (byte)((cmy_y_buf.Length >> 8) & 0xff);
                appned[8] = (byte)((cmy_y_buf.Length >> 16) & 0xff);
                appned[9] = (byte)((cmy_y_buf.Length >> 24) & 0xff);
                APPEND_DATA_BUF.AddRange(appned);
                APPEND_DATA_BUF.AddRange(cmy_y_buf);
                APPEND_DATA_BUF.AddRange(end);//write end
                // At this point the whole message is 9 + 3 × (10 + 655360 + 1) = 1966122 bytes.
                DoEvents();
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                // The message goes out in one write. Only a true result leads on to waiting for a
                // reply, and false counts as a failed upload.
                bool IsBusy = this.m_BasePrinter.WriteData(APPEND_DATA_BUF.ToArray(), APPEND_DATA_BUF.ToArray().Length);

                stopWatch.Stop();
                // Waits 1.5 s before the first read. Then the loop below checks once a second, up
                // to 60 times, and stops as soon as any bytes arrive.
                Thread.Sleep(1500);

                if (IsBusy)
                {
                    byte[] recvHead = null;
                    int readLen = 0;

                    int PrintWaitLoop = 0;
                    do
                    {
                        Thread.Sleep(1000);
                        recvHead = GetPrintBytes(out readLen);
                        PrintWaitLoop++;
                    } while ((readLen == 0) && (PrintWaitLoop < 60));



                    if (readLen > 0)
                    {

                        // Success needs the ASCII letters "OK" at offsets 5 and 6 of the reply
                        // buffer. Any other bytes count as failure.
                        if (((recvHead[5] == 0x4F) && (recvHead[6] == 0x4B)))
                        {
                            ControlInvoker.Invoke(this, () =>
                            {
                                pgbUpload.Value = 100;
                            });
                            string msg = LanguageHandle.GetLanguageText(this.GetType(), "UpdateSuccess");
                            MessageBox.Show(msg);
                        }
                        else
                        {
                            string msg = LanguageHandle.GetLanguageText(this.GetType(), "UpdateFail");
                            MessageBox.Show(msg);
                        }
                    }
                    else
                    {
                        string msg = LanguageHandle.GetLanguageText(this.GetType(), "UpdateFail");
                        MessageBox.Show(msg);
                    }
                }
                else
                {
                    string msg = LanguageHandle.GetLanguageText(this.GetType(), "UpdateFail");
                    MessageBox.Show(msg);
                }
            }

            catch (Exception err)
            {
                string msg = LanguageHandle.GetLanguageText(this.GetType(), "UpdateFail") + "\r\n" + err.Message;
                MessageBox.Show(msg);
            }
            finally
            {
                // This runs after success, failure and exceptions alike, so both buttons become
                // usable again. It also ends the disabled state set by btnUpload_Click.
                ControlInvoker.Invoke(this, () =>
                {
                    btnFileName.Enabled = true;
                    btnUpload.Enabled = true;
                    lblStatus.Visible = false;
                    pgbUpload.Visible = false;
                });
            }
        }
        /// <summary>
        /// Reads into a fresh 12-byte buffer and passes out ReadExist's return value as len.
        /// UploadPic treats a len of 0 as no reply yet.
        /// </summary>
        private byte[] GetPrintBytes(out int len)
        {
            byte[] recvHead = new byte[12];
            len = this.m_BasePrinter.ReadExist(ref recvHead, 0, 2);
            return recvHead;
        }
        /// <summary>
        /// The text box is read-only, so this dialog is the only way a path gets into it.
        /// Cancelling the dialog leaves the earlier path in place.
        /// </summary>
        private void ChoosePicture_Click(object sender, EventArgs e)
        {
            try
            {
                OpenPictureDialog.Filter = "图片类型|*.png;*.jpg;*.bmp";
                OpenPictureDialog.RestoreDirectory = true;
                OpenPictureDialog.CheckPathExists = true;
                OpenPictureDialog.ValidateNames = true;
                OpenPictureDialog.FilterIndex = 1;
                OpenPictureDialog.Multiselect = false;
                if (OpenPictureDialog.ShowDialog() == DialogResult.OK)
                {
                    txtFileName.Text = OpenPictureDialog.FileName;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        private void btnUpload_Click(object sender, EventArgs e)
        {
            // The button stays disabled until UploadPic's finally block re-enables it, which stops
            // a second click from starting a parallel upload. The empty-path case below re-enables
            // it itself because no upload starts.
            this.btnUpload.Enabled = false;
            try
            {

                if (String.IsNullOrWhiteSpace(this.txtFileName.Text))
                {
                    string chkMsg = LanguageHandle.GetLanguageText(this.GetType(), "PleaseChoosePic");
                    MessageBox.Show(chkMsg);
                    this.btnUpload.Enabled = true;
                    return;
                }
                // The upload and the progress bar each run on their own thread, so the UI stays
                // responsive. The bar starts again from 0 and its thread stops when the upload
                // thread ends.
                pgbUpload.Value = 0;
                uploadThread = new Thread(new ThreadStart(UploadPic));
                uploadThread.Start();
                // thpgb reads uploadThread, so uploadThread has to be assigned and started before
                // this thread starts.
                Thread progress = new Thread(new ThreadStart(thpgb));
                progress.Start();

            }

            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Only the status label is hidden here. UploadPic shows it while an upload runs and hides
        /// it again when the upload ends.
        /// </summary>
        private void StorageUserControl_Load(object sender, EventArgs e)
        {
            lblStatus.Visible = false;
 
        }

    }
}
