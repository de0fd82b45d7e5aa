// スタブ: メーカー共通ライブラリ MpgCommon の代替。MpgCustom が使う RectangleLL のみ。
namespace MpgCommon
{
	/// <summary>
	/// 経緯度座標の矩形
	/// </summary>
	public class RectangleLL
	{
		private int _x;
		private int _y;
		private int _width;
		private int _height;

		public int X
		{
			get{ return _x; }
			set{ _x = value; }
		}

		public int Y
		{
			get{ return _y; }
			set{ _y = value; }
		}

		public int Width
		{
			get{ return _width; }
			set{ _width = value; }
		}

		public int Height
		{
			get{ return _height; }
			set{ _height = value; }
		}

		public RectangleLL(int x, int y, int width, int height)
		{
			_x = x;
			_y = y;
			_width = width;
			_height = height;
		}

		/// <summary>
		/// 幅・高さが負の場合、原点を移して正の値にする
		/// </summary>
		public void NormalizeRect()
		{
			if(_width < 0)
			{
				_x += _width;
				_width = -_width;
			}
			if(_height < 0)
			{
				_y += _height;
				_height = -_height;
			}
		}
	}
}
