/*
 * Plain data holders with no logic: BaseObject carries an identifier plus a pen and brush, and
 * EllipseObject adds a bounding rectangle.
 */
using System.Runtime.InteropServices;	// Blob

namespace MpgCustom
{
	// ************************* 基本オブジェクト *************************
	public class BaseObject
	{
		private System.Drawing.Pen _pen;
		private System.Drawing.Brush _brush;
		/// <summary>
		/// Starts as an empty string, so ID is not null until a caller assigns null.
		/// </summary>
		private string				id = "";

		public string ID
		{
			get{ return id; }
			set{ id=value; }
		}

		public System.Drawing.Pen pen
		{
			get{ return _pen; }
			set{ _pen=value; }
		}

		public System.Drawing.Brush brush
		{
			get{ return _brush; }
			set{ _brush=value; }
		}
	}

	// ************************* 楕円オブジェクトクラス *************************
	public class EllipseObject:BaseObject
	{
		private MpgCommon.RectangleLL _rect;

		public MpgCommon.RectangleLL Rect
		{
			get{ return _rect; }
			set{ _rect= value; }
		}
	}
}
