namespace CardPrint.Core
{
    /// <summary>CRC-32 with the reflected polynomial 0xEDB88320, as the printer's frames carry it.</summary>
    public static class crcHandler
    {
        private static readonly uint[] table = MakeTable();

        private static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                t[i] = c;
            }
            return t;
        }

        /// <summary>Continues the CRC from seed (0 to start) over data.</summary>
        public static uint calculateCRC(uint seed, byte[] data)
        {
            uint crc = ~seed;
            foreach (byte b in data) crc = table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return ~crc;
        }
    }
}
