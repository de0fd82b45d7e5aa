/*
 * Reads and writes the RCM3 layout: a header, the basic-info records, an Int32 class count and
 * then the class records. Reading filters both lists only when two specific classes are present.
 * Writing emits the lists as held and takes the class count from CustomInfo.Count, so the header
 * has to go out first.
 */
using System;
using System.IO;
using System.Collections;
using MpgCustom.CustomFile;

namespace MpgCustom.RCM3
{
	// ************************* 波形データのオブジェクトへの変換クラス *************************
	internal class RCM3FileObject:CustomFileBase
	{
		// ************************* ファイルデータの読込 *************************
		internal override CustomFileObject Read( BinaryReader br )
		{
			CustomFileObject obj = new CustomFileObject();

			RCM3Header header = new RCM3Header();
			// obj.ObjCount is read right after this call and bounds the record loop, so the header
			// must be read before any record.
			header.Read(br,obj);

			RCM3BaseObject baseObj = new RCM3BaseObject();
			ArrayList BasicInfo = new ArrayList();

			for( int i=0; i<obj.ObjCount; i++ )
			{
				CustomFileBasicInfo info = baseObj.Read(br);
				BasicInfo.Add(info);
			}

			int classCount = br.ReadInt32();
			bool CustomCflag = false;
			bool PlanCflag = false;
			RCM3ClassInfo classInfo = new RCM3ClassInfo();
			ArrayList ClassInfo = new ArrayList();
			for( int i=0; i<classCount; i++ )
			{
				CustomFileClassInfo info = classInfo.Read(br);

				// The two flags record whether classes with these exact byte and label pairs
				// exist. Filtering happens only when both are found.
				if( info.BasicClass[1] == 0
						&& info.BasicClass[0] == 0x01
						&& info.Label == "カスタム情報" )
				{
					CustomCflag = true;
				}
				if( info.BasicClass[1] == 0
						&& info.BasicClass[0] == 0x02
						&& info.Label == "新規プラン" )
				{
					PlanCflag = true;
				}
				ClassInfo.Add(info);
			}
			// Example: when both labels are found, a record whose Folder[0] is 0 is dropped. When
			// either label is missing, every record and class is kept.
			if( CustomCflag && PlanCflag != false )
			{
				foreach( CustomFileBasicInfo info in BasicInfo )
				{
					if( info.Folder[0] == 1 )	obj.BasicInfo.Add(info);
				}
				foreach( CustomFileClassInfo info in ClassInfo )
				{
					if( info.BasicClass[0] == 1 )	obj.CustomInfo.Add(info);
				}
			}
			else
			{
				obj.BasicInfo = BasicInfo;
				obj.CustomInfo = ClassInfo;
			}

			return obj;
		}

		// ************************* ファイルデータの書込 *************************
		internal override void Write( BinaryWriter bw, CustomFileObject obj )
		{
			RCM3Header header = new RCM3Header();
			header.Write(bw,obj);

			RCM3BaseObject baseObj = new RCM3BaseObject();
			ArrayList BasicInfo = new ArrayList();
			foreach( CustomFileBasicInfo info in obj.BasicInfo )
			{
				baseObj.Write(bw, info );
			}

			// The class count goes first as an Int32, so Read's classCount loop matches this list.
			bw.Write(obj.CustomInfo.Count);
			RCM3ClassInfo classInfo = new RCM3ClassInfo();
			foreach( CustomFileClassInfo info in obj.CustomInfo )
			{
				classInfo.Write(bw, info);
			}
		}
	}
}
