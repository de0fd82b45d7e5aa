using System;
using System.IO;
using MpgCustom;
using MpgCustom.CustomFile;


namespace MpgCustom.RCM4
{
	internal class RCM4ClassInfo
	{
		public RCM4ClassInfo()
		{
		}

		#region Read
		internal CustomFileClassInfo Read(BinaryReader br)
		{
            CustomFileClassInfo obj = new CustomFileClassInfo();
			

			obj.BasicClass = br.ReadBytes(16);	//Basic Class
			br.ReadBytes(4);					//未使用
			//--basec class--
			obj.Label = br.ReadString();		//Label
			br.ReadString();					//Text

			int wFlash;
			
			br.ReadInt32();						//dashPattern

			//--image--
			wFlash = br.ReadInt32();			//ImageDataSize
			if(wFlash>0)
			{
				br.ReadBytes(wFlash);
			}

			wFlash = br.ReadInt32();			//mask
			if(wFlash>0)
			{
                br.ReadBytes(wFlash);			//maksdata				
			}
			//--/image--

			return obj;
		}
		#endregion

        #region Write
		/// <summary>
		/// ClassInfo を ファイルに書き込む
		/// </summary>
		internal void Write(BinaryWriter bw, CustomFileClassInfo obj, System.Text.Encoding enc)
		{
			//BasicClass
			bw.Write(obj.BasicClass);
			//未使用
			bw.Write(new byte[4]);
			//Label
			bw.Write(obj.Label);
			//Text
			bw.Write("");
			//dashPattern
			bw.Write((UInt32)0);

			//image
			bw.Write((UInt32)0);
			//mask
			bw.Write((UInt32)0);
        }
        #endregion




	}
}
