using System;
using System.Text;


namespace TelvoTor
{
    /// <summary>
    /// Converts between strings and UTF-8 bytes (no byte order mark).
    /// </summary>
    internal static class UTF8Strings
    {
        /// <summary>
        /// The UTF-8 bytes of a string; a null string gives an empty array.
        /// </summary>
        internal static byte[] StringToBytes(string Text)
        {
            if (Text == null) return new byte[0];
            return Encoding.UTF8.GetBytes(Text);
        }

        /// <summary>
        /// Decodes the first Length bytes of Buffer. Length is limited to the buffer size, and a
        /// null buffer or a length below 1 gives "".
        /// </summary>
        internal static string BytesToString(byte[] Buffer, int Length)
        {
            if (Buffer == null) return "";
            if (Length > Buffer.Length) Length = Buffer.Length;
            if (Length < 1) return "";
            return Encoding.UTF8.GetString(Buffer, 0, Length);
        }
    }
}
