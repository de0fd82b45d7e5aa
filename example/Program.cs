/*
 * Writes one sample map file in each of the RCM3, RCM4 and RCX formats into the folder named by
 * the first argument (or the current folder), reads each file back, and prints its header and one
 * line per record. MakeFile builds the same four shapes for every format, and Record turns each
 * shape into a record using the shared Dpi. Only the RCX file has a password, and the same
 * password is passed to both the writer and the reader. The writer, the reader and a trial record
 * must all be obtained through GetInstance before anything is written. A null from any of them
 * ends the program with exit code 1.
 */
using System;
using System.Drawing;
using System.IO;
using MpgCommon;
using MpgCustom;
using MpgCustom.CustomFile;

namespace MpgCustom.Example
{
	/// <summary>
	/// MpgCustom の使用例: 図形をレコードにして RCM3, RCM4, RCX で保存し、開き直して内容を表示する
	/// </summary>
	class Program
	{
		/// <summary>
		/// The same resolution is used to turn shapes into records in Record and to turn records
		/// back into shapes in Main.
		/// </summary>
		static readonly PointF Dpi = new PointF(96f, 96f);

		static int Main(string[] args)
		{
			string dir = args.Length > 0 ? args[0] : ".";
			Directory.CreateDirectory(dir);

			CustomFileWriter writer = CustomFileWriter.GetInstance();
			CustomFileReader reader = CustomFileReader.GetInstance();
			// The record obtained here only serves as a check and is thrown away; Record asks for
			// a new one for each shape.
			if(writer == null || reader == null || CustomFileBasicInfo.GetInstance() == null)
			{
				Console.Error.WriteLine("The licence was refused: the trial is over or ./Mpg.lic holds no valid serial.");
				return 1;
			}

			foreach(FileVersionEnum type in new FileVersionEnum[] { FileVersionEnum.RCM3, FileVersionEnum.RCM4, FileVersionEnum.RCX })
			{
				// The extension is the lower-cased enum name, so RCX gives "sample.rcx".
				string path = Path.Combine(dir, "sample." + type.ToString().ToLower());
				string password = type == FileVersionEnum.RCX ? "secret" : null;
				writer.WriteFile(path, password, MakeFile(type));

				CustomFileObject opened = reader.ReadFile(path, password);
				Console.WriteLine("{0}: \"{1}\" by {2}", opened.FileType, opened.Title, opened.Author);
				foreach(CustomFileBasicInfo info in opened.BasicInfo)
				{
					BaseObject obj = info.GetCustomObject(Dpi);
					// Folder is padded to 14 characters and title to 12, e.g. "  /Tokyo/Roads
					// Main street  PolyLineObject".
					string text = string.Format("  {0,-14} {1,-12} {2}", info.FolderName, info.Title, obj.GetType().Name);
					if(obj is TextObject)
					{
						// Going by the tests, Comment holds the record's extra entries as "label :
						// value" lines, here "TEL : 03-1234-5678".
						text += " (" + ((TextObject)obj).Comment + ")";
					}
					Console.WriteLine(text);
				}
			}
			return 0;
		}

		// 線・矩形・楕円・テキストを二つのフォルダ(一つは入れ子)に入れたファイル
		static CustomFileObject MakeFile(FileVersionEnum type)
		{
			CustomFileObject file = new CustomFileObject();
			file.FileType = type;
			file.Title = "Tokyo walk";
			file.Author = "MpgCustom example";
			file.HomeScale = 10000;
			file.HomeGeo = new PointLL(503000000, 128000000);

			PolyLineObject line = new PolyLineObject();
			line.pen = new Pen(Color.Red, 3f);
			line.Points = new PointLL[] { new PointLL(503000000, 128000000), new PointLL(503010000, 128020000) };
			file.BasicInfo.Add(Record(line, "Main street", "/Tokyo/Roads"));

			RectangleObject rect = new RectangleObject();
			rect.pen = new Pen(Color.Black, 1f);
			rect.brush = new SolidBrush(Color.LightGreen);
			// X, Y, width, height in the same integer units as the points.
			rect.Rect = new RectangleLL(503000000, 128000000, 20000, 15000);
			file.BasicInfo.Add(Record(rect, "Park", "/Tokyo"));

			EllipseObject ellipse = new EllipseObject();
			ellipse.pen = new Pen(Color.Blue, 2f);
			ellipse.Rect = new RectangleLL(503005000, 128005000, 8000, 8000);
			file.BasicInfo.Add(Record(ellipse, "Pond", "/Tokyo"));

			TextObject text = new TextObject();
			text.Title = "Station";
			text.TextColor = Color.Navy;
			text.Point = new PointLL(503002000, 128001000);
			CustomFileBasicInfo textInfo = Record(text, text.Title, "/Tokyo");
			// An extra entry attached to the text record; it comes back through the record's
			// RecInfo list.
			CustomFileRecInfo tel = new CustomFileRecInfo();
			tel.RecInfoType = RecInfoTypeEnum.TEL;
			tel.LabelString = "TEL";
			tel.BufferString = "03-1234-5678";
			textInfo.RecInfo.Add(tel);
			file.BasicInfo.Add(textInfo);

			return file;
		}

		static CustomFileBasicInfo Record(BaseObject obj, string title, string folder)
		{
			CustomFileBasicInfo info = CustomFileBasicInfo.GetInstance();
			info.SetCustomFileBasicInfo(obj, Dpi);
			info.Title = title;
			info.FolderName = folder;
			return info;
		}
	}
}
