/*
 * Parses hex text into bytes after stripping 0x prefixes, spaces, commas and dashes.
 */
using System;
using System.Globalization;

namespace SysaLix.EVSLib.Common
{
    public static class Util
    {
        /// <summary>
        /// 十六进制文本转字节，如 "0D0A"、"0x0D 0x0A" 为 {0x0D, 0x0A}；非法文本抛 FormatException
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            // Example: "0x0D, 0x0A" is reduced to 0D0A, length 4, which gives two bytes. Null or
            // blank input becomes empty text and throws.
            var text = (hex ?? string.Empty).Replace("0x", string.Empty).Replace("0X", string.Empty)
                .Replace(" ", string.Empty).Replace(",", string.Empty).Replace("-", string.Empty);
            if (text.Length == 0 || text.Length % 2 != 0)
            {
                throw new FormatException($"Invalid hex string: {hex}");
            }
            var bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // Any non-hex character makes byte.Parse throw FormatException.
                bytes[i] = byte.Parse(text.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return bytes;
        }
    }
}
