/*
 * Serializes one CustomFileBasicInfo record in the RCX layout. Read parses a size-prefixed record
 * field by field, and Write emits the same layout with its size taken from
 * RCXHelper.GetBasicInfoSize. Both methods map between stored flag bytes or bits and the
 * enum-valued properties for security, origin style and balloon style. Both choose the geometry
 * block from the object type. Record entries go through RCXRecInfo, one per stored count, and
 * reserved blocks are skipped by their length prefixes on read and written empty on write.
 */
using System;
using System.IO;
using MpgCommon;
using MpgCustom.CustomFile;

namespace MpgCustom.RCX
{
	/// <summary>
	/// RCXBaseObject の概要の説明です。
	/// </summary>
	internal class RCXBaseObject
	{
		
		internal MpgCustom.CustomFile.CustomFileBasicInfo Read(BinaryReader br)
		{
			CustomFile.CustomFileBasicInfo cInfo = new MpgCustom.CustomFile.CustomFileBasicInfo();

			// オブジェクトのサイズ
			uint size = br.ReadUInt32();
			
			// 図形オブジェクトの種別
			cInfo.Type = (CustomFile.CustomObjectTypeEnum)br.ReadByte();

			// 予備
			br.ReadBytes(3);
			
			// フォルダ階層
			cInfo.Folder = br.ReadBytes(16);

			// 場所固定フラグ
			bool isFixedPosition = (br.ReadByte()==1);

			// 登録メニュー非表示フラグ
			cInfo.NonExport = (br.ReadByte()==0);
			
			// 文言暗号化フラグ
			cInfo.Ciphered = (br.ReadByte()==1);

			// ひらがなフラグ
			cInfo.Hiragana = (br.ReadByte()==2);

			// 予備
			br.ReadBytes(4);

			// オブジェクトの名称を取得
			cInfo.Title = br.ReadString();

			// メニューの読みがなを取得
			cInfo.Yomi = br.ReadString();

			// レコード情報
			RCXRecInfo rRecInfo;
			// The same variable holds each length prefix in turn; here it counts record entries.
			size = br.ReadUInt32();
			if(size > 0)
			{
				rRecInfo = new RCXRecInfo();
				for(int i = 0; i < size; i++)
				{
					cInfo.RecInfo.Add(rRecInfo.Read(br));
				}
			}

			// 塗りつぶし色
			cInfo.FillColor = br.ReadBytes(4);

			// 文字色
			cInfo.TextColor = br.ReadBytes(4);

			// ライン色
			if(cInfo.Type == CustomObjectTypeEnum.Text)
			{
				// The second colour slot holds the text colour for text objects and the line
				// colour for the rest. Text objects therefore take their line colour from the fill
				// colour.
				cInfo.LineColor = cInfo.FillColor;
			}
			else
			{
				cInfo.LineColor = cInfo.TextColor;
			}

			// 図形オブジェクトのスタイル種別
			cInfo.IconStyle = br.ReadInt32();

			// 印アイコン、吹き出しの表示フラグを取得
			uint jRec = br.ReadUInt32();
			
			// 印アイコン、吹き出し画像、撮影画像の判定
			// Noneの場合には、印アイコン
			if((jRec & 2) == 0)
			{
				cInfo.OriginStyle = MpgCustomEnum.OriginStyleEnum.Icon;
			}
			else
			{
				cInfo.OriginStyle = MpgCustomEnum.OriginStyleEnum.None;
			}
			// 吹き出し時の動作を指定
			if((jRec & 1) == 0)
			{
				if(( jRec & 4) != 0)
				{
					cInfo.BaloonStyle = MpgCustomEnum.BallonStyleEnum.All;
				}
				else
				{
					cInfo.BaloonStyle = MpgCustomEnum.BallonStyleEnum.TitleAndImage;
				}
			}
			else
			{
				if((jRec & 4) != 0)
				{
					cInfo.BaloonStyle = MpgCustomEnum.BallonStyleEnum.CommentAndImage;
				}
				else
				{
					cInfo.BaloonStyle = MpgCustomEnum.BallonStyleEnum.ImageOnly;
				}
			}

			// 塗りつぶしのタイプを取得
			cInfo.FillStyle = br.ReadInt32();

			// 線のタイプを取得
			cInfo.LineStyle = br.ReadInt32();

			// 線の太さを取得
			cInfo.LineWidth = br.ReadInt32();

			// アイコンズームを取得
			cInfo.IconZoom = br.ReadInt32();

			// クリックを受け取るフラグを取得
			bool selectable = (br.ReadByte()==1);

			// 予備
			br.ReadBytes(3);
			
			// オプション予備
			size = br.ReadUInt32();
			if(size > 0)
			{
				br.ReadBytes((int)size);
			}

			// 図形オブジェクトの位置を取得
			switch(cInfo.Type)
			{
				case CustomObjectTypeEnum.Line:
					// ラインの制御点
					cInfo.LineCtrl = br.ReadInt32();

					// ラインの座標点の数
					int lineNum = br.ReadInt32();

					// ラインの配列
					cInfo.LinePoints = new PointLL[lineNum];
					for(int i = 0; i < lineNum; i++)
					{
						cInfo.LinePoints[i] = new PointLL();
						// Each vertex is two Int32 values, X then Y, in the order Write emits
						// them.
						cInfo.LinePoints[i].X = br.ReadInt32();
						cInfo.LinePoints[i].Y = br.ReadInt32();
					}
					break;
				case CustomObjectTypeEnum.Rectangle:
				case CustomObjectTypeEnum.Ellipse:
					cInfo.RectLT = new PointLL();
					cInfo.RectRB = new PointLL();
					cInfo.RectLT.X = br.ReadInt32();
					cInfo.RectLT.Y = br.ReadInt32();
					cInfo.RectRB.X = br.ReadInt32();
					cInfo.RectRB.Y = br.ReadInt32();
					break;
				case CustomObjectTypeEnum.Text:
					cInfo.RectLT = new PointLL();
					cInfo.Offset = new PointLL();
					cInfo.RectLT.X = br.ReadInt32();
					cInfo.RectLT.Y = br.ReadInt32();
					cInfo.Offset.X = br.ReadInt32();
					cInfo.Offset.Y = br.ReadInt32();
					break;
					
			}
			
			// 予備1
			size = br.ReadUInt32();
			if(size > 0)
			{
				br.ReadBytes((int)size);
			}

			// 予備2
			size = br.ReadUInt32();
			if(size > 0)
			{
				br.ReadBytes((int)size);
			}

			// The selectable byte takes precedence over the fixed-position byte. Write stores
			// NonSelect like LockPosition, so it reads back as LockPosition.
			if(!selectable)
			{
				// 非表示
				cInfo.Security = CustomFile.BasicSecurityEnum.NonDisplay;
			}
			else if(isFixedPosition)
			{
				// 場所固定
				cInfo.Security = CustomFile.BasicSecurityEnum.LockPosition;
					
			}
			else
			{
                // none
                cInfo.Security = CustomFile.BasicSecurityEnum.None;
            }

			return cInfo;
		}

		internal void Write(BinaryWriter bw, CustomFile.CustomFileBasicInfo obj, System.Text.Encoding enc)
		{
			// セキュリティレヴェルに換算
			bool isNonDisplay = false;
			bool isSelectable = true;
			
			// Security is spread over the fixed-position byte and the selectable byte. For
			// example, NonDisplay writes fixed 1 and selectable 0.
			switch(obj.Security)
			{
				case CustomFile.BasicSecurityEnum.NonDisplay:
					isNonDisplay = true;
					isSelectable = false;
					break;
				case CustomFile.BasicSecurityEnum.LockPosition:
					isNonDisplay = true;
					isSelectable = true;
					break;
				case CustomFile.BasicSecurityEnum.NonSelect:
					isNonDisplay = true;
					isSelectable = true;
					break;
				case CustomFile.BasicSecurityEnum.None:
					isNonDisplay = false;
					isSelectable = true;
					break;
			}

			// The size from RCXHelper has to equal the bytes written below, because a reader
			// relies on it.
			bw.Write(RCXHelper.GetBasicInfoSize(obj, enc));
			bw.Write((byte)obj.Type);
			bw.Write((byte)0);
			bw.Write((byte)0);
			bw.Write((byte)0);
			if(obj.Folder == null)
			{
				// A missing folder path is replaced by 16 zero bytes, and the replacement is kept
				// on obj.
				obj.Folder = new byte[16];
			}
			bw.Write(obj.Folder);
			bw.Write(isNonDisplay ? (byte)1 : (byte)0);	// 場所固定
			bw.Write(obj.NonExport ? (byte)0 : (byte)1);	// 登録情報を書き出しするか
			bw.Write(obj.Ciphered ? (byte)1 : (byte)0);		// 暗号化するか
			bw.Write(obj.Hiragana ? (byte)2 : (byte)1);		// 文言
			// Four reserved bytes written as one uint.
			bw.Write((uint)0);
			bw.Write(obj.Title);
			bw.Write(obj.Yomi);

			// レコード情報
			if(obj.RecInfo == null)
			{
				// A null record list writes a count of 0, which Read treats as no entries.
				bw.Write(0);
			}
			else
			{
				bw.Write(obj.RecInfo.Count);
				RCXRecInfo rRecInfo = new RCXRecInfo();
				foreach(CustomFileRecInfo cRecInfo in obj.RecInfo)
				{
					rRecInfo.Write(bw, cRecInfo);
				}
			}

			bw.Write(obj.FillColor);
			// For text objects TextColor goes in the second slot; for others LineColor does,
			// matching Read.
			if(obj.Type == CustomObjectTypeEnum.Text)
			{
				bw.Write(obj.TextColor);
			}
			else
			{
				bw.Write(obj.LineColor);
			}
			bw.Write(obj.IconStyle);
			{
				// 印アイコン、吹き出し、撮影画像の判定
				uint jRec = 0;
				switch(obj.OriginStyle)
				{
					case MpgCustomEnum.OriginStyleEnum.Photo:
						jRec |= 2;
						break;
					case MpgCustomEnum.OriginStyleEnum.None:
						jRec |= 2;
						break;
				}

				switch(obj.BaloonStyle)
				{
					case MpgCustomEnum.BallonStyleEnum.All:
						jRec |= 4;
						break;
					case MpgCustomEnum.BallonStyleEnum.TitleAndComment:
						jRec |= 4;
						break;
					case MpgCustomEnum.BallonStyleEnum.TitleAndImage:
						break;
					case MpgCustomEnum.BallonStyleEnum.TitleOnly:
						break;
					case MpgCustomEnum.BallonStyleEnum.CommentOnly:
						jRec |= 1;
						jRec |= 4;
						break;
					case MpgCustomEnum.BallonStyleEnum.ImageOnly:
						jRec |= 1;
						break;
					case MpgCustomEnum.BallonStyleEnum.CommentAndImage:
						jRec |= 1;
						jRec |= 4;
						break;
					case MpgCustomEnum.BallonStyleEnum.None:
						jRec |= 1;
						break;
					// Unlisted balloon styles write 4, which reads back as All.
					default:
						jRec |= 4;
						break;
				}
				bw.Write(jRec);
				
				// 塗りつぶしタイプ
				bw.Write(obj.FillStyle);
				
				// ラインタイプ
				bw.Write(obj.LineStyle);

				// ラインの太さ
				bw.Write(obj.LineWidth);

				// アイコンズーム
				bw.Write(obj.IconZoom);

				// クリックを受け取るか
				bw.Write(isSelectable ? (byte)1 : (byte)0);
				
				// 予備
				bw.Write((byte)0);
				bw.Write((byte)0);
				bw.Write((byte)0);
				
				// オプション予備
				bw.Write(0);
				
				switch(obj.Type)
				{
					case CustomObjectTypeEnum.Line:
						bw.Write(obj.LineCtrl);
						// For Line objects LinePoints must be non-null; the other shapes need
						// RectLT and RectRB or Offset set.
						bw.Write(obj.LinePoints.Length);
						foreach(PointLL pos in obj.LinePoints)
						{
							bw.Write(pos.X);
							bw.Write(pos.Y);
						}
						break;
					case CustomObjectTypeEnum.Rectangle:
					case CustomObjectTypeEnum.Ellipse:
						bw.Write(obj.RectLT.X);
						bw.Write(obj.RectLT.Y);
						bw.Write(obj.RectRB.X);
						bw.Write(obj.RectRB.Y);
						break;
					case CustomObjectTypeEnum.Text:
						bw.Write(obj.RectLT.X);
						bw.Write(obj.RectLT.Y);
						bw.Write(obj.Offset.X);
						bw.Write(obj.Offset.Y);
						break;
				}

				// 予備1
				bw.Write(0);

				// 予備2
				bw.Write(0);
			}
		}
	}
}
