/*
 * Reads and writes the header of an RCM4 custom file on a CustomFileObject. Read starts at the
 * two-byte language code, which follows the signature and constant that Write puts first. It fills
 * in the encoding, folder number, extension bytes, option value, five length-prefixed strings,
 * home position and object count. The home scale is stored as a size code plus a length and is
 * combined back into one scale value; Write performs the reverse split. Write takes the object
 * count from BasicInfo rather than from ObjCount.
 */
using System.IO;
using System.Text;

using MpgCustom.CustomFile;

namespace MpgCustom.RCM4
{
    class RCM4Header
    {
        internal void Read ( BinaryReader br, CustomFileObject obj )
        {
            obj.FileType = FileVersionEnum.RCM4;

            // The language code selects the text encoding: 1 is code page 932, 4 is UTF-8, 5 is
            // UTF-16 little-endian, and any other value falls back to Encoding.Default.
            obj.Lang = br.ReadInt16 ();
            switch ( obj.Lang )
            {
                case 1:
                    obj.Encode = System.Text.Encoding.GetEncoding ( 932 );
                    break;

                case 4:
                    obj.Encode = Encoding.UTF8;
                    break;

                case 5:
                    obj.Encode = Encoding.Unicode;
                    break;

                default:
                    obj.Encode = System.Text.Encoding.Default;
                    break;
            }

            // ディレクトリナンバ
            obj.PlanFolderNo = br.ReadByte ();

            // 拡張情報
            br.ReadByte ();
            // The extension block is length-prefixed. A zero or negative length reads nothing and
            // leaves RcmExt as it was.
            int iRcmExt = br.ReadInt32 ();
            if ( iRcmExt > 0 )
            {
                obj.RcmExt = br.ReadBytes ( iRcmExt );
            }

            // オプション情報
            obj.Option = (int)br.ReadInt32 ();

            // その他、情報
            obj.Copyright = br.ReadString ();
            // These strings use BinaryReader's own length-prefixed format and the reader's
            // encoding, not obj.Encode. This matches BinaryWriter.Write(string) in Write.
            obj.Author = br.ReadString ();
            obj.Title = br.ReadString ();
            obj.SubTitle = br.ReadString ();
            obj.Comment = br.ReadString ();

            // 情報１
            uint iHomeScaleSize = br.ReadUInt32 ();
            // The scale size code and length come before the home position and object count in the
            // file, but they are combined only after those fields are read.
            int iHomeScaleLength = br.ReadInt32 ();
            obj.HomeGeo.X = br.ReadInt32 ();
            obj.HomeGeo.Y = br.ReadInt32 ();
            obj.ObjCount = br.ReadInt32 ();

            int iHomeScaleRoute = 0;
            // The size code maps to a base scale: 0 is 200000, 1 is 50000, 2 is 10000 and 3 is
            // 25000. Any other code leaves 0, which gives a home scale of 0. The base is divided
            // by length / 100; for example, code 1 with length 250 gives 50000 / 2.5 = 20000.
            switch ( iHomeScaleSize )
            {
                case 0:
                    iHomeScaleRoute = 200 * 1000;
                    break;
                case 1:
                    iHomeScaleRoute = 50 * 1000;
                    break;
                case 2:
                    iHomeScaleRoute = 10 * 1000;
                    break;
                case 3:
                    iHomeScaleRoute = 25 * 1000;
                    break;
            }
            // 基準縮尺
            obj.HomeScale = (int)(iHomeScaleRoute / (iHomeScaleLength / (float)100));
        }

        internal void Write ( BinaryWriter bw, CustomFileObject obj )
        {
            // The signature text, CR LF, 0x1A and NUL, and then a fixed integer come before the
            // fields that Read handles.
            byte[] bt = System.Text.Encoding.Default.GetBytes ( "MPRCMO04-000" );
            bw.Write ( bt );
            bw.Write ( ( byte ) 0x0D );
            bw.Write ( ( byte ) 0x0A );
            bw.Write ( ( byte ) 0x1A );
            bw.Write ( ( byte ) 0x00 );
            bw.Write ( 1078018627 );
            bw.Write ( obj.Lang );
            bw.Write ( obj.PlanFolderNo );
            bw.Write ( obj.Ext );
            // A null extension is written as length 0, which Read then skips.
            if ( obj.RcmExt == null )
            {
                bw.Write ( (int)0 );
            }
            else
            {
                bw.Write ( obj.RcmExt.Length );
                bw.Write ( obj.RcmExt );
            }
            bw.Write ( obj.Option );
            bw.Write ( obj.Copyright );
            bw.Write ( obj.Author );
            bw.Write ( obj.Title );
            bw.Write ( obj.SubTitle );
            bw.Write ( obj.Comment );
            int iHomeScaleSize = 0;
            int iHomeScaleLength = 0;
            // Picks the smallest base scale (10000, 50000 or 200000) that is not below HomeScale
            // and stores the ratio times 100. Example: 20000 gives code 1 and length 50000 / 20000
            // * 100 = 250, which Read turns back into 20000. Code 3 can be read but is never
            // written here.
            if ( obj.HomeScale <= 10 * 1000 )
            {
                iHomeScaleSize = 2;
                iHomeScaleLength = (int) ( ( (float)10 * 1000 / obj.HomeScale ) * 100);
            }
            else if ( obj.HomeScale <= 50 * 1000 )
            {
                iHomeScaleSize = 1;
                iHomeScaleLength = (int) ( ( (float)50 * 1000 / obj.HomeScale ) * 100);
            }
            else
            {
                iHomeScaleSize = 0;
                iHomeScaleLength =(int) ( ( (float)200 * 1000 / obj.HomeScale ) * 100);
            }
            bw.Write ( iHomeScaleSize );
            bw.Write ( iHomeScaleLength );
            bw.Write ( obj.HomeGeo.X );
            bw.Write ( obj.HomeGeo.Y );
            // The object count comes from the BasicInfo list, not from the ObjCount value that
            // Read filled in.
            bw.Write ( obj.BasicInfo.Count );
        }
    }
}
