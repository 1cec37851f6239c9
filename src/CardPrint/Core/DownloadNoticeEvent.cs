/*
 * Declares the callback signature for download notices and the notice kinds, covering packet
 * counting, port open and close, start, progress, per-packet completion, success, success with
 * restart, failure, stop and error.
 */
namespace CardPrint.Core
{
    public delegate void DownloadNoticeEvent(DownloadNoticeEventArgs e);

    public enum DownloadNoticeEventType
    {
        /// <summary>
        /// 传出需要下载数据包的个数
        /// </summary>
        CountPackets = 0,

        OpenPort = 1,

        StartDownload = 2,

        /// <summary>
        /// 传出已经下载的数据包的个数
        /// </summary>
        Downloading = 3,

        /// <summary>
        /// 传出下载完成的个数,
        /// 如果当前包为第一个包,否则传出第一个包处理时间
        /// </summary>
        CompleteOnePacket = 4,

        DownloadCompleteSuccessful = 5,

        DownloadCompleteFailed = 6,

        StopDownload = 7,

        ClosePort = 8,
        DownloadCompleteSuccessfulAndRestart = 9,
        Error=10
    }
}
