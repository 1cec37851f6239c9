using System;
using System.IO;

namespace CardPrint.Core
{
    /// <summary>
    /// Sends requests to the printer over currentPort and reads its replies. The port is opened on
    /// the first write and stays open, so a reply can follow its request.
    /// </summary>
    public class BasePrinter
    {
        public IOPort currentPort { get; set; }

        /// <summary>Drops the bytes waiting from earlier replies.</summary>
        public void ClearBuffer()
        {
            if (currentPort != null) currentPort.ClearBuffer();
        }

        /// <summary>True when written; false when the port can't be opened or the write fails.</summary>
        public bool WriteData(byte[] data, int length)
        {
            try
            {
                if (!currentPort.IsOpen) currentPort.OpenPort();
                currentPort.WriteData(data, 0, length);
                return true;
            }
            catch (Exception)
            {
                if (currentPort != null) currentPort.ClosePort();
                return false;
            }
        }

        /// <summary>Reads what has arrived, waiting up to the read timeout; throws when nothing came.</summary>
        public int ReadData(ref byte[] data, int offset, int length)
        {
            int n = currentPort.IsOpen ? currentPort.ReadData(data, offset, length) : 0;
            if (n == 0) throw new IOException("No reply from the printer.");
            return n;
        }

        /// <summary>Returns at once with what is already waiting, from offset up to the buffer's end.</summary>
        public int ReadExist(ref byte[] data, int offset, int length)
        {
            return currentPort.ReadExisting(data, offset, data.Length - offset);
        }

        /// <summary>Writes raw bytes as they are; throws when the port can't be opened.</summary>
        public void DirectIO(byte[] data, int offset, int length)
        {
            if (!currentPort.IsOpen) currentPort.OpenPort();
            currentPort.WriteData(data, offset, length);
        }
    }
}
