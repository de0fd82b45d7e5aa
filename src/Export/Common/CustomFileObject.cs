using System;

namespace MpgCustom.CustomFile
{
	/// <summary>
	/// 地図ファイルレベルの閲覧権限情報
	/// </summary>
	public enum PreviewTypeEnum
	{
        /// <summary>
        /// 通常
        /// </summary>
        Normal,

        /// <summary>
        /// 仮保存
        /// </summary>
        Thumbnail,
	}

	/// <summary>
	/// 基本情報レベルでのセキュリティ
	/// </summary>
	public enum BasicSecurityEnum
	{
        /// <summary>
        /// 変更可能
        /// </summary>
        None,

        /// <summary>
        /// 移動固定
        /// </summary>
        LockPosition,

        /// <summary>
        /// 非選択
        /// </summary>
        NonSelect,

        /// <summary>
        /// 非表示
        /// </summary>
        NonDisplay,
	}


	/// <summary>
	/// カスタムファイルの拡張情報に格納するレコード種別
	/// </summary>
	public enum RecInfoTypeEnum
	{
		/// <summary>
		/// 文字列
		/// </summary>
        String,

		/// <summary>
		/// URL
		/// </summary>
        URL,

		/// <summary>
		/// Eメール
		/// </summary>
        Email,

		/// <summary>
		/// 電話番号
		/// </summary>
        TEL,

		/// <summary>
		/// FAX番号
		/// </summary>
        FAX,

		/// <summary>
		/// 郵便番号
		/// </summary>
        ZipCode,

		/// <summary>
		/// 住所
		/// </summary>
        Address,

		/// <summary>
		/// 都道府県
		/// </summary>
        Pref,

		/// <summary>
		/// 市区町村
		/// </summary>
		City,

		/// <summary>
		/// 町字
		/// </summary>
        BlockNumber,

		/// <summary>
		/// アパート名
		/// </summary>
        Apartment,

		/// <summary>
		/// JISコード
		/// </summary>
        JISCode,

		/// <summary>
		/// 緯度経度
		/// </summary>
		Geo,

		/// <summary>
		/// JPGファイルパス
		/// </summary>
        Jpg,

		/// <summary>
		/// PNGファイルパス
		/// </summary>
        Png,

		/// <summary>
		/// GIFファイルパス
		/// </summary>
        Gif,

		/// <summary>
		/// BITMAPファイルパス
		/// </summary>
        Bmp,

		/// <summary>
		/// マルチメディアファイルパス
		/// </summary>
        MultiMedia,
	}

	/// <summary>
	/// MapleCustomファイルの形式
	/// </summary>
	public enum FileVersionEnum
	{
		/// <summary>
		/// RCMファイル(Ver.3.0)
		/// </summary>
		RCM3,
		/// <summary>
		/// RCMファイル(Ver.4.0)
		/// </summary>
		RCM4,
		/// <summary>
		/// RCXファイル
		/// </summary>
		RCX,
	}

	/// <summary>
	/// 図形オブジェクトの種別
	/// </summary>
	internal enum CustomObjectTypeEnum
	{
		// 不明
		Unknown = 0,
		/// <summary>
		/// 線
		/// </summary>
        Line = 1,

		/// <summary>
		/// 矩形
		/// </summary>
        Rectangle = 2,

		/// <summary>
		/// 楕円
		/// </summary>
        Ellipse = 3,

		/// <summary>
		/// 文字列
		/// </summary>
        Text = 4
    }

	/// <summary>
	/// 図形の塗りつぶしスタイル
	/// </summary>
	internal enum FillStyleEnum
	{
		/// <summary>
		/// ノーマル
		/// </summary>
        Nomal = 0,

		/// <summary>
		/// 透明
		/// </summary>
        Transparent = 1,

		/// <summary>
		/// なし
		/// </summary>
		None = -10
	}

	/// <summary>
	/// 図形の線種別
	/// </summary>
	internal enum LineTypeEnum
	{
		/// <summary>
		/// ノーマル
		/// </summary>
        Nomal = 0,

		/// <summary>
		/// 閉じる
		/// </summary>
        Closed = 1,

		/// <summary>
		/// GPS
		/// </summary>
        GPS = 2
    }

	/// <summary>
	/// ペンスタイル
	/// </summary>
	internal enum PenStyleEnum
	{
		/// <summary>
		/// 実線
		/// </summary>
        Solid = 0,

		/// <summary>
		/// 破線
		/// </summary>
        Dash = 1,

		/// <summary>
		/// 点線
		/// </summary>
        Dot = 2,

		/// <summary>
		/// 一点鎖線
		/// </summary>
        DashDot = 3,

		/// <summary>
		/// 二点鎖線
		/// </summary>
        DashDotDot = 4,

		/// <summary>
		/// 透明
		/// </summary>
        Transparent = -1,

		/// <summary>
		/// なし
		/// </summary>
		None = -10,
	}
}
