/*
 * Reads and writes the fixed-size header of an RCX custom file. Read begins at the language code,
 * which follows the signature and constant that Write emits first. It selects the text encoding,
 * reads the cipher and checksum words, five fixed-width zero-terminated text fields, the home
 * scale and position, and the object and class counts, and then skips the reserved area and the
 * size field. Write lays out the same fields with zero padding and ends with the total byte size
 * of all basic and class records, computed through RCXHelper.
 */
using System.IO;
using System.Text;

using MpgCustom.CustomFile;

namespace MpgCustom.RCX
{
    class RCXHeader
    {
        internal void Read ( BinaryReader br, CustomFileObject obj )
        {
            obj.FileType = FileVersionEnum.RCX;

            // Language 1 uses code page 932 and 2 uses code page 936; any other value uses
            // Encoding.Default. The chosen encoding decodes the text fields that follow.
            obj.Lang = br.ReadInt16 ();
            switch ( obj.Lang )
            {
                case 1:
                    obj.Encode = System.Text.Encoding.GetEncoding ( 932 );
                    break;

                case 2:
                    obj.Encode = System.Text.Encoding.GetEncoding ( 936 );
                    break;

                default:
                    obj.Encode = System.Text.Encoding.Default;
                    break;
            }
            // Skips the six bytes that Write fills with zeros after the language code.
            br.ReadBytes ( 2 );
            br.ReadInt32 ();
            obj.Cipher = br.ReadUInt16 ();
            obj.CheckSum = br.ReadUInt16 ();

            // The text fields have fixed widths of 128, 128, 256, 256 and 256 bytes. Each is cut
            // at its first zero byte and trimmed.
            obj.Copyright = RCXHelper.ChangeZText2String ( br.ReadBytes ( 128 ), obj.Encode );
            obj.Author = RCXHelper.ChangeZText2String ( br.ReadBytes ( 128 ), obj.Encode );
            obj.Title = RCXHelper.ChangeZText2String ( br.ReadBytes ( 256 ), obj.Encode );
            obj.SubTitle = RCXHelper.ChangeZText2String ( br.ReadBytes ( 256 ), obj.Encode );
            obj.Comment = RCXHelper.ChangeZText2String ( br.ReadBytes ( 256 ), obj.Encode );

            // Unlike RCM4, the home scale is stored directly as one integer.
            obj.HomeScale = br.ReadInt32 ();
            obj.HomeGeo.X = br.ReadInt32 ();
            obj.HomeGeo.Y = br.ReadInt32 ();
            obj.ObjCount = br.ReadInt32 ();
            obj.ClassCount = br.ReadInt32 ();
            // The reserved block and the following record size field are read and discarded.
            br.ReadBytes ( 200 );
            br.ReadInt32 ();
        }

        internal void Write ( BinaryWriter bw, CustomFileObject obj )
        {
            byte[] bt;
            short iTemp = 0;
            bt = System.Text.Encoding.Default.GetBytes ( "MPRCX001-000" );
            bw.Write ( bt );
            bw.Write ( ( byte ) 0x0D );
            bw.Write ( ( byte ) 0x0A );
            bw.Write ( ( byte ) 0x1A );
            bw.Write ( ( byte ) 0x00 );
            bw.Write ( 1078018627 );
            // Lang goes through a short so that exactly two bytes are written, as ReadInt16
            // expects.
            iTemp = obj.Lang;
            bw.Write ( iTemp );
            bw.Write ( ( byte ) 0x00 );
            bw.Write ( ( byte ) 0x00 );
            bw.Write ( ( byte ) 0x00 );
            bw.Write ( ( byte ) 0x00 );
            bw.Write ( ( byte ) 0x00 );
            bw.Write ( ( byte ) 0x00 );
            bw.Write ( obj.Cipher );
            bw.Write ( obj.CheckSum );
            // Each text field is padded or cut to its width and keeps at least one trailing zero.
            bw.Write ( RCXHelper.ChangeString2ZText ( obj.Copyright, 128, obj.Encode ) );
            bw.Write ( RCXHelper.ChangeString2ZText ( obj.Author, 128, obj.Encode ) );
            bw.Write ( RCXHelper.ChangeString2ZText ( obj.Title, 256, obj.Encode ) );
            bw.Write ( RCXHelper.ChangeString2ZText ( obj.SubTitle, 256, obj.Encode ) );
            bw.Write ( RCXHelper.ChangeString2ZText ( obj.Comment, 256, obj.Encode ) );
            bw.Write ( obj.HomeScale );
            bw.Write ( obj.HomeGeo.X );
            bw.Write ( obj.HomeGeo.Y );
            bw.Write ( obj.BasicInfo.Count );
            bw.Write ( obj.CustomInfo.Count );
            /* 200 bytes of blank */
            int j;
            for ( j = 0; j < 200; j++ )
            {
                bw.Write ( ( byte ) 0x00 );
            }

            /* Size of the records */
            int k = 0;
            // Each record adds its computed size plus four bytes. Example: basic records of 100
            // and 120 bytes and one class record of 30 bytes give 104 + 124 + 34 = 262.
            foreach ( CustomFileBasicInfo cfbi in obj.BasicInfo )
            {
                k += RCXHelper.GetBasicInfoSize ( cfbi, obj.Encode );
                k += 4;
            }
            foreach ( CustomFileClassInfo cfci in obj.CustomInfo )
            {
                k += RCXHelper.GetClassInfoSize ( cfci, obj.Encode );
                k += 4;
            }
            bw.Write ( k );
        }
    }
}
