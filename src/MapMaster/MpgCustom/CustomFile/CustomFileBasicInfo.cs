/*
 * Converts polyline, rectangle, ellipse and text drawing objects to and from a flat record of
 * style codes, color bytes, coordinates, two flag words and attached records, scaling sizes
 * between screen pixels and hundredths of a millimetre. SetCustomFileBasicInfo reads an object
 * into the fields, and GetCustomObject builds a new object back from them. Both directions share
 * the same pen and brush helpers, converters and DPI clamp to 30–3000, so they mirror each other.
 * Most boolean and enum settings live as bits in _ctrl and _ext, and some properties share bits,
 * so setting one can change what another returns. Instances come from GetInstance, which returns
 * null when its check fails.
 */
using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using MpgCommon;
using MpgCustom;
using Serial;
namespace MpgCustom.CustomFile {
	/// <summary>
	/// 独自フォーマットファイル基本情報サービスクラス。
	/// </summary>
	public class CustomFileBasicInfo {
		/// <summary>独自フォーマットオブジェクトの種類</summary>
		private CustomObjectTypeEnum _type;
		/// <summary>大域フォルダ</summary>
		private byte[] _folder;
		/// <summary>拡張コントロールマスク</summary>
		private uint _ext;
		/// <summary>コントロールマスク</summary>
		private uint _ctrl;
		/// <summary>塗りつぶしスタイル</summary>
		private int _fillStyle;
		/// <summary>塗りつぶし色</summary>
		private byte[] _fillColor;
		/// <summary>線スタイル</summary>
		private int _lineStyle;
		/// <summary>線色</summary>
		private byte[] _lineColor;
		/// <summary>ズームレベル</summary>
		private int _level;
		/// <summary>アイコン種類</summary>
		private int _iconStyle;
		/// <summary>線コントロール</summary>
		private int _lineCtrl;
		/// <summary>線座標系列</summary>
		private MpgCommon.PointLL[] _linePoints;
		/// <summary>矩形左上</summary>
		private MpgCommon.PointLL _rectLT;
		/// <summary>矩形右下</summary>
		private MpgCommon.PointLL _rectRB;
		/// <summary>テキストズーム</summary>
		private float _textZoom;
		/// <summary>アイコン</summary>
		private byte[] _icon;
		/// <summary>オフセット</summary>
		private MpgCommon.PointLL _offset;
		/// <summary>タイトル文字列</summary>
		private string _title = "";
		/// <summary>ヨミ文字列</summary>
		private string _yomi = "";
		/// <summary>タイトル・コメント・画像情報リスト</summary>
		private ArrayList recInfo = new ArrayList();
		/// <summary>線幅(1/100mm単位)</summary>
		private int _lineWidth = 100;
		/// <summary>文字色</summary>
		private byte[] _textColor = new byte[4];
		/// <summary>フォルダ名</summary>
		private string _folderName = "";

		// Property
		/// <summary> 独自フォーマットオブジェクトの種類(_type)</summary>
		internal CustomObjectTypeEnum Type {
			get { return this._type; }
			set { this._type = value; }
		}
		/// <summary> 大域フォルダ(_folder）</summary>
		internal byte[] Folder {
			get { return this._folder; }
			set { this._folder = value; }
		}
		/// <summary> 拡張コントロールマスク(_ext）</summary>
		internal uint Ext {
			get { return this._ext; }
			set { this._ext = value; }
		}
		/// <summary> コントロールマスク(_ctrl）</summary>
		internal uint Ctrl {
			get { return this._ctrl; }
			set { this._ctrl = value; }
		}
		/// <summary> 暗号モード(_ctrl)</summary>
		internal bool Ciphered {
			// Reads and writes bit 0x08 of _ctrl. The setter sets or clears only that bit and
			// leaves the others unchanged; Hiragana, ArrowLine, NonExport and BaloonClosed below
			// follow the same pattern with their own bits.
			get { return ((this._ctrl & 0x08) != 0x00); }
			set {
				uint ctrlMask = 0x08;
				if (value == true) {
					this._ctrl |= ctrlMask;
				} else {
					this._ctrl &= ~ctrlMask;
				}
			}
		}
		/// <summary> ひらがな読み(_ctrl)</summary>
		internal bool Hiragana {
			// Bit 0x10 of _ctrl, set or cleared on its own.
			get { return ((this._ctrl & 0x10) != 0x00); }
			set {
				uint ctrlMask = 0x10;
				if (value == true) {
					this._ctrl |= ctrlMask;
				} else {
					this._ctrl &= ~ctrlMask;
				}
			}
		}
		/// <summary> 矢印モード(_ext)</summary>
		internal bool ArrowLine {
			// Bit 0x08 of _ext. GetPen turns it into an arrow end cap, SetPenData sets it from the
			// pen's end cap, and SetCustomFileBasicInfo clears it again for closed filled
			// polylines.
			get { return ((this._ext & 0x08) != 0x00); }
			set {
				uint extMask = 0x08;
				if (value == true) {
					this._ext |= extMask;
				} else {
					this._ext &= ~extMask;
				}
			}
		}
		/// <summary> アイコン起点モード(_ext)</summary>
		internal MpgCustomEnum.OriginStyleEnum OriginStyle {
			// Bit 0x02 decides first: when it is clear the result is Icon whatever bit 0x100000
			// holds. When it is set, bit 0x100000 picks Photo over None; for example _ext =
			// 0x100002 reads as Photo.
			get {
				if ((this._ext & 0x02) != 0x00) {
					if ((this._ext & 0x0100000) != 0x00) {
						return MpgCustomEnum.OriginStyleEnum.Photo;
					} else {
						return MpgCustomEnum.OriginStyleEnum.None;
					}
				} else {
					return MpgCustomEnum.OriginStyleEnum.Icon;
				}
			}
			// Writes both bits together so the getter reads back the value just set. Icon and any
			// unlisted value clear both bits.
			set {
				uint iconMask = 0x02;
				uint thumbnailMask = 0x100000;
				switch (value) {
					case MpgCustomEnum.OriginStyleEnum.Photo:
						this._ext |= (iconMask | thumbnailMask);
						break;
					case MpgCustomEnum.OriginStyleEnum.None:
						this._ext &= ~thumbnailMask;
						this._ext |= iconMask;
						break;
					case MpgCustomEnum.OriginStyleEnum.Icon:
					default:
						this._ext &= ~(iconMask | thumbnailMask);
						break ;
				}
			}
		}
		/// <summary> 表示方法(_ext,_ctrl)</summary>
		internal MpgCustomEnum.BallonStyleEnum BaloonStyle {
			// A set bit 0x40 in _ctrl forces None. Otherwise the three _ext bits each remove one
			// part from All: 0x1 drops the title, 0x4 the comment and 0x40 the image. For example
			// 0x04|0x40 gives TitleOnly, and all three bits set also gives None.
			get {
				if ((this._ctrl & 0x40) != 0x00) {
					return MpgCustomEnum.BallonStyleEnum.None;
				} else if ((this._ext & 0x1) != 0x00) {
					if ((this._ext & 0x4) != 0x00) {
						if ((this._ext & 0x40) != 0x00) {
							return MpgCustomEnum.BallonStyleEnum.None;
						} else {
							return MpgCustomEnum.BallonStyleEnum.ImageOnly;
						}
					} else {
						if ((this._ext & 0x40) != 0x00) {
							return MpgCustomEnum.BallonStyleEnum.CommentOnly;
						} else {
							return MpgCustomEnum.BallonStyleEnum.CommentAndImage;
						}
					}
				} else {
					if ((this._ext & 0x04) != 0x00) {
						if ((this._ext & 0x40) != 0x00) {
							return MpgCustomEnum.BallonStyleEnum.TitleOnly;
						} else {
							return MpgCustomEnum.BallonStyleEnum.TitleAndImage;
						}
					} else {
						if ((this._ext & 0x40) != 0x00) {
							return MpgCustomEnum.BallonStyleEnum.TitleAndComment;
						} else {
							return MpgCustomEnum.BallonStyleEnum.All;
						}
					}
				}
 			}
			// Clears _ctrl bit 0x40 before the switch, so every style except None reopens a
			// balloon that BaloonClosed had closed. The value 0x40 is used both in _ext and in
			// _ctrl here.
			set {
				uint commentMask = 0x1;
				uint imageMask = 0x4;
				uint baloonCloseMask = 0x40;
				uint noBalloonMask = 0x40;
				this._ctrl &= ~noBalloonMask;
				switch (value) {
					case MpgCustomEnum.BallonStyleEnum.All:
					default:
						this._ext &= ~(commentMask | imageMask | baloonCloseMask);
						break;
					case MpgCustomEnum.BallonStyleEnum.TitleAndComment:
						this._ext &= ~(commentMask | imageMask);
						this._ext |= baloonCloseMask;
						break;
					case MpgCustomEnum.BallonStyleEnum.TitleAndImage:
						this._ext &= ~(commentMask | baloonCloseMask);
						this._ext |= imageMask;
						break;
					case MpgCustomEnum.BallonStyleEnum.TitleOnly:
						this._ext &= ~(commentMask);
						this._ext |= (imageMask | baloonCloseMask);
						break;
					case MpgCustomEnum.BallonStyleEnum.CommentOnly:
						this._ext &= ~(imageMask);
						this._ext |= (commentMask | baloonCloseMask);
						break;
					case MpgCustomEnum.BallonStyleEnum.ImageOnly:
						this._ext &= ~(baloonCloseMask);
						this._ext |= (commentMask | imageMask);
						break;
					case MpgCustomEnum.BallonStyleEnum.CommentAndImage:
						this._ext &= ~(imageMask | baloonCloseMask);
						this._ext |= (commentMask);
						break;
					// Sets all three _ext bits and the _ctrl bit, so the getter returns None
					// through either branch.
					case MpgCustomEnum.BallonStyleEnum.None:
						this._ext |= (commentMask | imageMask | baloonCloseMask);
						this._ctrl |= noBalloonMask;
						break;
				}
			}
		}
		/// <summary> 書出し禁止(_ctrl)</summary>
		public bool NonExport {
			// Bit 0x04 of _ctrl; while it is set, GetCustomObject returns null instead of building
			// an object.
			get { return ((this._ctrl & 0x04) != 0x00); }
			set {
				uint ctrlMask = 0x04;
				if (value == true) {
					this._ctrl |= ctrlMask;
				} else {
					this._ctrl &= ~ctrlMask;
				}
			}
		}
		/// <summary> 吹き出し表示(_ctrl)</summary>
		public bool BaloonClosed {
			// Shares _ctrl bit 0x40 with BaloonStyle. Setting this true makes BaloonStyle read
			// None, and assigning any BaloonStyle other than None clears it again.
			get { return ((this._ctrl & 0x40) != 0x00); }
			set {
				uint ctrlMask = 0x40;
				if (value == true) {
					this._ctrl |= ctrlMask;
				} else {
					this._ctrl &= ~ctrlMask;
				}
			}
		}
		/// <summary> 基本オブジェクト設定(_ctrl,_ext)</summary>
		public BasicSecurityEnum Security {
			// Checked in priority order, and the first set bit wins: _ext 0x10, then _ctrl 0x20,
			// then _ctrl 0x01.
			get {
				if ((this._ext & 0x10) != 0x00) {		// ext Basic表示禁止
					return BasicSecurityEnum.NonDisplay;
				} else if ((this._ctrl & 0x20) != 0x00) {	// ctrl Basic選択禁止
					return BasicSecurityEnum.NonSelect;
				} else if ((this._ctrl & 0x01) != 0x00) {	// ctrl Basic位置固定
					return BasicSecurityEnum.LockPosition;
				} else {							// 通常
					return BasicSecurityEnum.None;
				}
			}
			// The levels are cumulative. NonDisplay sets all three bits, NonSelect sets _ctrl 0x20
			// and 0x01, LockPosition only 0x01, and None clears them all. Because the getter tests
			// the strongest bit first, the value read back equals the value set even though weaker
			// bits are also on.
			set {
				uint extMask = 0x10;
				uint nonSelectMask = 0x20;
				uint noMoveMask = 0x01;
				switch (value) {
					case BasicSecurityEnum.NonDisplay:	// ext 非表示
						this._ext |= extMask;
						this._ctrl |= nonSelectMask;
						this._ctrl |= noMoveMask;
						break ;
					case BasicSecurityEnum.NonSelect:	// ctrl 選択禁止
						this._ext &= ~extMask;
						this._ctrl |= noMoveMask;
						this._ctrl |= nonSelectMask;
						break ;
					case BasicSecurityEnum.LockPosition:	// ctrl 位置固定
						this._ext &= ~extMask;
						this._ctrl &= ~nonSelectMask;
						this._ctrl |= noMoveMask;
						break ;
					case BasicSecurityEnum.None:
					default:
						this._ext &= ~extMask;
						this._ctrl &= ~nonSelectMask;
						this._ctrl &= ~noMoveMask;
						break ;
				}
			}
		}
		/// <summary> 基本オブジェクト表示モード(_ext)</summary>
		public PreviewTypeEnum PreviewType {
			get {
				// Uses only _ext bit 0x20: set means Thumbnail, clear means Normal.
				if ((this._ext & 0x20) == 0x00) {
					return PreviewTypeEnum.Normal;
				} else {
					return PreviewTypeEnum.Thumbnail;
				}
			}
			set {
				uint noSelectMask = 0x20;
				if (value == PreviewTypeEnum.Thumbnail) {
					this._ext |= noSelectMask;
				} else {
					this._ext &= ~noSelectMask;
				}
			}
		}
		/// <summary> 線・文字色 </summary>
		internal System.Drawing.Color BrushColor {
			// _fillColor stores R, G, B, A at indexes 0–3, and the getter reorders them into
			// FromArgb(A, R, G, B). It throws if _fillColor was never assigned.
			get {
				return System.Drawing.Color.FromArgb(this._fillColor[3], this._fillColor[0], this._fillColor[1], this._fillColor[2]);
			}
			// Always replaces the array. If the current _fillStyle is None, it stores opaque white
			// whatever value is given, so FillStyle must already hold the intended style. For
			// example SetBrushData(null) sets None and then Black, which is stored as 255, 255,
			// 255, 255.
			set {
				this._fillColor = new byte[4];
				if (this._fillStyle == (int)FillStyleEnum.None) {
					this._fillColor[0] = 255;
					this._fillColor[1] = 255;
					this._fillColor[2] = 255;
					this._fillColor[3] = 255;
				} else {
					this._fillColor[0] = value.R;
					this._fillColor[1] = value.G;
					this._fillColor[2] = value.B;
					this._fillColor[3] = value.A;
				}
			}
		}
		/// <summary> ペン色 </summary>
		internal System.Drawing.Color PenColor {
			// Same byte layout as BrushColor, read from _lineColor.
			get {
				return System.Drawing.Color.FromArgb(this._lineColor[3], this._lineColor[0], this._lineColor[1], this._lineColor[2]);
			}
			// Mirrors the BrushColor setter but keys on _lineStyle being None, storing opaque
			// white in that case.
			set {
				this._lineColor = new byte[4];
				if (this._lineStyle == (int)PenStyleEnum.None) {
					this._lineColor[0] = 255;
					this._lineColor[1] = 255;
					this._lineColor[2] = 255;
					this._lineColor[3] = 255;
				} else {
					this._lineColor[0] = value.R;
					this._lineColor[1] = value.G;
					this._lineColor[2] = value.B;
					this._lineColor[3] = value.A;
				}
			}
		}

		// Internal property
		internal int FillStyle {
			get { return this._fillStyle; }
			set { this._fillStyle = value; }
		}
		internal byte[] FillColor {
			get { return this._fillColor; }
			set { this._fillColor = value; }
		}
		internal int LineStyle {
			get { return this._lineStyle; }
			set { this._lineStyle = value; }
		}
		internal byte[] LineColor {
			get { return this._lineColor; }
			set { this._lineColor = value; }
		}
		internal int LineWidth {
			get { return this._lineWidth; }
			set { this._lineWidth = value; }
		}
		internal int IconZoom {
			// Exposes _level. SetCustomFileBasicInfo derives it from the text zoom, and
			// GetCustomObject uses it as the icon zoom level and as the fallback source for a zero
			// text zoom.
			get { return this._level; }
			set { this._level = value; }
		}
		internal byte[] TextColor {
			// Bytes 0–2 are R, G, B. SetCustomFileBasicInfo writes byte 3 as 0, and
			// GetCustomObject ignores it.
			get { return this._textColor; }
			set { this._textColor = value; }
		}
		internal int LineCtrl {
			get { return this._lineCtrl; }
			set { this._lineCtrl = value; }
		}
		internal bool IsClosedLine {
			// Bit 0x01 of _lineCtrl. GetBrush returns no brush for a Line unless this bit is set.
			get { return ((this._lineCtrl & 0x01) != 0); }
			set {
				int mask = 0x01;
				if (value == true) {
					this._lineCtrl |= mask;
				} else {
					this._lineCtrl &= ~mask;
				}
			}
		}
		internal bool IsGpsLine {
			// Bit 0x02 of _lineCtrl, set or cleared on its own without touching bit 0x01.
			get { return ((this._lineCtrl & 0x02) != 0); }
			set {
				int mask = 0x02;
				if (value == true) {
					this._lineCtrl |= mask;
				} else {
					this._lineCtrl &= ~mask;
				}
			}
		}
		internal MpgCommon.PointLL[] LinePoints {
			// Holds the array reference itself, so changes the caller makes to the array
			// afterwards show through here.
			get { return this._linePoints; }
			set { this._linePoints = value; }
		}
		internal MpgCommon.PointLL RectLT {
			get { return this._rectLT; }
			set { this._rectLT = value; }
		}
		internal MpgCommon.PointLL RectRB {
			get { return this._rectRB; }
			set { this._rectRB = value; }
		}
		internal float TextZoom {
			get { return this._textZoom; }
			set  { this._textZoom = value; }
		}
		internal int IconStyle {
			get { return this._iconStyle; }
			set { this._iconStyle = value; }
		}
		internal byte[] Icon {
			get { return this._icon; }
			set { this._icon = value; }
		}
		internal MpgCommon.PointLL Offset {
			get { return this._offset; }
			set { this._offset = value; }
		}
		/// <summary> タイトル文字列</summary>
		public string Title {
			get { 
				// Replaces a null with an empty string and keeps it, so this getter never returns
				// null even after Title is assigned null; Yomi below works the same way.
				if (this._title == null) {
					this._title = "";
				}
				return this._title; 
			}
			set { 
				this._title = value; 
			}
		}
		/// <summary> ヨミ文字列.</summary>
		public string Yomi {
			get { 
				if (this._yomi == null) {
					this._yomi = "";
				}
				return this._yomi; 
			}
			set { 
				this._yomi = value; 
			}
		}
		/// <summary> タイトル・コメント・画像情報リスト</summary>
		public ArrayList RecInfo {
			// Holds CustomFileRecInfo entries. SetCustomFileBasicInfo appends to it and
			// GetCustomObject reads it to rebuild the comment and thumbnail; assigning swaps the
			// whole list reference.
			get { return this.recInfo; }
			set { this.recInfo = value; }
		}
		/// <summary> フォルダ名</summary>
		public string FolderName {
			get { return this._folderName; }
			// Produces exactly one leading slash and drops one trailing slash. For example
			// "maps/2/" becomes "/maps/2", and "/" becomes "". A null value throws at StartsWith.
			set {
				this._folderName = "";
				if (!value.StartsWith("/")) {
					this._folderName += "/";
				}
				this._folderName += value;
				if (value.EndsWith("/")) {
					this._folderName = this._folderName.Substring(0, this._folderName.Length-1);
				}
			}
		}
		
		/// <summary>
		/// Internal, so code outside the assembly can create instances only through GetInstance.
		/// </summary>
		internal CustomFileBasicInfo() {
		}
		/// <summary>
		/// CustomFileBasicInfoのインスタンスを生成する。正規なクラスの時のみインスタンスを生成
		/// </summary>
		/// <returns></returns>
		public static CustomFileBasicInfo GetInstance() {
			// セクリティチェック
			RegAltalio regAltalio = new RegAltalio();
			// Creates an instance only when CertifyOnly returns true; otherwise callers receive
			// null and must check for it.
			if (regAltalio.CertifyOnly()) {
				return new CustomFileBasicInfo();
			}
			return null;
		}
		
		/// <summary> スクリーンオブジェクトから変換して、設定する。</summary>
		/// <param name="obj">スクリーンオブジェクト </param>
		public void SetCustomFileBasicInfo(BaseObject obj, System.Drawing.PointF DPI) {
			// 若干の補正
			if (DPI.X < 30f) {
				// Clamps each axis into 30–3000 before averaging. DPI is a struct parameter, so
				// the caller's value is not changed. For example (20, 5000) becomes (30, 3000).
				DPI.X = 30f;
			}
			if (DPI.X > 3000f) {
				DPI.X = 3000f;
			}
			if (DPI.Y < 30f) {
				DPI.Y = 30f;
			}
			if (DPI.Y > 3000f) {
				DPI.Y = 3000f;
			}
			// One averaged scale serves both axes; for example (96, 100) gives 98, and the clamped
			// (30, 3000) gives 1515.
			float dpi = (DPI.X + DPI.Y)/ 2.0f;
			
			// Matches exact types only. A subclass or any other type leaves every field as it was.
			if (obj.GetType() == typeof(PolyLineObject)) {
				PolyLineObject p = (PolyLineObject)obj;
				_type = CustomObjectTypeEnum.Line;
				// ペン
				SetPenData(p.pen, dpi);
				// ブラシ
				SetBrushData(p.brush);
				// 座標系列
				_linePoints = p.Points;
				// A polyline counts as closed when it has a brush and its first and last points
				// coincide; a closed line then loses its arrow.
				if ((p.brush != null) && (p.Points[0].X == p.Points[p.Points.Length-1].X) && (p.Points[0].Y == p.Points[p.Points.Length-1].Y)) {
					IsClosedLine = true;
					ArrowLine = false;
				}
			} else if (obj.GetType() == typeof(RectangleObject)) {
				RectangleObject r = (RectangleObject)obj;
				_type = CustomObjectTypeEnum.Rectangle;
				// ペン
				SetPenData(r.pen, dpi);
				// ブラシ
				SetBrushData(r.brush);
				// 座標
				_rectLT = new MpgCommon.PointLL(r.Rect.X, r.Rect.Y);
				// Stores the bottom-right corner as origin plus size; GetCustomObject turns it
				// back into width and height by subtraction.
				_rectRB = new MpgCommon.PointLL(r.Rect.X + r.Rect.Width, r.Rect.Y + r.Rect.Height);
			} else if (obj.GetType() == typeof(EllipseObject)) {
				EllipseObject e = (EllipseObject)obj;
				_type = CustomObjectTypeEnum.Ellipse;
				// ペン
				SetPenData(e.pen, dpi);
				// ブラシ
				SetBrushData(e.brush);
				// 座標
				_rectLT = new MpgCommon.PointLL(e.Rect.X, e.Rect.Y);
				_rectRB = new MpgCommon.PointLL(e.Rect.X + e.Rect.Width, e.Rect.Y + e.Rect.Height);
			} else if (obj.GetType() == typeof(TextObject)) {
				TextObject t = (TextObject)obj;
				_type = CustomObjectTypeEnum.Text;
				// ペン
				SetPenData(t.pen, dpi);
				// ブラシ
				SetBrushData(t.brush);
				// 文字データ
				_textColor = new byte[4];
				_textColor[0] = t.TextColor.R;
				_textColor[1] = t.TextColor.G;
				_textColor[2] = t.TextColor.B;
				// The alpha byte is written as 0; GetCustomObject builds the text color from bytes
				// 0–2 only.
				_textColor[3] = 0;
				_rectLT = new MpgCommon.PointLL(t.Point.X, t.Point.Y);
				Title = t.Title;
				if (t.TitleFont != null) {
					// Zoom is the title font size in hundredths of a millimetre divided by 700,
					// the same base that GetCustomObject uses for the title font. For example size
					// 12 at 96 dpi gives 317 / 700 ≈ 0.453. The size is truncated to an int first,
					// so 12.75 counts as 12. Without a font the zoom keeps its old value, which is
					// 0 on a new instance, and the clamp below raises that to 0.3.
					_textZoom = Pixel2Himetric((int)(t.TitleFont.Size * 1.0f), dpi) / 700.0f;
				}
				// ズーム
				// 適用範囲制限
				float minZoom = 0.3f;
				float maxZoom = 1.2f;
				// Clamps the zoom into 0.3–1.2, so the level steps below see only that range.
				if (_textZoom < minZoom) {	// 最小サイズ
					_textZoom = minZoom; 
				} else if (maxZoom < _textZoom) {	// 最大サイズ
					_textZoom = maxZoom; 
				}
				// レベル設定
				if (_textZoom < minZoom) {
					_level = 0;
				} else if (_textZoom < ((maxZoom - minZoom) * 0.2f + minZoom)) {
					_level = 1;
				} else if (_textZoom < ((maxZoom - minZoom) * 0.4f + minZoom)) {
					_level = 2;
				} else if (_textZoom < ((maxZoom - minZoom) * 0.6f + minZoom)) {
					_level = 3;
				} else if (_textZoom < ((maxZoom - minZoom) * 0.8f + minZoom)) {
					_level = 4;
				} else {
					_level = 5;
				}
				// オフセット
				Offset = new MpgCommon.PointLL(Pixel2Himetric(t.Offset.X, dpi), - Pixel2Himetric(t.Offset.Y, dpi));
				// アイコン
				ImageConverter cnv = new ImageConverter();
				// The icon is kept as bytes from ImageConverter. When there is none, built-in icon
				// 0 is encoded instead, and the using block disposes that temporary bitmap.
				if (t.Icon != null) {
					_icon = (byte[])cnv.ConvertTo(t.Icon, typeof(byte[]));
				} else {
					using (Bitmap icon = GetCustomIcon(0)) {
						_icon = (byte[])cnv.ConvertTo(icon, typeof(byte[]));
					}
				}
				// サムネール画像
				if (t.Thumbnail != null) {
					CustomFileRecInfo recInfo = new CustomFileRecInfo();
					recInfo.LabelString = "画像";
					string str = t.Thumbnail.RawFormat.ToString();
					recInfo.RecInfoType = str.IndexOf("b96b3cab-0728-11d3-9d7b-0000f81ef32e") != -1 ? RecInfoTypeEnum.Bmp :
										  str.IndexOf("b96b3caf-0728-11d3-9d7b-0000f81ef32e") != -1 ? RecInfoTypeEnum.Png :
										  str.IndexOf("b96b3cb0-0728-11d3-9d7b-0000f81ef32e") != -1 ? RecInfoTypeEnum.Gif :
										  str.IndexOf("b96b3cae-0728-11d3-9d7b-0000f81ef32e") != -1 ? RecInfoTypeEnum.Jpg :
										  RecInfoTypeEnum.MultiMedia;
					ImageConverter c = new ImageConverter();
					recInfo.Buffer = (byte[])c.ConvertTo(t.Thumbnail, typeof(byte[]));
					// リストに追加
					RecInfo.Add(recInfo);
				}
				// 吹き出し
				BaloonStyle = t.BallonStyle;
				OriginStyle = t.OriginStyle;
			}
		}
		/// <summary> 独自オブジェクトを作成する。</summary>
		/// <param name="DPI">解像度(pixel/inch) 201DPIならば201</param>
		/// <returns>スクリーンオブジェクト</returns>
		public BaseObject GetCustomObject(System.Drawing.PointF DPI) {
			// 若干の補正
			if (DPI.X < 30f) { 
				DPI.X = 30f; 
			} 
			if (DPI.X > 3000f) { 
				DPI.X = 3000f; 
			}
			if (DPI.Y < 30f) { 
				DPI.Y = 30f; 
			}
			if (DPI.Y > 3000f) { 
				DPI.Y = 3000f; 
			}
			
			// 非表示
			if (NonExport) {
				// Returns before building anything while NonExport is set; an unknown _type also
				// yields null at the default case, so callers must handle null.
				return null;
			}
			// オブジェクト生成
			float dpi = (DPI.X + DPI.Y)/ 2.0f;
			switch (_type) {
				case CustomObjectTypeEnum.Line:
					PolyLineObject pl = new PolyLineObject();
					// Each call creates a fresh object, pen and brush; the points array is shared
					// with this instance rather than copied.
					pl.pen = GetPen(dpi);
					pl.brush = GetBrush();
					pl.Points = this._linePoints;
					return pl;
				case CustomObjectTypeEnum.Rectangle:
					RectangleObject r = new RectangleObject();
					r.pen = GetPen(dpi);
					r.brush = GetBrush();
					// Width and height are recomputed from the two stored corners before
					// NormalizeRect is called on the result.
					r.Rect = new MpgCommon.RectangleLL(this._rectLT.X, this._rectLT.Y, this._rectRB.X - this._rectLT.X, this._rectRB.Y - this._rectLT.Y);
					r.Rect.NormalizeRect();
					return r;
				case CustomObjectTypeEnum.Ellipse:
					EllipseObject e = new EllipseObject();
					e.pen = GetPen(dpi);
					e.brush = GetBrush();
					e.Rect = new MpgCommon.RectangleLL(this._rectLT.X, this._rectLT.Y, this._rectRB.X - this._rectLT.X, this._rectRB.Y - this._rectLT.Y);
					e.Rect.NormalizeRect();
					return e;
				case CustomObjectTypeEnum.Text:
					TextObject t = new TextObject();
					t.pen = GetPen(dpi);
					t.brush = GetBrush();
					// テキスト色
					t.TextColor = System.Drawing.Color.FromArgb(this._textColor[0], this._textColor[1], this._textColor[2]);
					// テキスト位置
					t.Point = this.RectLT;
					t.Offset = new System.Drawing.Point(Himetric2Pixel(this.Offset.X, dpi), - Himetric2Pixel(this.Offset.Y, dpi));

					// フォントサイズ補正
					if (this._textZoom == 0f) {
						float minZoom = 0.3f;
						float maxZoom = 1.2f;
						switch (this._level) {
							case 5:
								this._textZoom = maxZoom;
								break;
							case 4:
								this._textZoom = (maxZoom - minZoom) * 0.8f + minZoom;
								break;
							case 3:
								this._textZoom = (maxZoom - minZoom) * 0.6f + minZoom;
								break;
							case 2:
								this._textZoom = (maxZoom - minZoom) * 0.4f + minZoom;
								break;
							case 1:
								this._textZoom = (maxZoom - minZoom) * 0.2f + minZoom;
								break;
							case 0:
								this._textZoom = minZoom;
								break;
						}
					}
					// テキストズーム
					t.TextZoom = this._textZoom;
					t.IconZoom = (MpgCustomEnum.IconZoomLevelEnum)this._level;
					// フォント(１インチ＝72ポイント＝600Himetric→１ポイント＝8.3333・・)
					float fontSizeTitle = Himetric2Pixel(700, dpi) * this._textZoom ;
					float fontSizeComment = Himetric2Pixel(500, dpi) * this._textZoom ;
					// フォント
					t.TitleFont = new Font("MS UI Gothic", fontSizeTitle, FontStyle.Bold, GraphicsUnit.Pixel);
					t.CommentFont = new Font("MS UI Gothic", fontSizeComment, FontStyle.Regular, GraphicsUnit.Pixel);
					// アイコン
					if ((this.Icon != null) && (this.Icon.Length > 1)) {
						ImageConverter cnv = new ImageConverter();
						t.Icon = (Bitmap)cnv.ConvertFrom(this.Icon);
					} else {
						t.Icon = GetCustomIcon(this.IconStyle);
					}
					// タイトル
					t.Title = Title;
					// コメント + サムネール画像
					StringBuilder comment = new StringBuilder();
					// Rebuilds the comment and thumbnail from the records. Type 201 supplies the
					// thumbnail, taking only the first entry whose SubType is not 99. Type 2 is
					// skipped, types 1, 3, 11, 12, 21 and 22 each add "label : text", and other
					// types are ignored. For example two text records give "A : x\r\nB : y".
					foreach (CustomFileRecInfo info in this.RecInfo) {
						if (info.Type == 201) {			// 画像
							if ((info.SubType != 99) && (t.Thumbnail == null)) {	// サムネール以外、あるいは初めての場合
								ImageConverter c = new ImageConverter();
								t.Thumbnail = (Bitmap)c.ConvertFrom(info.Buffer);
							}
						} else if (info.Type == 2) {	// 住所の場合は追加しない
						} else if (
								(info.Type == 1) ||
								(info.Type == 3) ||
								(info.Type == 11) ||
								(info.Type == 12) || 
								(info.Type == 21) ||
								(info.Type == 22)) {
							string str = info.LabelString;
							str += " : ";
							str += info.BufferString;
							// 既に格納された文字列あればCR LF追加
							if (comment.Length > 0) {
								// The CR LF goes before every entry after the first, so the
								// comment has no leading or trailing break.
								str = "\r\n" + str;
							}
							comment.Append(str);
						}
					}
					// 最後にコメント格納
					t.Comment = comment.ToString();
					// 吹き出し
					t.BallonStyle = BaloonStyle;
					t.OriginStyle = OriginStyle;
					return t;
				default:
					return null;
			}
		}
		// 補助関数
		internal System.Drawing.Pen GetPen(float dpi) {
			// テキスト
			if (this._lineStyle == (int)PenStyleEnum.None) {
				// Line style None means no outline, so the object gets a null pen.
				return null;
			}
			// ペン
			System.Drawing.Pen pen = new System.Drawing.Pen(this.PenColor);
			// Width is converted from hundredths of a millimetre; for example the default 100 at
			// 96 dpi gives 3 px.
			pen.Width = Himetric2Pixel(this._lineWidth, dpi);
            switch ((PenStyleEnum)this._lineStyle) {
				case PenStyleEnum.Solid:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					break;
				case PenStyleEnum.Dash:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					break;
				case PenStyleEnum.DashDot:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
					break;
				case PenStyleEnum.DashDotDot:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
					break;
				case PenStyleEnum.Dot:
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;
				case PenStyleEnum.Transparent:
					// Transparent draws solid at alpha 128; the stored alpha byte is ignored.
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					pen.Color = System.Drawing.Color.FromArgb(128, pen.Color.R, pen.Color.G, pen.Color.B);
					break;
			}
			// Every other style is forced to full opacity, so only Transparent ever yields a
			// translucent pen.
			if (this._lineStyle != (int)PenStyleEnum.Transparent) {
				pen.Color = System.Drawing.Color.FromArgb(255, pen.Color.R, pen.Color.G, pen.Color.B);
			}
			// 線終端キャップ
			if (ArrowLine) {
				// Only the end cap depends on stored state (ArrowLine); the start cap, dash cap
				// and line join are fixed.
				pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
			} else {
				pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
			}
			// 線開始キャップ
			pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
			// 点線キャップ
			pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
			// 連続線つなぎ
			pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
			return pen;
		}
		private void SetPenData(System.Drawing.Pen pen, float dpi) {
			if (pen == null) {
				// A missing pen stores style None, and because of that the PenColor setter stores
				// opaque white rather than black.
				_lineStyle = (int)PenStyleEnum.None;
				PenColor = System.Drawing.Color.Black;
				return ;
			}
			// ペン色
			PenColor = GetColorToBrush(pen.Brush, System.Drawing.Color.Black);
			// 線幅
			LineWidth = Pixel2Himetric((int)pen.Width, dpi);
			// ペットタイプ
			_lineStyle = (int)PenStyleEnum.Solid;
			// Starts from Solid, so Custom and any unlisted dash style stay Solid.
			switch (pen.DashStyle) {
				case System.Drawing.Drawing2D.DashStyle.Solid:
					_lineStyle = (int)PenStyleEnum.Solid;
					break;
				case System.Drawing.Drawing2D.DashStyle.Dash:
					_lineStyle = (int)PenStyleEnum.Dash;
					break;
				case System.Drawing.Drawing2D.DashStyle.DashDot:
					_lineStyle = (int)PenStyleEnum.DashDot;
					break;
				case System.Drawing.Drawing2D.DashStyle.DashDotDot:
					_lineStyle = (int)PenStyleEnum.DashDotDot;
					break;
				case System.Drawing.Drawing2D.DashStyle.Dot:
					_lineStyle = (int)PenStyleEnum.Dot;
					break;
				case System.Drawing.Drawing2D.DashStyle.Custom:
				default:
					break;
			}
			// Any alpha below 255 overrides the dash style with Transparent. GetPen then draws
			// solid at alpha 128, so a translucent dashed pen comes back solid.
			if (PenColor.A < 255) {
				_lineStyle = (int)PenStyleEnum.Transparent;
			}
			// 線終端キャップ
			ArrowLine = (pen.EndCap == System.Drawing.Drawing2D.LineCap.ArrowAnchor);
		}
		internal System.Drawing.Brush GetBrush() {
			// テキスト
			if (this.Type == CustomObjectTypeEnum.Line && IsClosedLine != true) {
				return null;
			}
			System.Drawing.Brush brush = null;
			FillStyleEnum fillStyle = (FillStyleEnum)this.FillStyle;
			if (fillStyle == FillStyleEnum.None) {		// ブラシ情報なし
				return null;
            }
			// ブラシ
			switch (fillStyle) {
				case FillStyleEnum.Nomal:			// パターン：塗りつぶし
					System.Drawing.Color solidColor = System.Drawing.Color.FromArgb(255,
																					this.BrushColor.R,
																					this.BrushColor.G,
																					this.BrushColor.B);
					brush = new SolidBrush(solidColor);
					break;
				case FillStyleEnum.Transparent:		// パターン：空白
					System.Drawing.Color transparentColor = System.Drawing.Color.FromArgb(128,
																					       this.BrushColor.R,
																					       this.BrushColor.G,
																					       this.BrushColor.B);
					brush = new SolidBrush(transparentColor);
					break;
				default:							// その他
					System.Drawing.Color hatchColor = System.Drawing.Color.FromArgb(255,
			                                                                        this.BrushColor.R,
			                                                                        this.BrushColor.G,
			                                                                        this.BrushColor.B);
					HatchStyle style = FillStyle2HatchStyle(this.FillStyle);
					brush = new HatchBrush(style, hatchColor, System.Drawing.Color.Transparent);
					break;
			}
			return brush;
		}

		private void SetBrushData(System.Drawing.Brush brush) {
			// A missing brush stores fill style None, and through the BrushColor setter, opaque
			// white.
			if (brush == null) {
				FillStyle = (int)FillStyleEnum.None;
				BrushColor = System.Drawing.Color.Black;
				return ;
			}
			// ブラシ色
			BrushColor = GetColorToBrush(brush, System.Drawing.Color.White);
			// A translucent color takes precedence over the brush type and gives Transparent. A
			// hatch brush maps through HatchStyle2FillStyle, and every other brush counts as a
			// plain fill.
			if (BrushColor.A < 255) {
				FillStyle = (int)FillStyleEnum.Transparent;
			} else if (brush.GetType() == typeof(System.Drawing.Drawing2D.HatchBrush)) {
				System.Drawing.Drawing2D.HatchBrush h = (System.Drawing.Drawing2D.HatchBrush)brush;
				// ブラシ種類
				FillStyle = HatchStyle2FillStyle(h.HatchStyle);
			} else {
				FillStyle = (int)FillStyleEnum.Nomal;
			}
		}

		private int Himetric2Pixel(int n, float dpi) {
			// There are 2540 hundredths of a millimetre per inch. The cast truncates toward zero;
			// for example 100 at 96 dpi is 3.78, which becomes 3.
			return (int)(dpi * n / 2540f);
		}
		private int Pixel2Himetric(int n, float dpi) {
			// The inverse conversion, also truncating. For example 3 px at 96 dpi gives 79, so a
			// round trip from 100 comes back as 79.
			return (int)(n * 2540f / dpi);
		}
		private Bitmap GetCustomIcon(int idx) {
			// Indexes 0–79 select a built-in icon, and any other index falls back to icon 0. Each
			// call returns a new Bitmap that the caller must dispose.
			switch (idx) {
				case 0: return MpgCustom.Properties.Resources.cm000.ToBitmap();
				case 1: return MpgCustom.Properties.Resources.cm001.ToBitmap();
				case 2: return MpgCustom.Properties.Resources.cm002.ToBitmap();
				case 3: return MpgCustom.Properties.Resources.cm003.ToBitmap();
				case 4: return MpgCustom.Properties.Resources.cm004.ToBitmap();
				case 5: return MpgCustom.Properties.Resources.cm005.ToBitmap();
				case 6: return MpgCustom.Properties.Resources.cm006.ToBitmap();
				case 7: return MpgCustom.Properties.Resources.cm007.ToBitmap();
				case 8: return MpgCustom.Properties.Resources.cm008.ToBitmap();
				case 9: return MpgCustom.Properties.Resources.cm009.ToBitmap();
				case 10: return MpgCustom.Properties.Resources.cm010.ToBitmap();
				case 11: return MpgCustom.Properties.Resources.cm011.ToBitmap();
				case 12: return MpgCustom.Properties.Resources.cm012.ToBitmap();
				case 13: return MpgCustom.Properties.Resources.cm013.ToBitmap();
				case 14: return MpgCustom.Properties.Resources.cm014.ToBitmap();
				case 15: return MpgCustom.Properties.Resources.cm015.ToBitmap();
				case 16: return MpgCustom.Properties.Resources.cm016.ToBitmap();
				case 17: return MpgCustom.Properties.Resources.cm017.ToBitmap();
				case 18: return MpgCustom.Properties.Resources.cm018.ToBitmap();
				case 19: return MpgCustom.Properties.Resources.cm019.ToBitmap();
				case 20: return MpgCustom.Properties.Resources.cm020.ToBitmap();
				case 21: return MpgCustom.Properties.Resources.cm021.ToBitmap();
				case 22: return MpgCustom.Properties.Resources.cm022.ToBitmap();
				case 23: return MpgCustom.Properties.Resources.cm023.ToBitmap();
				case 24: return MpgCustom.Properties.Resources.cm024.ToBitmap();
				case 25: return MpgCustom.Properties.Resources.cm025.ToBitmap();
				case 26: return MpgCustom.Properties.Resources.cm026.ToBitmap();
				case 27: return MpgCustom.Properties.Resources.cm027.ToBitmap();
				case 28: return MpgCustom.Properties.Resources.cm028.ToBitmap();
				case 29: return MpgCustom.Properties.Resources.cm029.ToBitmap();
				case 30: return MpgCustom.Properties.Resources.cm030.ToBitmap();
				case 31: return MpgCustom.Properties.Resources.cm031.ToBitmap();
				case 32: return MpgCustom.Properties.Resources.cm032.ToBitmap();
				case 33: return MpgCustom.Properties.Resources.cm033.ToBitmap();
				case 34: return MpgCustom.Properties.Resources.cm034.ToBitmap();
				case 35: return MpgCustom.Properties.Resources.cm035.ToBitmap();
				case 36: return MpgCustom.Properties.Resources.cm036.ToBitmap();
				case 37: return MpgCustom.Properties.Resources.cm037.ToBitmap();
				case 38: return MpgCustom.Properties.Resources.cm038.ToBitmap();
				case 39: return MpgCustom.Properties.Resources.cm039.ToBitmap();
				case 40: return MpgCustom.Properties.Resources.cm040.ToBitmap();
				case 41: return MpgCustom.Properties.Resources.cm041.ToBitmap();
				case 42: return MpgCustom.Properties.Resources.cm042.ToBitmap();
				case 43: return MpgCustom.Properties.Resources.cm043.ToBitmap();
				case 44: return MpgCustom.Properties.Resources.cm044.ToBitmap();
				case 45: return MpgCustom.Properties.Resources.cm045.ToBitmap();
				case 46: return MpgCustom.Properties.Resources.cm046.ToBitmap();
				case 47: return MpgCustom.Properties.Resources.cm047.ToBitmap();
				case 48: return MpgCustom.Properties.Resources.cm048.ToBitmap();
				case 49: return MpgCustom.Properties.Resources.cm049.ToBitmap();
				case 50: return MpgCustom.Properties.Resources.cm050.ToBitmap();
				case 51: return MpgCustom.Properties.Resources.cm051.ToBitmap();
				case 52: return MpgCustom.Properties.Resources.cm052.ToBitmap();
				case 53: return MpgCustom.Properties.Resources.cm053.ToBitmap();
				case 54: return MpgCustom.Properties.Resources.cm054.ToBitmap();
				case 55: return MpgCustom.Properties.Resources.cm055.ToBitmap();
				case 56: return MpgCustom.Properties.Resources.cm056.ToBitmap();
				case 57: return MpgCustom.Properties.Resources.cm057.ToBitmap();
				case 58: return MpgCustom.Properties.Resources.cm058.ToBitmap();
				case 59: return MpgCustom.Properties.Resources.cm059.ToBitmap();
				case 60: return MpgCustom.Properties.Resources.cm060.ToBitmap();
				case 61: return MpgCustom.Properties.Resources.cm061.ToBitmap();
				case 62: return MpgCustom.Properties.Resources.cm062.ToBitmap();
				case 63: return MpgCustom.Properties.Resources.cm063.ToBitmap();
				case 64: return MpgCustom.Properties.Resources.cm064.ToBitmap();
				case 65: return MpgCustom.Properties.Resources.cm065.ToBitmap();
				case 66: return MpgCustom.Properties.Resources.cm066.ToBitmap();
				case 67: return MpgCustom.Properties.Resources.cm067.ToBitmap();
				case 68: return MpgCustom.Properties.Resources.cm068.ToBitmap();
				case 69: return MpgCustom.Properties.Resources.cm069.ToBitmap();
				case 70: return MpgCustom.Properties.Resources.cm070.ToBitmap();
				case 71: return MpgCustom.Properties.Resources.cm071.ToBitmap();
				case 72: return MpgCustom.Properties.Resources.cm072.ToBitmap();
				case 73: return MpgCustom.Properties.Resources.cm073.ToBitmap();
				case 74: return MpgCustom.Properties.Resources.cm074.ToBitmap();
				case 75: return MpgCustom.Properties.Resources.cm075.ToBitmap();
				case 76: return MpgCustom.Properties.Resources.cm076.ToBitmap();
				case 77: return MpgCustom.Properties.Resources.cm077.ToBitmap();
				case 78: return MpgCustom.Properties.Resources.cm078.ToBitmap();
				case 79: return MpgCustom.Properties.Resources.cm079.ToBitmap();
			}
			return MpgCustom.Properties.Resources.cm000.ToBitmap();
		}

		private System.Drawing.Color GetColorToBrush(Brush brush, System.Drawing.Color color) {
			System.Drawing.Color result = color;
			// Reduces a brush to one color: the first gradient color, the first surround color,
			// the hatch foreground or the solid color. Any other brush type returns the given
			// fallback.
			if (brush.GetType() == typeof(System.Drawing.Drawing2D.LinearGradientBrush)) {
				System.Drawing.Drawing2D.LinearGradientBrush l = (System.Drawing.Drawing2D.LinearGradientBrush)brush;
				result = l.LinearColors[0];
			} else if (brush.GetType() == typeof(System.Drawing.Drawing2D.PathGradientBrush)) {
				System.Drawing.Drawing2D.PathGradientBrush p = (System.Drawing.Drawing2D.PathGradientBrush)brush;
				result = p.SurroundColors[0];
			} else if (brush.GetType() == typeof(System.Drawing.Drawing2D.HatchBrush)) {
				System.Drawing.Drawing2D.HatchBrush h = (System.Drawing.Drawing2D.HatchBrush)brush;
				result = h.ForegroundColor;
			} else if (brush.GetType() == typeof(System.Drawing.SolidBrush)) {
				System.Drawing.SolidBrush s = (System.Drawing.SolidBrush)brush;
				result = s.Color;
			}
			return result;
		}
		private System.Drawing.Drawing2D.HatchStyle FillStyle2HatchStyle(int value) {
			System.Drawing.Drawing2D.HatchStyle result = System.Drawing.Drawing2D.HatchStyle.Percent05;
			// Codes 2–49 map one-to-one onto hatch styles; any other code falls back to Percent05.
			switch (value) {
				case 2:		result = System.Drawing.Drawing2D.HatchStyle.Percent05;	break;
				case 3:		result = System.Drawing.Drawing2D.HatchStyle.Percent10;	break;
				case 4:		result = System.Drawing.Drawing2D.HatchStyle.Percent20;	break;
				case 5:		result = System.Drawing.Drawing2D.HatchStyle.Percent25;	break;
				case 6:		result = System.Drawing.Drawing2D.HatchStyle.Percent30;	break;
				case 7:		result = System.Drawing.Drawing2D.HatchStyle.Percent40;	break;
				case 8:		result = System.Drawing.Drawing2D.HatchStyle.Percent50;	break;
				case 9:		result = System.Drawing.Drawing2D.HatchStyle.Percent60;	break;
				case 10:	result = System.Drawing.Drawing2D.HatchStyle.Percent70;	break;
				case 11:	result = System.Drawing.Drawing2D.HatchStyle.Percent75;	break;
				case 12:	result = System.Drawing.Drawing2D.HatchStyle.Percent80;	break;
				case 13:	result = System.Drawing.Drawing2D.HatchStyle.Percent90;	break;
				case 14:	result = System.Drawing.Drawing2D.HatchStyle.LightDownwardDiagonal;	break;
				case 15:	result = System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal;	break;
				case 16:	result = System.Drawing.Drawing2D.HatchStyle.DarkDownwardDiagonal;	break;
				case 17:	result = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal;	break;
				case 18:	result = System.Drawing.Drawing2D.HatchStyle.WideDownwardDiagonal;	break;
				case 19:	result = System.Drawing.Drawing2D.HatchStyle.WideUpwardDiagonal;	break;
				case 20:	result = System.Drawing.Drawing2D.HatchStyle.Vertical;	break;
				case 21:	result = System.Drawing.Drawing2D.HatchStyle.Horizontal;	break;
				case 22:	result = System.Drawing.Drawing2D.HatchStyle.LightVertical;	break;
				case 23:	result = System.Drawing.Drawing2D.HatchStyle.LightHorizontal;	break;
				case 24:	result = System.Drawing.Drawing2D.HatchStyle.DarkVertical;	break;
				case 25:	result = System.Drawing.Drawing2D.HatchStyle.DarkHorizontal;	break;
				case 26:	result = System.Drawing.Drawing2D.HatchStyle.DashedDownwardDiagonal;	break;
				case 27:	result = System.Drawing.Drawing2D.HatchStyle.DashedUpwardDiagonal;	break;
				case 28:	result = System.Drawing.Drawing2D.HatchStyle.DashedHorizontal;	break;
				case 29:	result = System.Drawing.Drawing2D.HatchStyle.DashedVertical;	break;
				case 30:	result = System.Drawing.Drawing2D.HatchStyle.SmallConfetti;	break;
				case 31:	result = System.Drawing.Drawing2D.HatchStyle.LargeConfetti;	break;
				case 32:	result = System.Drawing.Drawing2D.HatchStyle.ZigZag;	break;
				case 33:	result = System.Drawing.Drawing2D.HatchStyle.Wave;	break;
				case 34:	result = System.Drawing.Drawing2D.HatchStyle.DiagonalBrick;	break;
				case 35:	result = System.Drawing.Drawing2D.HatchStyle.HorizontalBrick;	break;
				case 36:	result = System.Drawing.Drawing2D.HatchStyle.Weave;	break;
				case 37:	result = System.Drawing.Drawing2D.HatchStyle.Plaid;	break;
				case 38:	result = System.Drawing.Drawing2D.HatchStyle.Divot;	break;
				case 39:	result = System.Drawing.Drawing2D.HatchStyle.DottedGrid;	break;
				case 40:	result = System.Drawing.Drawing2D.HatchStyle.DottedDiamond;	break;
				case 41:	result = System.Drawing.Drawing2D.HatchStyle.Shingle;	break;
				case 42:	result = System.Drawing.Drawing2D.HatchStyle.Trellis;	break;
				case 43:	result = System.Drawing.Drawing2D.HatchStyle.Sphere;	break;
				case 44:	result = System.Drawing.Drawing2D.HatchStyle.SmallGrid;	break;
				case 45:	result = System.Drawing.Drawing2D.HatchStyle.Cross;	break;
				case 46:	result = System.Drawing.Drawing2D.HatchStyle.SmallCheckerBoard;	break;
				case 47:	result = System.Drawing.Drawing2D.HatchStyle.LargeCheckerBoard;	break;
				case 48:	result = System.Drawing.Drawing2D.HatchStyle.OutlinedDiamond;	break;
				case 49:	result = System.Drawing.Drawing2D.HatchStyle.SolidDiamond;	break;
			}
			return result;
		}
		private int HatchStyle2FillStyle(System.Drawing.Drawing2D.HatchStyle style) {
			int result = (int)FillStyleEnum.Nomal;
			// Inverse of FillStyle2HatchStyle, so codes 2–49 survive a round trip. An unlisted
			// hatch style yields Nomal, which GetBrush turns into a solid fill.
			switch (style) {
				case HatchStyle.Percent05:		result = 2;	break;
				case HatchStyle.Percent10:		result = 3;	break;
				case HatchStyle.Percent20:		result = 4;	break;
				case HatchStyle.Percent25:		result = 5;	break;
				case HatchStyle.Percent30:		result = 6;	break;
				case HatchStyle.Percent40:		result = 7;	break;
				case HatchStyle.Percent50:		result = 8;	break;
				case HatchStyle.Percent60:		result = 9;	break;
				case HatchStyle.Percent70:		result = 10;	break;
				case HatchStyle.Percent75:		result = 11;	break;
				case HatchStyle.Percent80:		result = 12;	break;
				case HatchStyle.Percent90:		result = 13;	break;
				case HatchStyle.LightDownwardDiagonal:		result = 14;	break;
				case HatchStyle.LightUpwardDiagonal:		result = 15;	break;
				case HatchStyle.DarkDownwardDiagonal:		result = 16;	break;
				case HatchStyle.DarkUpwardDiagonal:		result = 17;	break;
				case HatchStyle.WideDownwardDiagonal:		result = 18;	break;
				case HatchStyle.WideUpwardDiagonal:		result = 19;	break;
				case HatchStyle.Vertical:		result = 20;	break;
				case HatchStyle.Horizontal:		result = 21;	break;
				case HatchStyle.LightVertical:		result = 22;	break;
				case HatchStyle.LightHorizontal:		result = 23;	break;
				case HatchStyle.DarkVertical:		result = 24;	break;
				case HatchStyle.DarkHorizontal:		result = 25;	break;
				case HatchStyle.DashedDownwardDiagonal:		result = 26;	break;
				case HatchStyle.DashedUpwardDiagonal:		result = 27;	break;
				case HatchStyle.DashedHorizontal:		result = 28;	break;
				case HatchStyle.DashedVertical:		result = 29;	break;
				case HatchStyle.SmallConfetti:		result = 30;	break;
				case HatchStyle.LargeConfetti:		result = 31;	break;
				case HatchStyle.ZigZag:		result = 32;	break;
				case HatchStyle.Wave:		result = 33;	break;
				case HatchStyle.DiagonalBrick:		result = 34;	break;
				case HatchStyle.HorizontalBrick:		result = 35;	break;
				case HatchStyle.Weave:		result = 36;	break;
				case HatchStyle.Plaid:		result = 37;	break;
				case HatchStyle.Divot:		result = 38;	break;
				case HatchStyle.DottedGrid:		result = 39;	break;
				case HatchStyle.DottedDiamond:		result = 40;	break;
				case HatchStyle.Shingle:		result = 41;	break;
				case HatchStyle.Trellis:		result = 42;	break;
				case HatchStyle.Sphere:		result = 43;	break;
				case HatchStyle.SmallGrid:		result = 44;	break;
				case HatchStyle.Cross:		result = 45;	break;
				case HatchStyle.SmallCheckerBoard:		result = 46;	break;
				case HatchStyle.LargeCheckerBoard:		result = 47;	break;
				case HatchStyle.OutlinedDiamond:		result = 48;	break;
				case HatchStyle.SolidDiamond:		result = 49;	break;
			}
			return result;
		}
	}
}
