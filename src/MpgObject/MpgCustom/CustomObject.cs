/*
 * Defines a rectangle object that extends BaseObject with a single settable RectangleLL value.
 */
using MpgCommon;


namespace MpgCustom
{
    /// <summary>
    /// 矩形クラス
    /// </summary>
    public class RectangleObject : BaseObject
    {
        private RectangleLL _rect;

        public RectangleLL Rect
        {
            get { return _rect; }
            set { _rect = value; }
        }
    }
}
