namespace CardPrint.Core
{
    /// <summary>
    /// Field names follow the serial port read and write timeout settings, with an extra field for
    /// the open timeout; the code here sets no units or defaults.
    /// </summary>
    public struct Timeout
    {
        /// <summary>
        /// 两个上读取操作之间的时间
        /// </summary>
        public int read_interval_Timeout;

        /// <summary>
        /// 读写操作接时的时间系数。
        /// 在下一次操作时计算这个读写操作时用。单位为毫秒
        /// </summary>
        public int read_total_timeout_multiplier;

        public int read_total_timeout_constant;

        /// <summary>
        /// 写操作超时
        /// /// </summary>
        public int write_total_timeout_multiplier;

        /// <summary>
        /// 写操作超时的时间系数。
        /// </summary>
        public int write_total_timeout_constant;

        /// <summary>
        /// 一次连编尝试的时间
        /// </summary>
        public int open_timeout_constant;
    }
}
