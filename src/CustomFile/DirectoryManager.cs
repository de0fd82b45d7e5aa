/*
 * Builds an in-memory folder tree from split path segments and, for each folder seen for the first
 * time, appends a CustomFileClassInfo whose BasicClass holds the numeric path to that folder.
 * MakeDir and MakeDirRcx walk the segments the same way, one level per recursive call, filling the
 * caller's dirID with the one-based child id at each level. They differ only in that MakeDir puts
 * a leading 1 before the ids. The tree lives under the root passed in, so repeated paths reuse the
 * ids already assigned.
 */
using System;
using System.Collections;

namespace MpgCustom.CustomFile
{
	/// <summary>
	/// DitrctoryManager の概要の説明です。
	/// </summary>
	internal class DirectoryManager
	{
		string name;
		/// <summary>
		/// One-based position of this folder among its parent's children, stored as a byte in
		/// folder paths.
		/// </summary>
		int myID;

		
		string Name
		{
			get{return name;}
			set{name = value;}
		}
		int MyID
		{
			get{return myID;}
			set{myID = value;}
		}
		ArrayList childArray = new ArrayList();
		ArrayList ChildArray
		{
			get{return childArray;}
			set{childArray = value;}
		}

		// 再帰的にフォルダを生成する
		// parent : 親フォルダ
		// dirName : カレントディレクトリ名
		// index : dirNameの位置
		// classInfoArr : フォルダ名をフォルダ階層とIDで管理する配列
		// dirID フォルダ階層を格納する配列
		internal void MakeDir(DirectoryManager parent, string[] dirName, int index, ref ArrayList classInfoArr, ref Byte[] dirID)
		{
			bool isMatching = false;
			DirectoryManager newDir = null;
			// A match at this level reuses the existing child and its id, so no new class entry is
			// added.
			foreach(DirectoryManager dir in parent.ChildArray)
			{
				if(dirName[index] == dir.Name)
				{
					dirID[index] = (Byte)dir.MyID;
					isMatching = true;
					newDir = dir;
					break;
				}
			}

			if(!isMatching)
			{
				// 新規にフォルダが作れれる処理
				newDir = new DirectoryManager();
				newDir.Name = dirName[index];
				// Ids follow insertion order: the third new child of a parent gets 3, and MyID - 1
				// is later used as its index in ChildArray.
				newDir.MyID = parent.ChildArray.Count + 1;
				dirID[index] = (Byte)newDir.MyID;

				// 親フォルダを登録
				parent.ChildArray.Add(newDir);

				CustomFileClassInfo classInfo = new CustomFileClassInfo();
				classInfo.BasicClass = new Byte[16];
				// Entries in dirID past the current index are still zero in the caller's fresh
				// array, so the path ends in zeros. Example: new folders A/B give B the class path
				// 1,1,1,0,...
				classInfo.BasicClass[0] = 1;
				for(int i = 0; i < dirID.Length; i++)
				{
					classInfo.BasicClass[i + 1] = dirID[i];
				}
				classInfo.Label = newDir.Name;
				classInfoArr.Add(classInfo);
			}

			// Stops at the last segment, when dirID holds the full id path.
			if(index >= dirName.Length - 1)
			{
				return;
			}
			int newIndex = index + 1;
			this.MakeDir(newDir, dirName, newIndex, ref classInfoArr, ref dirID);

			parent.ChildArray[dirID[index] - 1] = newDir;
		}

		// 再帰的にフォルダを生成する
		// parent : 親フォルダ
		// dirName : カレントディレクトリ名
		// index : dirNameの位置
		// classInfoArr : フォルダ名をフォルダ階層とIDで管理する配列
		// dirID フォルダ階層を格納する配列
		internal void MakeDirRcx(DirectoryManager parent, string[] dirName, int index, ref ArrayList classInfoArr, ref Byte[] dirID)
		{
			bool isMatching = false;
			DirectoryManager newDir = null;
			foreach(DirectoryManager dir in parent.ChildArray)
			{
				if(dirName[index] == dir.Name)
				{
					dirID[index] = (Byte)dir.MyID;
					isMatching = true;
					newDir = dir;
					break;
				}
			}
			if(!isMatching)
			{
				// 新規にフォルダが作れれる処理
				newDir = new DirectoryManager();
				newDir.Name = dirName[index];
				newDir.MyID = parent.ChildArray.Count + 1;
				dirID[index] = (Byte)newDir.MyID;

				// 親フォルダを登録
				parent.ChildArray.Add(newDir);

				CustomFileClassInfo classInfo = new CustomFileClassInfo();
				classInfo.BasicClass = new Byte[16];
				for(int i = 0; i < dirID.Length; i++)
				{
					// Unlike MakeDir, ids start at BasicClass[0] with no leading level byte.
					classInfo.BasicClass[i] = dirID[i];
				}
				classInfo.Label = newDir.Name;
				classInfoArr.Add(classInfo);
			}

			if(index >= dirName.Length - 1)
			{
				return;
			}
			int newIndex = index + 1;
			this.MakeDirRcx(newDir, dirName, newIndex, ref classInfoArr, ref dirID);

			parent.ChildArray[dirID[index] - 1] = newDir;
		}
	}
}
