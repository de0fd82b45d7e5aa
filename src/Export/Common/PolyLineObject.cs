/*
 * Extends BaseObject with an array of PointLL vertices for a polyline shape.
 */
using MpgCustom.CustomFile;
using MpgCommon;

namespace MpgCustom
{
	/// <summary>
	/// PolyLineObject の概要の説明です。
	/// </summary>
	public class PolyLineObject : BaseObject
	{
		private MpgCommon.PointLL[] _points;
		public MpgCommon.PointLL[] Points
		{
			get{return _points;}
			set{_points = value;}
		}
	}
}
