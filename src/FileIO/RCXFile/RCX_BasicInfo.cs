/*
 * Holds one related-information record of a custom object: a numeric type/subtype pair, a label of
 * up to 30 bytes and a data buffer. RecInfoType translates between the enum and the pair, so
 * setting either the enum or Type and SubType changes what the other reports. LabelString and
 * BufferString convert the raw byte arrays to and from code page 932 text and drop NUL characters
 * when reading. The buffer length feeds the record size that RCXHelper.GetBasicInfoSize computes,
 * which is 36 bytes plus the buffer for each record.
 */
using System;
using System.Text;

namespace MpgCustom.CustomFile
{
    /// <summary>
    /// RCX用カスタム関連情報クラス
    /// </summary>
    public class CustomFileRecInfo
    {
        /// <summary>
        /// Holds the last value that was assigned or matched; the getter returns it unchanged when
        /// the current type and subtype form no known pair.
        /// </summary>
        private RecInfoTypeEnum recInfoType;
        public RecInfoTypeEnum RecInfoType
        {
            // Derives the enum from the pair on every read, so a direct write to Type or SubType
            // overrides an earlier enum assignment. Example: type 22 with subType 1 yields Pref,
            // while 22 with 5 matches nothing and returns whatever was stored before, or the
            // enum's default value if nothing was.
            get
            {
                if ( type == 1 && subType == 0 )
                {
                    recInfoType = RecInfoTypeEnum.String;
                }
                else if ( type == 2 && subType == 0 )
                {
                    recInfoType = RecInfoTypeEnum.URL;
                }
                else if ( type == 3 && subType == 0 )
                {
                    recInfoType = RecInfoTypeEnum.Email;
                }
                else if ( type == 11 && subType == 0 )
                {
                    recInfoType = RecInfoTypeEnum.TEL;
                }
                else if ( type == 12 && subType == 0 )
                {
                    recInfoType = RecInfoTypeEnum.FAX;
                }
                else if ( type == 21 && subType == 0 )
                {
                    recInfoType = RecInfoTypeEnum.ZipCode;
                }
                else if ( type == 22 && subType == 0 )
                {
                    recInfoType = RecInfoTypeEnum.Address;
                }
                else if ( type == 22 && subType == 1 )
                {
                    recInfoType = RecInfoTypeEnum.Pref;
                }
                else if ( type == 22 && subType == 2 )
                {
                    recInfoType = RecInfoTypeEnum.City;
                }
                else if ( type == 22 && subType == 3 )
                {
                    recInfoType = RecInfoTypeEnum.BlockNumber;
                }
                else if ( type == 22 && subType == 4 )
                {
                    recInfoType = RecInfoTypeEnum.Apartment;
                }
                else if ( type == 23 && subType == 0 )
                {
                    recInfoType = RecInfoTypeEnum.JISCode;
                }
                else if ( type == 101 && subType == 0 )
                {
                    recInfoType = RecInfoTypeEnum.Geo;
                }
                else if ( type == 201 && subType == 0 )
                {
                    recInfoType = RecInfoTypeEnum.Jpg;
                }
                else if ( type == 201 && subType == 1 )
                {
                    recInfoType = RecInfoTypeEnum.Png;
                }
                else if ( type == 201 && subType == 2 )
                {
                    recInfoType = RecInfoTypeEnum.Gif;
                }
                else if ( type == 201 && subType == 3 )
                {
                    recInfoType = RecInfoTypeEnum.Bmp;
                }
                else if ( type == 201 && subType == 99 )
                {
                    recInfoType = RecInfoTypeEnum.MultiMedia;
                }
                return recInfoType;
            }
            set
            {
                // Every listed enum value writes both bytes. A value outside the switch updates
                // only the stored enum and leaves the pair as it was, so the getter can later map
                // that old pair back to a different value.
                recInfoType = value;

                switch ( recInfoType )
                {
                    case RecInfoTypeEnum.String:
                        type = 1;
                        subType = 0;
                        break;

                    case RecInfoTypeEnum.URL:
                        type = 2;
                        subType = 0;
                        break;

                    case RecInfoTypeEnum.Email:
                        type = 3;
                        subType = 0;
                        break;

                    case RecInfoTypeEnum.TEL:
                        type = 11;
                        subType = 0;
                        break;

                    case RecInfoTypeEnum.FAX:
                        type = 12;
                        subType = 0;
                        break;

                    case RecInfoTypeEnum.ZipCode:
                        type = 21;
                        subType = 0;
                        break;

                    // Address and its parts share type 22 and differ only in subType 0 through 4.
                    // The image kinds share 201, and MultiMedia uses subType 99.
                    case RecInfoTypeEnum.Address:
                        type = 22;
                        subType = 0;
                        break;

                    case RecInfoTypeEnum.Pref:
                        type = 22;
                        subType = 1;
                        break;

                    case RecInfoTypeEnum.City:
                        type = 22;
                        subType = 2;
                        break;

                    case RecInfoTypeEnum.BlockNumber:
                        type = 22;
                        subType = 3;
                        break;

                    case RecInfoTypeEnum.Apartment:
                        type = 22;
                        subType = 4;
                        break;

                    case RecInfoTypeEnum.JISCode:
                        type = 23;
                        subType = 0;
                        break;

                    case RecInfoTypeEnum.Geo:
                        type = 101;
                        subType = 0;
                        break;

                    case RecInfoTypeEnum.Jpg:
                        type = 201;
                        subType = 0;
                        break;

                    case RecInfoTypeEnum.Png:
                        type = 201;
                        subType = 1;
                        break;

                    case RecInfoTypeEnum.Gif:
                        type = 201;
                        subType = 2;
                        break;

                    case RecInfoTypeEnum.Bmp:
                        type = 201;
                        subType = 3;
                        break;

                    case RecInfoTypeEnum.MultiMedia:
                        type = 201;
                        subType = 99;
                        break;
                }
            }
        }
        private byte type;
        internal byte Type
        {
            get { return type; }
            set { type = value; }
        }
        private byte subType;
        internal byte SubType
        {
            get { return subType; }
            set { subType = value; }
        }

        private byte[] label;
        internal byte[] Label
        {
            get
            {
                // Returns a new 30-byte copy that holds the label up to its first zero byte. Later
                // positions stay zero in the copy and are also set to zero in the stored array.
                // Example: a stored {0x41, 0, 0x42} yields a copy starting with 0x41 followed by
                // zeros, and the stored array becomes {0x41, 0, 0}. The stored label must be set
                // and at most 30 bytes long, which the LabelString setter ensures.
                byte[] bt = new byte[30];
                // Becomes true at the first zero and stays true, so every byte after the
                // terminator is cleared.
                bool b = false;
                for ( int i = 0; i < label.Length; i++ )
                {
                    if ( b || label[i] == 0 )
                    {
                        b = true;
                        label[i] = 0;
                    }
                    else
                        bt[i] = label[i];
                }
                return bt;
            }
            set { label = value; }
        }
        public string LabelString
        {
            // Decodes the padded 30-byte copy as code page 932 and strips the NULs, so the string
            // ends at the label's first zero byte.
            get { return System.Text.Encoding.GetEncoding ( 932 ).GetString ( this.Label ).Replace ( "\0", "" ); }
            set
            {
                // Encodes the text as code page 932 and cuts the result to 30 bytes. A shorter
                // label keeps its own length and is padded only when read through Label.
                label = System.Text.Encoding.GetEncoding ( 932 ).GetBytes ( value );
                if ( label.Length > 30 )
                    Array.Resize ( ref label, 30 );
            }
        }

        private byte[] buffer;
        /// <summary>
        /// Each record's buffer length is added to its record size in RCXHelper.GetBasicInfoSize.
        /// </summary>
        public byte[] Buffer
        {
            get { return buffer; }
            set { buffer = value; }
        }
        public string BufferString
        {
            get { return System.Text.Encoding.GetEncoding ( 932 ).GetString ( this.buffer ).Replace ( "\0", "" ); }
            // Appends a NUL before encoding, so the stored buffer is zero-terminated and one byte
            // longer than the encoded text; the getter removes every NUL again. Example: "ABC" is
            // stored as four bytes.
            set { buffer = System.Text.Encoding.GetEncoding ( 932 ).GetBytes ( value + "\0" ); }
        }
    }
}
