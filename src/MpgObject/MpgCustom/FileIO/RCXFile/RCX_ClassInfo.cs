/*
 * Holds one class record of an RCX file as raw class bytes and a label string. The label's encoded
 * length determines the record size that RCXHelper computes.
 */
namespace MpgCustom.CustomFile
{
    /// <summary>
    /// RCX用カスタムクラス情報クラス
    /// </summary>
    class CustomFileClassInfo
    {
        private byte[] _basicClass;
        private string _label;

        internal byte[] BasicClass
        {
            get { return _basicClass; }
            set { _basicClass = value; }
        }
        internal string Label
        {
            get { return _label; }
            set { _label = value; }
        }
    }
}
