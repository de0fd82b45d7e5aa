/*
 * Converts between numeric folder paths and slash-separated folder names. SetFolderName maps class
 * entries to labels keyed by dash-joined id paths, then appends those labels to each record's
 * FolderName. MakeCustomFileClassInfoArray goes the other way: it splits each FolderName, lets
 * DirectoryManager assign ids and class entries, and writes the resulting path into the record's
 * Folder. Non-RCX layouts keep a top-level value in byte 0, so their ids start at index 1.
 */
using System;
using System.Collections;

namespace MpgCustom.CustomFile
{
	/// <summary>
	/// CustomFileFolderManager の概要の説明です。
	/// </summary>
	internal class CustomFileFolderManager
	{
		internal void SetFolderName(ArrayList basicInfoArr, ArrayList classInfoArr, FileVersionEnum fileType)
		{
			Hashtable labelTable = new Hashtable();
			int startIndex = 0;

			if(fileType == FileVersionEnum.RCX)
			{
				startIndex = 0;
			}
			else
			{
				startIndex = 1;
			}

			for(int i = startIndex; i < 15; i++)
			{
				foreach(CustomFileClassInfo cInfo in classInfoArr)
				{
					if(cInfo.BasicClass[i] != 0)
					{
						// Only an entry whose path ends at level i gives a label. Example: non-RCX
						// BasicClass 1,2,3,0 at i = 2 gives key "2-3".
						if(cInfo.BasicClass[i+1] == 0)
						{
							string iKey = "";
							for(int j = startIndex; j <= i; j++)
							{
								if(j > startIndex)
								{
									iKey += "-";
								}
								iKey += cInfo.BasicClass[j];
							}
							labelTable[iKey] = cInfo.Label;
						}
					}
				}
			}

			for(int i = 0; i < basicInfoArr.Count; i++)
			{
				CustomFileBasicInfo cInfo = (CustomFileBasicInfo)basicInfoArr[i];
				string mKey = "";
				for(int j = startIndex; j < 15; j++)
				{
					if(cInfo.Folder[j] == 0)
					{
						break;
					}
					else
					{
						if(j > startIndex)
						{
							mKey += "-";
						}
						mKey += cInfo.Folder[j];
						// Labels build up level by level: Folder 1,2,3,0 yields "/" plus the label
						// of "2", then "/" plus the label of "2-3". FolderName is appended to, not
						// reset.
						cInfo.FolderName += "/" + labelTable[mKey];
					}
				}
				basicInfoArr[i] = cInfo;
			}
		}

		
		internal ArrayList MakeCustomFileClassInfoArray(ArrayList basicInfoArray, FileVersionEnum fileVer)
		{
			ArrayList classInfoArr = new ArrayList();

			if(fileVer != FileVersionEnum.RCX)
			{
				// Non-RCX results always start with two fixed top-level entries with ids 1 and 2,
				// and MakeDir places user folders under 1.
				CustomFileClassInfo cInfo = new CustomFileClassInfo();
				cInfo.BasicClass = new Byte[16];
				cInfo.BasicClass[0] = 1;
				cInfo.Label = "カスタム情報";
				classInfoArr.Add(cInfo);

				cInfo = new CustomFileClassInfo();
				cInfo.BasicClass = new Byte[16];
				cInfo.BasicClass[0] = 2;
				cInfo.Label = "新規プラン";
				classInfoArr.Add(cInfo);
			}

			DirectoryManager root = new DirectoryManager();

			for(int i = 0; i < basicInfoArray.Count; i++)
			{
				CustomFileBasicInfo bInfo = (CustomFileBasicInfo)basicInfoArray[i];
				
				if((bInfo.FolderName == null) || (bInfo.FolderName == ""))
				{
					continue;
				}

				// Drops the leading '/' that SetFolderName writes, so "/A/B" splits into A and B.
				string dirsStr = bInfo.FolderName.Substring(1, bInfo.FolderName.Length - 1);
				
				string[] dirs = dirsStr.Split('/');

				// フォルダが15階層以上だった時の処理
				if(dirs.Length > 14)
				{
					throw new CustomException.CustomFileDataException("フォルダは15階層以上は指定できません。");
				}

				Byte[] dirID;
				
				if(fileVer != FileVersionEnum.RCX)
				{
					dirID = new Byte[15];
					root.MakeDir(root, dirs, 0, ref classInfoArr, ref dirID);
				}
				else
				{
					dirID = new Byte[14];
					root.MakeDirRcx(root, dirs, 0, ref classInfoArr, ref dirID);
				}

				
				if(fileVer != FileVersionEnum.RCX)
				{
					// The path is rebuilt from scratch, with byte 0 set to 1 and the ids after it.
					bInfo.Folder = new Byte[16];
					bInfo.Folder[0] = 1;
					for(int j = 0; j < dirID.Length; j++)
					{
						bInfo.Folder[j + 1] = dirID[j];
					}
				}
				else
				{
					bInfo.Folder = new Byte[16];
					for(int j = 0; j < dirID.Length; j++)
					{
						bInfo.Folder[j] = dirID[j];
					}
				}
				basicInfoArray[i] = bInfo;
			}

			return classInfoArr;
		}
	}
}
