/*
 * Checks that shapes and text survive the trip from shape to record, through a saved file in each
 * format, and back to a shape. Pen, brush, geometry, font, offset, extra entries and thumbnail are
 * all checked. ThroughFile saves the records in one file without a password and converts every
 * record that is read back with the shared Dpi. It keeps their order, so the tests pick results by
 * position. A last test shows that a record marked NonExport gives no shape at all.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using MpgCommon;
using MpgCustom;
using MpgCustom.CustomFile;
using Xunit;

namespace MpgCustom.Tests
{
	// 図形オブジェクトとレコードの変換 (ジョブ 4, 5)
	public class DrawingObjectTests
	{
		/// <summary>
		/// The same resolution as CustomFileTests, so pixel and Himetric values agree across both
		/// classes.
		/// </summary>
		static readonly PointF Dpi = CustomFileTests.Dpi;

		static CustomFileBasicInfo Record(BaseObject obj)
		{
			return CustomFileTests.Record(obj, null);
		}

		static BaseObject[] ThroughFile(FileVersionEnum type, params CustomFileBasicInfo[] records)
		{
			CustomFileObject file = new CustomFileObject();
			file.FileType = type;
			file.BasicInfo.AddRange(records);
			CustomFileObject opened = CustomFileTests.SaveAndOpen(file, null);
			BaseObject[] objects = new BaseObject[opened.BasicInfo.Count];
			for(int i = 0; i < objects.Length; i++)
			{
				objects[i] = ((CustomFileBasicInfo)opened.BasicInfo[i]).GetCustomObject(Dpi);
			}
			return objects;
		}

		[Theory]
		[InlineData(FileVersionEnum.RCM3)]
		[InlineData(FileVersionEnum.RCM4)]
		[InlineData(FileVersionEnum.RCX)]
		public void ShapesComeBackWithTheirPenAndBrush(FileVersionEnum type)
		{
			PolyLineObject closed = new PolyLineObject();
			closed.pen = new Pen(Color.Red, 4f);
			closed.brush = new HatchBrush(HatchStyle.Cross, Color.Green);
			// The first and last points are the same, and the hatch brush on this line is expected
			// back unchanged.
			closed.Points = new PointLL[] { new PointLL(0, 0), new PointLL(10, 0), new PointLL(10, 10), new PointLL(0, 0) };
			PolyLineObject arrow = new PolyLineObject();
			arrow.pen = new Pen(Color.Blue, 2f);
			arrow.pen.EndCap = LineCap.ArrowAnchor;
			arrow.Points = new PointLL[] { new PointLL(0, 0), new PointLL(5, 5) };
			RectangleObject rect = new RectangleObject();
			rect.brush = new SolidBrush(Color.FromArgb(100, 0, 0, 255));
			rect.Rect = new RectangleLL(10, 20, 30, 40);
			EllipseObject ellipse = new EllipseObject();
			ellipse.pen = new Pen(Color.Black, 1f);
			ellipse.pen.DashStyle = DashStyle.Dash;
			ellipse.brush = new SolidBrush(Color.Yellow);
			// Negative size is expected back normalised: X = 50 + (-20) = 30, Y = 60 + (-30) = 30,
			// width 20, height 30.
			ellipse.Rect = new RectangleLL(50, 60, -20, -30);

			// The arrow is left out of the file and checked below through Record alone.
			BaseObject[] back = ThroughFile(type, Record(closed), Record(rect), Record(ellipse));

			PolyLineObject closedBack = (PolyLineObject)back[0];
			Assert.Equal(4f, closedBack.pen.Width);
			Assert.Equal(Color.Red.ToArgb(), closedBack.pen.Color.ToArgb());
			HatchBrush hatch = (HatchBrush)closedBack.brush;
			Assert.Equal(HatchStyle.Cross, hatch.HatchStyle);
			Assert.Equal(Color.Green.ToArgb(), hatch.ForegroundColor.ToArgb());
			RectangleObject rectBack = (RectangleObject)back[1];
			Assert.Null(rectBack.pen);
			Assert.Equal(Color.FromArgb(128, 0, 0, 255), ((SolidBrush)rectBack.brush).Color);
			EllipseObject ellipseBack = (EllipseObject)back[2];
			Assert.Equal(DashStyle.Dash, ellipseBack.pen.DashStyle);
			Assert.Equal(Color.Yellow.ToArgb(), ((SolidBrush)ellipseBack.brush).Color.ToArgb());
			Assert.Equal(new int[] { 30, 30, 20, 30 }, new int[] { ellipseBack.Rect.X, ellipseBack.Rect.Y, ellipseBack.Rect.Width, ellipseBack.Rect.Height });
			// 矢印は記録に残る (RCX のファイルには矢印の項目がない)
			PolyLineObject arrowBack = (PolyLineObject)Record(arrow).GetCustomObject(Dpi);
			// The arrow was given no brush and must not gain one.
			Assert.Null(arrowBack.brush);
			Assert.Equal(LineCap.ArrowAnchor, arrowBack.pen.EndCap);
		}

		[Theory]
		[InlineData(FileVersionEnum.RCM3)]
		[InlineData(FileVersionEnum.RCM4)]
		[InlineData(FileVersionEnum.RCX)]
		public void TextComesBackWithIconCommentAndThumbnail(FileVersionEnum type)
		{
			TextObject text = new TextObject();
			text.Title = "東京タワー";
			text.TextColor = Color.Navy;
			// An 84-pixel font that is not bold; after the trip the size is expected to stay 84
			// and the font to be bold.
			text.TitleFont = new Font(FontFamily.GenericSansSerif, 84f, GraphicsUnit.Pixel);
			text.Point = new PointLL(503000000, 128000000);
			text.Offset = new Point(12, -7);
			Bitmap png = new Bitmap(4, 3);
			MemoryStream ms = new MemoryStream();
			png.Save(ms, ImageFormat.Png);
			// Record is expected to store this thumbnail as the first extra entry, of type Png.
			text.Thumbnail = new Bitmap(ms);
			CustomFileBasicInfo info = Record(text);
			CustomFileRecInfo thumbnail = (CustomFileRecInfo)info.RecInfo[0];
			Assert.Equal(RecInfoTypeEnum.Png, thumbnail.RecInfoType);
			CustomFileRecInfo tel = new CustomFileRecInfo();
			tel.RecInfoType = RecInfoTypeEnum.TEL;
			tel.LabelString = "TEL";
			tel.BufferString = "03-1234-5678";
			info.RecInfo.Add(tel);
			CustomFileRecInfo mail = new CustomFileRecInfo();
			mail.RecInfoType = RecInfoTypeEnum.Email;
			mail.LabelString = "E-mail";
			mail.BufferString = "info@example.jp";
			info.RecInfo.Add(mail);
			CustomFileRecInfo fax = new CustomFileRecInfo();	// 30 バイトを超えるラベルは切り詰める
			fax.RecInfoType = RecInfoTypeEnum.FAX;
			// The expected comment keeps only the first 15 of the 16 characters of this label,
			// dropping the closing parenthesis.
			fax.LabelString = "観光案内所ファックス番号（代表）";
			fax.BufferString = "03-1234-5679";
			info.RecInfo.Add(fax);

			TextObject back = (TextObject)ThroughFile(type, info)[0];

			Assert.Equal("東京タワー", back.Title);
			Assert.Equal(Color.Navy.ToArgb(), back.TextColor.ToArgb());
			Assert.Equal(84f, back.TitleFont.Size, 3);
			Assert.True(back.TitleFont.Bold);
			Assert.Equal(503000000, back.Point.X);
			Assert.Equal(new Point(12, -7), back.Offset);
			// Each non-thumbnail entry becomes "label : value", with lines joined by CRLF and no
			// trailing newline; the Png entry adds no line.
			Assert.Equal("TEL : 03-1234-5678\r\nE-mail : info@example.jp\r\n観光案内所ファックス番号（代表 : 03-1234-5679", back.Comment);
			// No icon was set, yet a 16 by 16 icon is expected back.
			Assert.Equal(new Size(16, 16), back.Icon.Size);
			Assert.Equal(new Size(4, 3), back.Thumbnail.Size);
		}

		[Fact]
		public void NonExportRecordGivesNoObject()
		{
			RectangleObject rect = new RectangleObject();
			rect.Rect = new RectangleLL(0, 0, 1, 1);
			CustomFileBasicInfo info = Record(rect);
			Assert.NotNull(info.GetCustomObject(Dpi));
			info.NonExport = true;
			// Setting NonExport on the same record turns the non-null result above into null.
			Assert.Null(info.GetCustomObject(Dpi));
		}
	}
}
