/*
 * Reads and writes one class record: a 16-byte class id, a skipped UInt32 and a length-prefixed
 * label. Write puts zero in the skipped slot.
 */
using System.IO;
using MpgCustom.CustomFile;

namespace MpgCustom.RCM3
{
	internal class RCM3ClassInfo
	{
		// ************************* 分類情報の読み込み *************************
		internal CustomFileClassInfo Read( BinaryReader br )
		{
			CustomFileClassInfo info = new CustomFileClassInfo();
			info.BasicClass = br.ReadBytes( 16 );
			br.ReadUInt32();
			info.Label = br.ReadString();

			return info;
		}

		// ************************* 分類情報の書き込み *************************
		internal void Write( BinaryWriter bw, CustomFileClassInfo obj )
		{
			// A missing id becomes a 1 followed by 15 zeros, which keeps the 16-byte width that
			// Read expects.
			if( obj.BasicClass != null )
			{
				bw.Write( obj.BasicClass );
			}
			else
			{
				bw.Write( ( byte ) 1 );
				for( int i = 0; i < 15; i++ )
				{
					bw.Write( ( byte ) 0 );
				}
			}
			bw.Write( ( uint ) 0 );
			bw.Write( obj.Label );
		}
	}
}
