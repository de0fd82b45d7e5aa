/*
 * Holds the display settings of one text balloon: a title and a comment with their fonts, a text
 * color, icon and thumbnail bitmaps, a PointLL position, a Point offset, origin and balloon
 * styles, and two zoom factors. Every property simply stores and returns its field, except
 * TextZoom, which clamps the value it is given.
 */
using System.Drawing;
using MpgCommon;
using static MpgCustom.MpgCustomEnum;

namespace MpgCustom
{
	public class TextObject : BaseObject
	{
		
		#region フィールド
		/// <summary>
		/// Starts at Level4 until IconZoom is set.
		/// </summary>
		private MpgCustomEnum.IconZoomLevelEnum _iconZoom = MpgCustomEnum.IconZoomLevelEnum.Level4;		//アイコン倍率

		private string _title;				//タイトル
		private Font _titleFont;			//タイトルのフォント
		private Color _textColor;			//タイトルカラー
		private string _comment;			//コメント
		private Font _commentFont;			//コメントのフォント
		private Bitmap _icon;				//アイコン
		private Bitmap _thumbnail;			//サムネイル
		private PointLL _point;				//ポインタを指す位置情報
		private Point _offset;				//オフセット
		private OriginStyleEnum _originStyle;	//吹き出しを配置する原点の場所
		private BallonStyleEnum _ballonStyle;	//吹き出しのスタイル
		/// <summary>
		/// The default of 1.0 lies inside the range that TextZoom enforces.
		/// </summary>
		private float _textZoom = 1.0F;			//文字の倍率
		#endregion
		
		#region プロパティ

		/// <summary>
		/// テキスト情報の名称を取得または設定
		/// </summary>
		public string Title
		{
			set{ _title = value;}
			get{ return _title;}
		}

		/// <summary>
		/// タイトルのフォントを取得または設定
		/// </summary>
		public Font TitleFont
		{
			set{ _titleFont = value;}
			get{ return _titleFont;}
		}

		/// <summary>
		/// タイトルのテキストカラーを取得または設定
		/// </summary>
		public Color TextColor
		{
			set{ _textColor = value;}
			get{ return _textColor;}
		}

		/// <summary>
		/// コメントを取得または設定
		/// </summary>
		public string Comment
		{
			set{_comment = value;}
			get{return _comment;}
		}

		/// <summary>
		/// コメントのフォントを取得または設定
		/// </summary>
		public Font CommentFont
		{
			set{ _commentFont = value;}
			get{ return _commentFont;}
		}

		/// <summary>
		/// アイコンを取得または設定
		/// </summary>
		public Bitmap Icon
		{
			set{ _icon = value;}
			get{ return _icon;}
		}

		/// <summary>
		/// サムネイルを取得または設定
		/// </summary>
		public Bitmap Thumbnail
		{
			set{ _thumbnail = value;}
			get{ return _thumbnail;}
		}

		/// <summary>
		/// ポインタを指す位置情報を返す
		/// </summary>
		public PointLL Point
		{
			set{ _point = value;}
			get{ return _point;}
		}

		/// <summary>
		/// オフセットを返す
		/// </summary>
		public Point Offset
		{
			set{ _offset = value;}
			get{ return _offset;}
		}

		/// <summary>
		/// 吹き出しを配置する原点の場所を取得または設定
		/// </summary>
		public OriginStyleEnum OriginStyle
		{
			set{ _originStyle = value;}
			get{ return _originStyle;}
		}

		/// <summary>
		/// 吹き出しのスタイルを取得または設定
		/// </summary>
		public BallonStyleEnum BallonStyle
		{
			set{ _ballonStyle = value;}
			get{ return _ballonStyle;}
		}

		/// <summary>
		/// アイコンの倍率を取得または設定
		/// </summary>
		public IconZoomLevelEnum IconZoom
		{
			set{ _iconZoom = value;}
			get{ return _iconZoom;}
		}

		/// <summary>
		/// 文字の倍率を取得または設定
		/// </summary>
		public float TextZoom
		{
			// Stores the value, then clamps it to 0.3–1.2: 2.0 becomes 1.2 and 0.1 becomes 0.3.
			// NaN fails both comparisons and is kept as given.
			set
			{
				_textZoom = value;
				if(_textZoom < 0.3F)
				{
					_textZoom = 0.3F;
				}
				if(_textZoom > 1.2F)
				{
					_textZoom = 1.2F;
				}
			}
			get{ return _textZoom;}
		}
		#endregion

		#region コンストラクタ

		/// <summary>
		/// Leaves reference fields such as the title, comment, fonts, bitmaps and point null until
		/// they are set.
		/// </summary>
		public TextObject()
		{
		}
		#endregion


    }
}
