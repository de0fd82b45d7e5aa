/*
 * Abstract contract for format handlers: Read builds a CustomFileObject from a binary stream, and
 * Write serializes one back.
 */
using System.IO;

namespace MpgCustom.CustomFile
{
	// ************************ カスタム情報ファイルのベースクラス ************************
	internal abstract class CustomFileBase
	{
		internal abstract CustomFileObject Read(BinaryReader br);
		internal abstract void Write(BinaryWriter bw, CustomFileObject obj);
	}
}
