/*
 * Reads and writes a whole RCM4 file: a header, the basic-info records, an Int32 class count and
 * the class records. Reading keeps only records whose Folder[0] is 1 and classes whose
 * BasicClass[0] is 1, so a read-then-write round trip drops the rest. Writing emits the class
 * count from CustomInfo.Count.
 */
using System;
using System.IO;
using System.Collections;
using MpgCustom.CustomFile;

namespace MpgCustom.RCM4
{
	// ************************* 波形データのオブジェクトへの変換クラス *************************
	internal class RCM4FileObject:CustomFileBase
	{
		// ************************* ファイルデータの読込 *************************
		internal override CustomFileObject Read( BinaryReader br )
		{
			CustomFileObject obj = new CustomFileObject();

			RCM4Header header = new RCM4Header();
			// obj.ObjCount is used just after this call to bound the record loop, so the header
			// must be read first.
			header.Read(br,obj);

			RCM4BaseObject baseObj = new RCM4BaseObject();
			ArrayList BasicInfo = new ArrayList();

			for( int i=0; i<obj.ObjCount; i++ )
			{
				CustomFileBasicInfo info = baseObj.Read(br);
				if( info.Folder[0] == 1 )	BasicInfo.Add(info);
			}
			obj.BasicInfo = BasicInfo;

			// Stored on obj as read, before filtering, so it can exceed CustomInfo.Count.
			obj.ClassCount = br.ReadInt32();
			RCM4ClassInfo classInfo = new RCM4ClassInfo();
			ArrayList CustomInfo = new ArrayList();
			for( int i=0; i<obj.ClassCount; i++ )
			{
				CustomFileClassInfo info = classInfo.Read(br);
				if( info.BasicClass[0] == 1 )	CustomInfo.Add(info);
			}
			obj.CustomInfo = CustomInfo;

			return obj;
		}

		// ************************* ファイルデータの書込 *************************
		internal override void Write( BinaryWriter bw, CustomFileObject obj )
		{
			RCM4Header header = new RCM4Header();
			header.Write(bw,obj);

			RCM4BaseObject baseObj = new RCM4BaseObject();
			ArrayList BasicInfo = new ArrayList();
			foreach( CustomFileBasicInfo info in obj.BasicInfo )
			{
				baseObj.Write(bw, info );
			}

			bw.Write(obj.CustomInfo.Count);
			RCM4ClassInfo classInfo = new RCM4ClassInfo();
			foreach( CustomFileClassInfo info in obj.CustomInfo )
			{
				classInfo.Write(bw, info, obj.Encode);
			}
		}
	}
}
