/*
 * Reads and writes one RCX class info record: a 32-bit size, a 16-byte BasicClass, four unused
 * bytes, and a length-prefixed Label.
 */
using System;
using System.IO;
using System.Text;
using MpgCustom.CustomFile;

namespace MpgCustom.RCX
{
	internal class RCXClassInfo
	{
		public RCXClassInfo()
		{
		}

		#region Read
		/// <summary>
		/// DAT ファイルから ClassInfo を読み込む
		/// </summary>
		internal CustomFileClassInfo Read(BinaryReader br)
		{
            CustomFileClassInfo obj = new CustomFileClassInfo();

            // The stored size is read but not used, because the record is parsed field by field.
            br.ReadInt32();  //ClassInfo Size
            obj.BasicClass = br.ReadBytes(16);
            br.ReadBytes(4);
            obj.Label = br.ReadString();

			return obj;
		}
		#endregion

		#region Write
		/// <summary>
		/// ClassInfo を ファイルに書き込む
		/// </summary>
		internal void Write(BinaryWriter bw, CustomFileClassInfo obj, Encoding enc)
		{
			bw.Write(RCXHelper.GetClassInfoSize(obj, enc));
            if(obj.BasicClass != null)
            {
                bw.Write(obj.BasicClass);
            }
            else
            {
                // A null BasicClass is written as 0x01 followed by 15 zero bytes, so the record
                // keeps its 16-byte width and Read stays aligned.
                bw.Write((byte)0x01);
                
                for(int i = 0; i < 15; i++)
                {
                    bw.Write((byte)0);
                }
            }

			bw.Write((UInt32)0);
			bw.Write(obj.Label);
		}
		#endregion

	}
}
