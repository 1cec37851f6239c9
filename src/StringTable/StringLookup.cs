using System;

namespace StringTable
{
    /// <summary>
    /// The program's hidden string table is not part of this source, and it is not decoded here:
    /// each lookup throws NotSupportedException. AssemblyResolver catches that and returns null,
    /// as for any library it does not hold, and the runtime goes on with its own probing.
    /// </summary>
    internal static class StringLookup
    {
        internal static string GetString(int index)
        {
            throw new NotSupportedException("The hidden string table is not available.");
        }

        internal static byte[] EncodeName(byte[] data)
        {
            throw new NotSupportedException("The hidden string table is not available.");
        }
    }
}
