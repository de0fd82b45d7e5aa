/*
 * Reads and writes sub-records for the RCX layout in the same field order as the RCM3 and RCM4
 * versions: type, subtype, 30-byte label, length and buffer.
 */
using System;
using System.IO;
using MpgCustom.CustomFile;

namespace MpgCustom.RCX
{
	internal class RCXRecInfo
	{

		// ************************* タイトルの読み込み *************************
		internal CustomFileRecInfo Read( BinaryReader br )
		{
			CustomFileRecInfo info = new CustomFileRecInfo();
			info.Type = br.ReadByte();
			info.SubType = br.ReadByte();
			info.Label = br.ReadBytes(30);
			uint len = br.ReadUInt32();
			info.Buffer = br.ReadBytes(ToCount(br, len, 1));

			return info;
		}

		// ************************* 件数の確認 *************************
		private static int ToCount( BinaryReader br, long count, int unitSize )
		{
			// Example: a length of 100 with 40 bytes left on a seekable stream throws. A length
			// above int.MaxValue throws on any stream.
			Stream s = br.BaseStream;
			if( count < 0 || count > int.MaxValue
				|| ( s.CanSeek && count * unitSize > s.Length - s.Position ) )
			{
				throw new EndOfStreamException();
			}
			return ( int ) count;
		}

		// ************************* タイトルの書き込み *************************
		internal void Write( BinaryWriter bw, CustomFileRecInfo obj )
      {
         bw.Write( obj.Type );
         bw.Write( obj.SubType );
         bw.Write( obj.Label );
         // The length goes out as an Int32, the same four bytes that Read takes as a UInt32.
         bw.Write( obj.Buffer.Length );
         bw.Write( obj.Buffer );
      }
	}
}
