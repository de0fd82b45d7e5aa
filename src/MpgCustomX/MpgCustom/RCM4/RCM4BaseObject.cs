/*
 * Serializes one RCM4 basic-info record. After the common fields, Read walks unstored timestamp
 * and list fields, sub-records, styles, a text zoom, an arrow flag, an option string and a style
 * word. Then come an image, tag and link blocks, and type-specific geometry whose points may carry
 * extra values counted from a bit mask. Write emits the same order, fills the unstored fields with
 * zeros or fixed values, and packs OriginStyle and BaloonStyle into the style word.
 */
using System;
using System.IO;
using MpgCustom.CustomFile;
using MpgCommon;

namespace MpgCustom.RCM4
{
	// ************************ 基本フォーマットデータ（80byte）+ g！モバイル2ではオプション情報追加 ************************
	internal class RCM4BaseObject
	{
		// ************************* 件数の確認 *************************
		private static int ToCount( BinaryReader br, long count, int unitSize )
		{
			// Rejects a negative length, one above int.MaxValue, or, on a seekable stream, one
			// whose count * unitSize exceeds the bytes left, by throwing EndOfStreamException. For
			// line points, unitSize grows with the control-point mask.
			Stream s = br.BaseStream;
			if( count < 0 || count > int.MaxValue
				|| ( s.CanSeek && count * unitSize > s.Length - s.Position ) )
			{
				throw new EndOfStreamException();
			}
			return ( int ) count;
		}

		// ************************* カスタム情報の読み込み *************************
		internal CustomFileBasicInfo Read(BinaryReader br)
		{
			// 読み込みをベースから呼び出す
			CustomFileBasicInfo info = new CustomFileBasicInfo();

			// Field order must stay in step with Write below.
			info.Type = (CustomObjectTypeEnum)br.ReadByte();
			info.Folder = br.ReadBytes(16);
			info.Ext = br.ReadUInt32();
			info.Title = br.ReadString();
			info.Yomi = br.ReadString();
			info.Ctrl = br.ReadUInt32();
			// These two Int32 values, the list byte and three padding bytes are consumed but not
			// kept on info. Write puts two zero Int32 values and one zero UInt32 into the same 12
			// bytes.
			int timeStampLow = br.ReadInt32();
			int timeStampHigh = br.ReadInt32();
			byte listFlag = br.ReadByte();
			byte[] dummy = br.ReadBytes( 3 );
			// Sub-record count; each record is parsed by RCM4RecInfo.
			uint recCount = br.ReadUInt32();
			if( recCount > 0 )
			{
				RCM4RecInfo revInfo = new RCM4RecInfo();
				for( int i=0; i<recCount; i++ )
				{
					info.RecInfo.Add(revInfo.Read(br));
				}
			}

			info.FillStyle = br.ReadInt32();
			info.FillColor = br.ReadBytes( 4 );	// 上位byteは不明？

			info.LineStyle = br.ReadInt32();
			info.LineColor = br.ReadBytes( 4 );	// 上位byteは不明？

			info.LineWidth = br.ReadInt32();
			info.IconZoom = br.ReadInt32();
			info.IconStyle = br.ReadInt32();
			info.TextColor = br.ReadBytes( 4 );	// 上位byteは不明？
			// A four-byte float. The next byte sets ArrowLine only when it equals 0x14, which is
			// also the value Write stores for true.
			info.TextZoom = br.ReadSingle();

			// 之の字線かどうか
			info.ArrowLine = br.ReadByte()==0x14 ? true : false;

			// たんに領域わず
			br.ReadByte();
			// Two padding bytes, a frame-count byte, an option string and the style word follow,
			// none of them kept. Write sends 0, 0, 2, an empty string and the packed style bits.
			br.ReadByte();

			// フレーム数
			br.ReadByte();

			// オプション
			string option = br.ReadString();

			// ロゴ画像のタイプ
			uint trans = br.ReadUInt32();

			// データバッファ
			uint dataLenImg = br.ReadUInt32();
			// Image bytes are stored in info.Icon only when the length is non-zero.
			if( dataLenImg > 0 )
			{
				info.Icon = br.ReadBytes( ToCount( br, dataLenImg, 1 ) );
			}

			// 各カスタムオフセット
			uint offset = br.ReadUInt32();
			// Two UInt32 values and then two length-prefixed blocks are skipped. Write fills them
			// with zeros, which Read sees as empty blocks.
			offset = br.ReadUInt32();

			uint len5 = br.ReadUInt32();
			if( len5 > 0 )
			{
				dummy = br.ReadBytes( ToCount( br, len5, 1 ) );
			}

			len5 = br.ReadUInt32();
			if( len5 > 0 )
			{
				dummy = br.ReadBytes( ToCount( br, len5, 1 ) );
			}

			// Length of the object data. Only types without a case below use it, to skip their
			// bytes, so the four shapes still parse even though Write stores 0 here.
			uint dataLen6 = br.ReadUInt32();	// オブジェクトデータ

			switch( info.Type )
			{
			case CustomObjectTypeEnum.Line:	// lnm
				{
					info.LineCtrl = br.ReadInt32();
					// Each set bit in cflag adds one extra Int32 per control point. Example: cflag
					// 0x0005 gives fsize 2, so each point takes 16 bytes and 3 points need 48.
					ushort cflag = br.ReadUInt16();
					int fsize = 0;
					for( int i = 0; i < 16; i++ )
					{
						if( ( cflag & ( 1 << i ) ) != 0 )	fsize ++;
					}
					dummy = br.ReadBytes( 2 );	// 領域わず
					// A unitSize of 8 + 4 * fsize lets ToCount check the whole point block against
					// the bytes left.
					int ctrlCnt = ToCount( br, br.ReadInt32(), 8 + 4 * fsize );
					info.LinePoints = new PointLL[ctrlCnt];
					for( int i = 0; i < ctrlCnt; i++ )
					{
						info.LinePoints[ i ] = new PointLL();
						// 各ポイントの制御点数取得
						info.LinePoints[ i ].X = br.ReadInt32();
						info.LinePoints[ i ].Y = br.ReadInt32();
						for( int k = 0; k < fsize; k++ )
						{
							br.ReadInt32();
						}
					}
				}
				break;
			case CustomObjectTypeEnum.Rectangle:
			case CustomObjectTypeEnum.Ellipse:	// rcnとellか
				{
					// Each rectangle corner carries fsize trailing Int32 values, which are skipped
					// after both RectLT and RectRB.
					ushort cflag = br.ReadUInt16();
					int fsize = 0;
					for( int i = 0; i < 16; i++ )
					{
						if( ( cflag & ( 1 << i ) ) != 0 )	fsize ++;
					}
					dummy = br.ReadBytes( 2 );	// 領域わず
					info.RectLT = new PointLL();
					info.RectLT.X = br.ReadInt32();
					info.RectLT.Y = br.ReadInt32();
					for( int i = 0; i < fsize; i++ )
					{
						br.ReadInt32();
					}
					info.RectRB = new PointLL();
					info.RectRB.X = br.ReadInt32();
					info.RectRB.Y = br.ReadInt32();
					for( int i = 0; i < fsize; i++ )
					{
						br.ReadInt32();
					}
				}
				break;
			case CustomObjectTypeEnum.Text:	// txr
				{
					// For text, only the anchor point has trailing values; the Offset pair follows
					// directly after them.
					ushort cflag = br.ReadUInt16();
					int fsize = 0;
					for( int i = 0; i < 16; i++ )
					{
						if( ( cflag & ( 1 << i ) ) != 0 )	fsize ++;
					}
					dummy = br.ReadBytes( 2 );	// 領域わず
					info.RectLT = new PointLL();
					info.RectLT.X = br.ReadInt32();
					info.RectLT.Y = br.ReadInt32();
					for( int i = 0; i < fsize; i++ )
					{
						br.ReadInt32();
					}
					info.Offset = new PointLL();
					info.Offset.X = br.ReadInt32();
					info.Offset.Y = br.ReadInt32();
				}
				break;
			default:
				// Unknown types skip exactly dataLen6 bytes.
				br.ReadBytes( ToCount( br, dataLen6, 1 ) );
				break;
			}

			// The trailing block is skipped when its length is non-zero. Write ends each record
			// with a zero length here.
			dataLen6 = br.ReadUInt32();
			if( dataLen6 > 0 )
			{
				dummy = br.ReadBytes( ToCount( br, dataLen6, 1 ) );
			}

			return info;
		}

		// ************************* カスタム情報の書き込み *************************
		internal void Write( BinaryWriter bw, CustomFileBasicInfo obj )
		{
			// The type goes out as a single byte, matching Read.
			bw.Write( ( byte ) obj.Type );
			// A missing folder is replaced on obj itself with a 16-byte array whose first byte is
			// 1, so the file reader's Folder[0] == 1 filter keeps it.
			if( obj.Folder==null )
			{
				obj.Folder = new byte[16];
				obj.Folder[0] = 1;	// 常時ｆｏｌｄｅｒに設定
			}
			bw.Write( obj.Folder );
			bw.Write( obj.Ext );
			bw.Write( obj.Title );
			bw.Write( obj.Yomi );
			bw.Write( obj.Ctrl );

			// とりあえず係無しでゼロ入れとく
			bw.Write( 0 );
			// These 12 bytes fill the slots where Read takes the timestamps, the list byte and the
			// padding.
			bw.Write( 0 );
			bw.Write( ( uint )0 );	// ListFlag

			// A null list writes count 0, and an empty list also writes 0 through recCount.
			if( obj.RecInfo == null )
			{
				bw.Write( 0 );
			}
			else
			{
				int recCount = obj.RecInfo.Count;
				bw.Write( recCount );
				if( recCount != 0 )
				{
					RCM4RecInfo recInfo = new RCM4RecInfo();
					foreach( CustomFileRecInfo record in obj.RecInfo )
					{
						recInfo.Write( bw, record );
					}
				}
			}

			bw.Write( obj.FillStyle );
			// Colours are written as stored, with no alpha clearing, so each must hold exactly 4
			// bytes for Read to stay aligned.
			bw.Write( obj.FillColor );	// 4Byte

			bw.Write( obj.LineStyle );
			bw.Write( obj.LineColor );	// 4Byte

			bw.Write( obj.LineWidth );
			bw.Write( obj.IconZoom );
			bw.Write( obj.IconStyle );
			bw.Write( obj.TextColor );	// 4Byte
			bw.Write( obj.TextZoom );
			bw.Write( obj.ArrowLine ? ( byte ) 0x14 : ( byte ) 0x00 );
			bw.Write( ( byte ) 0 );	// dummy
			bw.Write( ( byte ) 0 );	// dummy
			// Frame count 2 and an empty option string fill the slots that Read skips.
			bw.Write( ( byte ) 2 );	// フレーム数２
			bw.Write( "" );	// オプション

			// ロゴ画像のタイプ（BalloonStyleArea）
			uint trans = 0;
		// Example: Photo with TitleOnly gives 0x00000001 | 0x00020000 | 0x00010000 = 0x00030001.
		// Icon with All gives 0.
		switch( obj.OriginStyle )
		{
			   case MpgCustomEnum.OriginStyleEnum.Photo:
				 trans |= 0x00000001;
				 break;
			   case MpgCustomEnum.OriginStyleEnum.None:
				 trans |= 0x00000002;
				 break;
			   case MpgCustomEnum.OriginStyleEnum.Icon:	// ここは処理しない
				 break;
			}

			switch( obj.BaloonStyle )
			{
			   case MpgCustomEnum.BallonStyleEnum.TitleAndComment:
				 trans |= 0x00010000;
				 break;
			   case MpgCustomEnum.BallonStyleEnum.TitleAndImage:
				 trans |= 0x00020000;
				 break;
			   case MpgCustomEnum.BallonStyleEnum.CommentAndImage:
				 trans |= 0x00040000;
				 break;
			   case MpgCustomEnum.BallonStyleEnum.TitleOnly:
				 trans |= 0x00020000;
				 trans |= 0x00010000;
				 break;
			   case MpgCustomEnum.BallonStyleEnum.CommentOnly:
				 trans |= 0x00040000;
				 trans |= 0x00010000;
				 break;
			   case MpgCustomEnum.BallonStyleEnum.ImageOnly:
				 trans |= 0x00040000;
				 trans |= 0x00020000;
				 break;
			   case MpgCustomEnum.BallonStyleEnum.None:
				 trans |= 0x00040000;
				 trans |= 0x00020000;
				 trans |= 0x00010000;
				 break;
			}

			bw.Write(trans);

			// ユーザー画像
			if( obj.Icon == null )
			{
				bw.Write( 0 );
			}
			else
			{
				// A length prefix followed by the bytes, matching Read's image block.
				bw.Write( obj.Icon.Length );
				bw.Write( obj.Icon );
			}

			// タグ情報
			bw.Write( ( uint )0 );
			bw.Write( ( uint )0 );

			// リンクアドレス
			bw.Write( 0 );
			bw.Write( 0 );
			// This zero sits in Read's object-data length slot. The shapes below still parse
			// because Read does not use that length for them.
			bw.Write( 0 );	// アンカー

			switch( obj.Type )
			{
			case CustomObjectTypeEnum.Line:	// lnm
				{
					bw.Write( obj.LineCtrl );
					// A zero control-point mask means Read finds no extra values per point, so
					// only X and Y are written.
					bw.Write((ushort)0 );	// 制御点属性
					bw.Write( new byte[2] );	// 領域わず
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
					bw.Write((ushort)0 );	// 制御点属性
					bw.Write( new byte[2] );	// 領域わず
					bw.Write( obj.RectLT.X );
					bw.Write( obj.RectLT.Y );
					bw.Write( obj.RectRB.X );
					bw.Write( obj.RectRB.Y );
				}
				break;
			case CustomObjectTypeEnum.Text:	// txt
				{
					bw.Write((ushort) 0 );	// 制御点属性
					bw.Write( new byte[2] );	// 領域わず
					bw.Write( obj.RectLT.X );
					bw.Write( obj.RectLT.Y );
					bw.Write( obj.Offset.X );
					bw.Write( obj.Offset.Y );
				}
				break;
			}

			// Zero length for the trailing block that Read skips last.
			bw.Write( 0 );		// その他ライブラリーデータ#1 ゼロ
		}
	}
}
