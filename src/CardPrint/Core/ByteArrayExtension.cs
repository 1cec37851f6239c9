/*
 * Writes a 32-bit value as four little-endian bytes, least significant first: 0x12345678 becomes
 * 78 56 34 12.
 */
namespace CardPrint.Core
{
    public static class ByteArrayExtension
    {
        /// <summary>Writes value little-endian at offset..offset+3.</summary>
        public static void WriteUInt32(byte[] data, uint value, int offset)
        {
            for (int i = 0; i < 4; i++) data[offset + i] = (byte)(value >> (8 * i));
        }
    }
}
