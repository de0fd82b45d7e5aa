/*
 * Tests saving and reading map files through real temporary files. Record and SaveAndOpen are
 * shared with DrawingObjectTests. SaveAndOpen writes with the writer and reads back with the same
 * password, deleting the file even when the write or read throws. Tests that must inspect, patch
 * or pre-fill the bytes on disk create their own temporary file and remove it in a finally block
 * in the same way. The tests cover round trips of header fields and records, cut header text,
 * encryption, refused files, and folder paths.
 */
using System;
using System.Drawing;
using System.IO;
using MpgCommon;
using MpgCustom;
using MpgCustom.CustomException;
using MpgCustom.CustomFile;
using Xunit;

namespace MpgCustom.Tests
{
	// 保存・読み込み・フォルダ (ジョブ 1, 2, 3)
	public class CustomFileTests
	{
		/// <summary>
		/// 1 inch is 25.4 mm, or 2540 Himetric (0.01 mm), so at 254 pixels per inch one pixel is
		/// 2540 / 254 = 10 Himetric.
		/// </summary>
		internal static readonly PointF Dpi = new PointF(254f, 254f);	// 1 pixel = 10 Himetric

		/// <summary>
		/// With a null folder the record keeps whatever folder SetCustomFileBasicInfo gave it;
		/// RecordsComeBackInTheirFolders expects that to read back as "".
		/// </summary>
		internal static CustomFileBasicInfo Record(BaseObject obj, string folder)
		{
			CustomFileBasicInfo info = CustomFileBasicInfo.GetInstance();
			info.SetCustomFileBasicInfo(obj, Dpi);
			if(folder != null)
			{
				info.FolderName = folder;
			}
			return info;
		}

		internal static CustomFileObject SaveAndOpen(CustomFileObject file, string password)
		{
			// GetTempFileName creates an empty file, which the writer then overwrites.
			string path = Path.GetTempFileName();
			try
			{
				CustomFileWriter.GetInstance().WriteFile(path, password, file);
				return CustomFileReader.GetInstance().ReadFile(path, password);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Theory]
		[InlineData(FileVersionEnum.RCM3, null)]
		[InlineData(FileVersionEnum.RCM4, null)]
		[InlineData(FileVersionEnum.RCX, null)]
		[InlineData(FileVersionEnum.RCX, "secret")]
		public void SavedFileOpensWithItsHeaderAndRecords(FileVersionEnum type, string password)
		{
			CustomFileObject file = new CustomFileObject();
			file.FileType = type;
			// Japanese text checks that multi-byte characters survive each format.
			file.Title = "東京散歩";
			file.SubTitle = "Sub";
			file.Author = "Author";
			file.Copyright = "(c) Maker";
			file.Comment = "Comment";
			file.HomeScale = 25000;
			file.HomeGeo = new PointLL(503000000, 128000000);

			PolyLineObject line = new PolyLineObject();
			line.pen = new Pen(Color.Red, 3f);
			// Three points, so the last one read back must have Y = 6.
			line.Points = new PointLL[] { new PointLL(1, 2), new PointLL(3, 4), new PointLL(5, 6) };
			CustomFileBasicInfo lineInfo = Record(line, null);
			lineInfo.Title = "線";
			file.BasicInfo.Add(lineInfo);
			RectangleObject rect = new RectangleObject();
			rect.brush = new SolidBrush(Color.Blue);
			rect.Rect = new RectangleLL(10, 20, 30, 40);
			file.BasicInfo.Add(Record(rect, null));

			CustomFileObject opened = SaveAndOpen(file, password);

			Assert.Equal(type, opened.FileType);
			Assert.Equal("東京散歩", opened.Title);
			Assert.Equal("Sub", opened.SubTitle);
			Assert.Equal("Author", opened.Author);
			Assert.Equal("(c) Maker", opened.Copyright);
			Assert.Equal("Comment", opened.Comment);
			Assert.Equal(25000, opened.HomeScale);
			Assert.Equal(503000000, opened.HomeGeo.X);
			Assert.Equal(128000000, opened.HomeGeo.Y);
			// Both records must come back, in the order they were added.
			Assert.Equal(2, opened.BasicInfo.Count);
			CustomFileBasicInfo first = (CustomFileBasicInfo)opened.BasicInfo[0];
			Assert.Equal("線", first.Title);
			PolyLineObject back = (PolyLineObject)first.GetCustomObject(Dpi);
			Assert.Equal(3, back.Points.Length);
			Assert.Equal(6, back.Points[2].Y);
			RectangleObject backRect = (RectangleObject)((CustomFileBasicInfo)opened.BasicInfo[1]).GetCustomObject(Dpi);
			Assert.Equal(40, backRect.Rect.Height);
		}

		[Fact]
		public void RcxHeaderTextIsCutToItsField()
		{
			CustomFileObject file = new CustomFileObject();
			file.FileType = FileVersionEnum.RCX;
			// 300 characters are written; the test expects only the first 255 back.
			file.Title = new string('x', 300);

			Assert.Equal(new string('x', 255), SaveAndOpen(file, null).Title);
		}

		[Fact]
		public void SimplifiedChineseFileKeepsItsLanguageWhenSavedAsRcx()
		{
			CustomFileObject file = new CustomFileObject();
			file.FileType = FileVersionEnum.RCM3;
			// An empty RCM3 file is written and then patched on disk, so the reader sees a header
			// with a different language.
			string path = Path.GetTempFileName();
			try
			{
				CustomFileWriter.GetInstance().WriteFile(path, null, file);
				byte[] bytes = File.ReadAllBytes(path);
				bytes[20] = 2;	// ヘッダーの言語: 簡体中国語
				File.WriteAllBytes(path, bytes);
				CustomFileObject chinese = CustomFileReader.GetInstance().ReadFile(path, null);
				// Changing FileType on a read object makes the next save use the RCX format while
				// keeping the language that was read.
				chinese.FileType = FileVersionEnum.RCX;
				chinese.Title = "简体地图";

				Assert.Equal("简体地图", SaveAndOpen(chinese, null).Title);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void FailedSaveKeepsTheFileItWouldOverwrite()
		{
			CustomFileObject file = new CustomFileObject();
			// A cast value that the writer is expected to reject with FileTypeNotMatchException.
			file.FileType = (FileVersionEnum)9;
			string path = Path.GetTempFileName();
			try
			{
				// The file must still hold this text after the throw, so a save that fails must
				// not replace the existing file.
				File.WriteAllText(path, "old map");
				Assert.Throws<FileTypeNotMatchException>(() => CustomFileWriter.GetInstance().WriteFile(path, null, file));
				Assert.Equal("old map", File.ReadAllText(path));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void EncryptedRcxIsNotPlainAndRefusesAWrongPassword()
		{
			CustomFileObject file = new CustomFileObject();
			file.FileType = FileVersionEnum.RCX;
			RectangleObject rect = new RectangleObject();
			rect.Rect = new RectangleLL(0, 0, 1, 1);
			CustomFileBasicInfo info = Record(rect, "/Secret");
			info.Title = "PlainTitle";
			file.BasicInfo.Add(info);

			string path = Path.GetTempFileName();
			try
			{
				CustomFileWriter.GetInstance().WriteFile(path, "right", file);
				// The title is ASCII, so this search finds it only if it was stored as plain
				// ASCII-compatible bytes.
				string raw = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(path));
				Assert.DoesNotContain("PlainTitle", raw);
				// A wrong password is expected to give the same exception as a file of unknown
				// type.
				Assert.Throws<FileTypeNotMatchException>(() => CustomFileReader.GetInstance().ReadFile(path, "wrong"));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void OpeningRefusesAMissingOrUnknownFile()
		{
			CustomFileReader reader = CustomFileReader.GetInstance();
			// An empty path and a fresh GUID name, which cannot already exist, must both give
			// FileNotFoundException.
			Assert.Throws<FileNotFoundException>(() => reader.ReadFile("", null));
			Assert.Throws<FileNotFoundException>(() => reader.ReadFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rcx"), null));
			string path = Path.GetTempFileName();
			try
			{
				File.WriteAllText(path, "This is no custom map file at all.");
				// A text file that exists but is not a map file must give
				// FileTypeNotMatchException, not FileNotFoundException.
				Assert.Throws<FileTypeNotMatchException>(() => reader.ReadFile(path, null));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Theory]
		[InlineData(FileVersionEnum.RCM3)]
		[InlineData(FileVersionEnum.RCM4)]
		[InlineData(FileVersionEnum.RCX)]
		public void RecordsComeBackInTheirFolders(FileVersionEnum type)
		{
			// The nested /B/C comes before its parent /B, and null stands for a record with no
			// folder set.
			string[] folders = { "/A", "/B/C", "/B", null };
			CustomFileObject file = new CustomFileObject();
			file.FileType = type;
			foreach(string folder in folders)
			{
				EllipseObject e = new EllipseObject();
				e.Rect = new RectangleLL(0, 0, 5, 5);
				file.BasicInfo.Add(Record(e, folder));
			}

			CustomFileObject opened = SaveAndOpen(file, null);

			Assert.Equal(folders.Length, opened.BasicInfo.Count);
			for(int i = 0; i < folders.Length; i++)
			{
				Assert.Equal(folders[i] ?? "", ((CustomFileBasicInfo)opened.BasicInfo[i]).FolderName);
			}
		}

		[Fact]
		public void MoreThanFourteenFolderLevelsAreRefused()
		{
			CustomFileObject file = new CustomFileObject();
			EllipseObject e = new EllipseObject();
			e.Rect = new RectangleLL(0, 0, 5, 5);
			// Fifteen levels below the root; the test expects the writer to refuse the path with
			// CustomFileDataException.
			file.BasicInfo.Add(Record(e, "/1/2/3/4/5/6/7/8/9/10/11/12/13/14/15"));
			string path = Path.GetTempFileName();
			try
			{
				Assert.Throws<CustomFileDataException>(() => CustomFileWriter.GetInstance().WriteFile(path, null, file));
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
