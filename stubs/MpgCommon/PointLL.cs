// スタブ: メーカー共通ライブラリ MpgCommon の代替。MpgCustom が使う PointLL のみ。
namespace MpgCommon
{
	/// <summary>
	/// 経緯度座標(ファイルには32ビット整数で書かれる)
	/// </summary>
	public class PointLL
	{
		private int _x;
		private int _y;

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

		public PointLL()
		{
		}

		public PointLL(int x, int y)
		{
			_x = x;
			_y = y;
		}
	}
}
