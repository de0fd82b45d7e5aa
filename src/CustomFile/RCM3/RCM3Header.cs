/*
 * Reads and writes the RCM3 header fields of a CustomFileObject in a fixed binary order. The
 * language code chooses the text encoding. The stored map type and percentage scale are converted
 * to and from a single HomeScale value. Read begins at the language field, while Write also emits
 * the leading signature and marker bytes.
 */
using System;
using System.IO;
using System.Text;

namespace MpgCustom.RCM3
{
	/// <summary>
	/// RCM3Header の概要の説明です。
	/// </summary>
	internal class RCM3Header
	{
		internal void Read(BinaryReader br, CustomFile.CustomFileObject obj)
		{
			// ファイルタイプの取得
			obj.FileType = CustomFile.FileVersionEnum.RCM3;
			
			// 言語設定を取得
			obj.Lang = br.ReadInt16();

			// ここで言語にあったエンコードを設定しておく
			switch(obj.Lang)
			{
				case 1:
					// 日本語
					obj.Encode = System.Text.Encoding.GetEncoding(932);
					break;
				case 2:
					// 簡体中国語
					obj.Encode = System.Text.Encoding.GetEncoding(936);
					break;
				// Any language value other than 1 or 2 falls back to the platform default
				// encoding.
				default:
					obj.Encode = System.Text.Encoding.Default;
					break;
			}
			
			// プランフォルダ(登録地図以外)
			obj.PlanFolderNo = br.ReadByte();

			// 予備(RCX内部では使用しない)
			br.ReadByte();
			
			// 重なり順変更制御ID
			int rceLength = br.ReadInt32();
			// A length of zero or less leaves RcmExt unset; Write emits a 0 length when it is
			// null.
			if(rceLength > 0)
			{
				obj.RcmExt = br.ReadBytes(rceLength);
			}
			
			// 作成オプション(使用しない)
			obj.Option = br.ReadInt32();
			
			// 著作権
			obj.Copyright = br.ReadString();
			
			// 作者名
			obj.Author = br.ReadString();

            // タイトル
            obj.Title = br.ReadString();
			obj.SubTitle = br.ReadString();
			obj.Comment = br.ReadString();
			
			// 地図種別
			uint mType = br.ReadUInt32();
			
			// カスタム画面の縮尺を取得
			int htmlScale = br.ReadInt32();

			// カスタム画面の中心座標(地理情報)を取得
			obj.HomeGeo.X = br.ReadInt32();
			obj.HomeGeo.Y = br.ReadInt32();
			
			// レコード件数
			obj.ObjCount = br.ReadInt32();
			// A map type outside 0 to 3 leaves mapScale at 0, so for a nonzero htmlScale HomeScale
			// becomes 0.
			int mapScale = 0;
			
			switch(mType)
			{
				case 0:
					mapScale = 200000;
					break;
				case 1:
					mapScale = 50000;
					break;
				case 2:
					mapScale = 10000;
					break;
				case 3:
					mapScale = 25000;
					break;
			}
			
			// HomeScale is the base scale divided by the percentage over 100. Example: map type 1
			// (50000) with htmlScale 200 gives 50000 / 2 = 25000.
			obj.HomeScale = (int)(mapScale / ((float)htmlScale / (float)100));
		}

		
		internal void Write(BinaryWriter bw, CustomFile.CustomFileObject obj)
		{
			// マップルファイルヘッダー
			byte[] header = System.Text.Encoding.Default.GetBytes("MPRCMO03-000");
			bw.Write(header);

			bw.Write((byte)13);
			bw.Write((byte)10);
			bw.Write((byte)26);
			bw.Write((byte)0);
			bw.Write(1078018627);
			
			// 言語設定
			bw.Write(obj.Lang);

			// プランフォルダ
			bw.Write(obj.PlanFolderNo);

			// 拡張情報
			bw.Write(obj.Ext);

			// 重なり順変更ID
			if(obj.RcmExt == null)
			{
				bw.Write(0);
			}
			else
			{
				bw.Write(obj.RcmExt.Length);
				bw.Write(obj.RcmExt);
			}

			// 作成オプション
			bw.Write(obj.Option);
			
			// 著作権
			bw.Write(obj.Copyright);
			
			// 作者名
			bw.Write(obj.Author);
			
			// タイトル
			bw.Write(obj.Title);
			
			// サブタイトル
			bw.Write(obj.SubTitle);


			// コメント
			bw.Write(obj.Comment);

			// 地図種別
			int mType = 0;
			
			// 地図縮尺
			int mScale = 0;
			
			// Picks the smallest listed base scale that is at least HomeScale and stores the ratio
			// as a percentage. Example: HomeScale 25000 gives type 1 and 50000 / 25000 * 100 =
			// 200, which Read turns back into 25000. Type 3 is never written.
			if(obj.HomeScale <= 10000)
			{
				mType = 2;
				mScale = (int)(10000 / ((float)obj.HomeScale) * 100);
			}
			else if(obj.HomeScale <= 50000)
			{
				mType = 1;
				mScale = (int)(50000 / ((float)obj.HomeScale) * 100);
			}
			else
			{
				mType = 0;
				mScale = (int)(200000 / ((float)obj.HomeScale) * 100);
			}

			bw.Write(mType);
			bw.Write(mScale);
			bw.Write(obj.HomeGeo.X);
			bw.Write(obj.HomeGeo.Y);
			// The record count comes from BasicInfo.Count rather than ObjCount.
			bw.Write(obj.BasicInfo.Count);
		}
	}
}
