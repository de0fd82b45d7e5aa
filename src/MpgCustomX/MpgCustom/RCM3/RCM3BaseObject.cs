/*
 * Serializes one RCM3 basic-info record in this order: a type byte, a 16-byte folder, flags, two
 * length-prefixed strings, a control word, sub-records, style and colour fields, two skipped
 * length-prefixed blocks, then geometry chosen by the type. Read and Write follow the same field
 * order, so a change to one must be mirrored in the other. Write emits zero lengths for the two
 * skipped blocks, so their contents are not carried over.
 */
using System;
using System.IO;
using MpgCustom.CustomFile;
using MpgCommon;

namespace MpgCustom.RCM3
{
	// ************************ 基本フォーマットデータ（80byte）+ g！モバイル2ではオプション情報追加 ************************
	internal class RCM3BaseObject
	{
		// ************************* 件数の確認 *************************
		private static int ToCount( BinaryReader br, long count, int unitSize )
		{
			// Checks a length taken from the stream before it sizes an allocation. A negative
			// value, a value above int.MaxValue, or, on a seekable stream, more bytes than remain
			// all throw EndOfStreamException. Example: count 10 with unitSize 8 needs 80 bytes, so
			// it throws when only 50 remain. On a non-seekable stream only the range is checked.
			Stream s = br.BaseStream;
			if( count < 0 || count > int.MaxValue
				|| ( s.CanSeek && count * unitSize > s.Length - s.Position ) )
			{
				throw new EndOfStreamException();
			}
			return ( int ) count;
		}

		// ************************* カスタム情報の読み込み *************************
		internal CustomFileBasicInfo Read( BinaryReader br )
		{
			// 読み込みをベースから呼び出す
			CustomFileBasicInfo info = new CustomFileBasicInfo();

			// The type byte read here also selects the geometry block read at the end.
			info.Type = ( CustomObjectTypeEnum ) br.ReadByte();
			info.Folder = br.ReadBytes( 16 );
			info.Ext = br.ReadUInt32();
			info.Title = br.ReadString();
			info.Yomi = br.ReadString();
			info.Ctrl = br.ReadUInt32();

			// Number of sub-records that follow, each parsed by RCM3RecInfo; zero means none.
			uint flg = br.ReadUInt32();
			if( flg > 0 )
			{
				RCM3RecInfo revInfo = new RCM3RecInfo();
              for( int i = 0; i < flg; i++ )
              {
                 info.RecInfo.Add( revInfo.Read( br ) );
              }
			}

			info.FillStyle = br.ReadInt32();
			info.FillColor = br.ReadBytes( 4 );	// 上位byteは不明？
			info.LineStyle = br.ReadInt32();
			info.LineColor = br.ReadBytes( 4 );	// 上位byteは不明？
			// Text objects use the fill colour for their lines, and LineColor then refers to the
			// same array as FillColor.
			if( info.Type == CustomObjectTypeEnum.Text )
			{
				info.LineColor = info.FillColor;
			}
			info.LineWidth = br.ReadInt32();
			info.IconZoom = br.ReadInt32();
			info.IconStyle = br.ReadInt32();
			info.TextColor = br.ReadBytes( 4 );	// 上位byteは不明？

			// ここからが情報内容

			flg = br.ReadUInt32();
			// The option block's bytes are skipped after ToCount confirms they fit. Write always
			// emits a zero length here.
			if( flg > 0 )
			{
				br.ReadBytes( ToCount( br, flg, 1 ) );
			}

			// The BLOB block is skipped in the same way.
			flg = br.ReadUInt32();	// BLOB
			if( flg > 0 )
			{
				br.ReadBytes( ToCount( br, flg, 1 ) );
			}

			// Types other than the four below read no geometry, which matches Write, since it
			// writes none for them.
			switch( info.Type )
			{
			case CustomObjectTypeEnum.Line:	// lnm
				{
					info.LineCtrl = br.ReadInt32();
					// Each point is two Int32 values, so unitSize is 8. Example: 3 points need 24
					// bytes left, and a negative count throws.
					int lineLen = ToCount( br, br.ReadInt32(), 8 );
					info.LinePoints = new PointLL[lineLen];
					for( int i = 0; i < lineLen; i++ )
					{
						info.LinePoints[ i ] = new PointLL();
						info.LinePoints[ i ].X = br.ReadInt32();
						info.LinePoints[ i ].Y = br.ReadInt32();
					}
				}
				break;
			case CustomObjectTypeEnum.Rectangle:
			case CustomObjectTypeEnum.Ellipse:	// rcnとellか
				{
					info.RectLT = new PointLL();
					info.RectRB = new PointLL();
					info.RectLT.X = br.ReadInt32();
					info.RectLT.Y = br.ReadInt32();
					info.RectRB.X = br.ReadInt32();
					info.RectRB.Y = br.ReadInt32();
				}
				break;

			case CustomObjectTypeEnum.Text:	// txt
				{
					info.RectLT = new PointLL();
					info.Offset = new PointLL();
					info.RectLT.X = br.ReadInt32();
					info.RectLT.Y = br.ReadInt32();
					info.Offset.X = br.ReadInt32();
					info.Offset.Y = br.ReadInt32();
				}
				break;
			}
			return info;
		}

		// ************************* カスタム情報の書き込み *************************
		internal void Write( BinaryWriter bw, CustomFileBasicInfo obj )
		{
			// The type goes out as a single byte to match ReadByte in Read.
			bw.Write( ( byte ) ( int ) obj.Type );
			// When set, Folder must be exactly 16 bytes, because Read takes a fixed 16. A missing
			// folder becomes a 1 followed by 15 zeros, which passes the Folder[0] == 1 filters in
			// the file readers.
			if( obj.Folder != null )
			{
				bw.Write( obj.Folder );
			}
			else
			{
				bw.Write( ( byte ) 1 );
				for( int i = 0; i < 15; i++ )
				{
					bw.Write( ( byte ) 0 );
				}
			}

			//	^ directory
			uint flag = 0x00000040;

			// あんかー
			flag |= 0x00100000;

			// 前と同じままにする << 2007/10/17 確認済み！
			uint value = obj.Ext & ~flag;
			// Clears the two flag bits before writing. Example: an Ext of 0x00100041 is written as
			// 0x00000001.
			bw.Write( value );

			bw.Write( obj.Title );
			bw.Write( obj.Yomi );
			bw.Write( obj.Ctrl );

			// A null list and an empty list both write a zero count, which Read treats as having
			// no sub-records.
			if( obj.RecInfo == null || obj.RecInfo.Count == 0 )
			{
				bw.Write( 0 );
			}
			else
			{
				bw.Write( obj.RecInfo.Count );
				RCM3RecInfo recInfo = new RCM3RecInfo();
				foreach( CustomFileRecInfo record in obj.RecInfo )
				{
					recInfo.Write( bw, record );
				}
			}

         {
            byte[] tmp = new byte[4];
            bw.Write( obj.FillStyle );
            // tmp refers to obj.FillColor itself, not a copy, so clearing byte 3 also changes the
            // object's array. Each colour must hold at least 4 bytes.
            tmp = obj.FillColor;
            tmp[ 3 ] = 0;		// αあるふぁ分前詰めしないといけません。
            bw.Write( tmp );

            bw.Write( obj.LineStyle );
            tmp = obj.LineColor;
            tmp[ 3 ] = 0;		// αあるふぁ分前詰めしないといけません。
            bw.Write( tmp );

            bw.Write( obj.LineWidth );
            bw.Write( obj.IconZoom );
            bw.Write( obj.IconStyle );

            tmp = obj.TextColor;
            tmp[ 3 ] = 0;		// αあるふぁ分前詰めしないといけません。
            bw.Write( tmp );

            // Zero lengths for the option and BLOB blocks that Read skips.
            bw.Write( 0 );	// オプション情報
            bw.Write( 0 );	// BLOB情報

            // The geometry written here matches Read's switch. Line needs LinePoints. Rectangle
            // and Ellipse need RectLT and RectRB, and Text needs RectLT and Offset.
            switch( obj.Type )
            {
            case CustomObjectTypeEnum.Line:	// lnm
               {
                  bw.Write( obj.LineCtrl );
                  bw.Write( obj.LinePoints.Length );
                  for( int i = 0; i < obj.LinePoints.Length; i++ )
                  {
                     bw.Write( obj.LinePoints[ i ].X );
                     bw.Write( obj.LinePoints[ i ].Y );
                  }
               }
               break;
            case CustomObjectTypeEnum.Rectangle:
            case CustomObjectTypeEnum.Ellipse:	// rcnかell
               {
                  bw.Write( obj.RectLT.X );
                  bw.Write( obj.RectLT.Y );
                  bw.Write( obj.RectRB.X );
                  bw.Write( obj.RectRB.Y );
               }
               break;
            case CustomObjectTypeEnum.Text:	// txt
               {
                  bw.Write( obj.RectLT.X );
                  bw.Write( obj.RectLT.Y );
                  bw.Write( obj.Offset.X );
                  bw.Write( obj.Offset.Y );
               }
               break;
            }
         }
      }
	}
}
