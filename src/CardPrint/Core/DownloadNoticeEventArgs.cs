using System;

namespace CardPrint.Core
{
    /// <summary>One download notice: its type and a number (packets counted or done).</summary>
    public class DownloadNoticeEventArgs : EventArgs
    {
        public DownloadNoticeEventType NoticeType { get; private set; }

        public int Value { get; private set; }

        public DownloadNoticeEventArgs(DownloadNoticeEventType noticeType, int value)
        {
            NoticeType = noticeType;
            Value = value;
        }
    }
}
