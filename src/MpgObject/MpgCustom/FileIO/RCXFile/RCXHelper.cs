/*
 * Converts between strings and fixed-width zero-terminated byte fields, and computes the byte
 * sizes of basic and class records for the RCX header's size total. A string's size is its encoded
 * length plus a length prefix of one, three or seven bytes, depending on the length. Record sizes
 * add fixed block sizes to these string sizes.
 */
using System;
using System.Text;

using MpgCustom.CustomFile;

namespace MpgCustom.RCX
{
    /// <summary>
    /// 読み書きに使用するヘルパー群
    /// </summary>
    class RCXHelper
    {
        /// <summary>
        /// Decodes only the bytes before the first zero, or the whole array if it has no zero, and
        /// trims surrounding whitespace.
        /// </summary>
        internal static string ChangeZText2String ( byte[] bt, Encoding enc )
        {
            int i = 0;  //string size
            for ( int j = 0; j < bt.Length; j++ )
            {
                if ( bt[j] == 0 )
                {
                    break;
                }

                i++;
            }

            return enc.GetString ( bt, 0, i ).Trim ();
        }
        /// <summary>
        /// Converts a string type data into ZText type data.
        /// The ZText style is that a string end with zero.
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="length">Length of ZText, including zero-termination.</param>
        /// <returns>Array of Byte type ZText-type data.</returns>
        internal static byte[] ChangeString2ZText ( string str, int length, Encoding enc )
        {
            byte[] zz = new byte[ length ];
            byte[] zbt;

            // An empty string copies a single zero byte, which leaves the field all zeros.
            if ( str != "" )
            {
                zbt = enc.GetBytes ( str );
            }
            else
            {
                zbt = new byte[ 1 ];
            }

            // At most length - 1 bytes are copied, so the last byte always stays zero. A 300-byte
            // string in a 256-byte field keeps only its first 255 bytes.
            Array.Copy ( zbt, zz, Math.Min ( zbt.Length, length - 1 ) );
            return zz;
        }
        internal static int GetBasicInfoSize ( CustomFileBasicInfo obj, Encoding enc )
        {
            int rst = 0;

            // 基本部
            rst = 0;
            // The size is 32 fixed bytes, plus both strings with their prefixes, plus 36 and the
            // buffer length for each related record, plus 40, the shape part and 8. Example: a
            // 10-byte title, a 5-byte reading, one record with a 12-byte buffer and a 3-point line
            // give 32 + 11 + 6 + 48 + 40 + 32 + 8 = 177.
            rst += 32;
            // 名称
            rst += GetStringByteSize ( obj.Title, enc );
            // 読み
            rst += GetStringByteSize ( obj.Yomi, enc );
            // 関連情報
            foreach ( CustomFileRecInfo recInfoObj in obj.RecInfo )
            {
                rst += 36;
                rst += recInfoObj.Buffer.Length;
            }

            rst += 40;
            // Lines add 8 plus 8 per point; rectangles, ellipses and text add 16; other types add
            // nothing.
            switch ( obj.Type )
            {
                case CustomObjectTypeEnum.Line:
                    rst += 8;
                    rst += obj.LinePoints.Length * 8;
                    break;

                case CustomObjectTypeEnum.Rectangle:
                case CustomObjectTypeEnum.Ellipse:
                    rst += 16;
                    break;

                case CustomObjectTypeEnum.Text:
                    rst += 16;
                    break;

                default:
                    break;
            }
            rst += 4;
            rst += 4;

            return rst;
        }
        private static int GetStringByteSize ( string data, Encoding enc )
        {
            int rst = enc.GetBytes ( data ).Length;

            // The prefix is one byte for strings below 255 bytes, three bytes below 65534, and
            // seven otherwise. For example, 300 bytes give 303.
            if ( rst < 255 )
            {
                rst += 1;
            }
            else if ( rst < ( 256 * 256 - 2 ) )
            {
                rst += 1 + 2;
            }
            else
            {
                rst += 1 + 6;
            }

            return rst;
        }
        internal static int GetClassInfoSize ( CustomFileClassInfo obj, Encoding enc )
        {
            int rst = 0;

            // The size is 20 fixed bytes plus the label with its prefix, so an empty label gives
            // 21.
            rst += 20;
            rst += GetStringByteSize ( obj.Label, enc );

            return rst;
        }
    }
}
