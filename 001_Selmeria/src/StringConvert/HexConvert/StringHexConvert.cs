using System;
using System.Globalization;
using System.Text;

namespace Selmeria.StringConvert.HexConvert
{
    public static class StringHexConvert
    {
        /// <summary>
        ///     Array of bytes to a string of hex values.
        /// </summary>
        /// <param name="data">the data</param>
        /// <returns>
        ///     The hex <see cref="string" />.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">data</exception>
        public static string ByteArrayToHexString(byte[] data)
        {
            if (data != null)
            {
                return ByteArrayToHexString(data, data.Length);
            }
            else
            {
                throw new ArgumentNullException(nameof(data));
            }
          
        }

        /// <summary>
        ///     Array of bytes to a string of hex values.
        /// </summary>
        /// <param name="data">the data</param>
        /// <param name="size">the number of bytes to convert</param>
        /// <returns>
        ///     The hex <see cref="string" />.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">data</exception>
        public static string ByteArrayToHexString(byte[] data, int size)
        {
            if (data != null)
            {
                var sBuilder = new StringBuilder();
                // size must not exceed data.Length or indexing throws; a size of zero or less
                // returns an empty string.
                for (var index = 0; index < size; index++)
                {
                    var b = data[index];
                    // Convert.ToString gives lowercase digits with no leading zero, so 0x0A
                    // becomes "a" and padding makes it "0a".
                    sBuilder.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
                    sBuilder.Append(' ');
                }

                // Case is raised once at the end, and every byte keeps its trailing space: {0x0A,
                // 0xFF} gives "0A FF ".
                return sBuilder.ToString().ToUpper(CultureInfo.CurrentCulture);
            }

            else
            {
                throw new ArgumentNullException(nameof(data));
            }
        }

        /// <summary>
        /// Hex string to an array of bytes.
        /// </summary>
        /// <param name="hex">The hex.</param>
        /// <returns>
        /// Returns bytes after convert
        /// </returns>
        /// <exception cref="ArgumentNullException">The hex</exception>
        public static byte[] HexStringToByteArray(string hex)
        {
            if (hex != null)
            {
                // Spaces are removed so the spaced output of ByteArrayToHexString reads back to
                // the same bytes.
                hex = hex.Replace(" ", "");
                
                // Integer division means an odd-length string ignores its last digit: "ABC" gives
                // {0xAB}.
                var bytes = new byte[hex.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                    bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                return bytes;
            }
            else
            {
                throw new ArgumentNullException(nameof(hex));
            }
          
        }
    }
}
