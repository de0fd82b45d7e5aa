/*
 * Checks that a licence file holding a serial that does not certify makes the reader, the writer
 * and a new record all come back as null from GetInstance.
 */
using System.IO;
using MpgCustom.CustomFile;
using Xunit;

// どのテストも GetInstance() でレジストリの試用期間を読み (Mono のレジストリは並行の読み書きに耐えない)、
// ライセンスのテストは ./Mpg.lic を書き換えるため、テストは並行させずに走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MpgCustom.Tests
{
	// ライセンス認証 (ジョブ 6)
	public class LicenceTests
	{
		[Theory]
		[InlineData("AGSDK-00000-00000-00000-00000")]	// 符号が認証環境に合わないシリアル
		[InlineData("AGSDK-1A2B")]						// 桁数の足りないシリアル
		[InlineData("ZZZZZ-00000-00000-00000-00000")]	// 他の製品のシリアル
		public void SerialThatDoesNotCertifyGivesNoInstance(string serial)
		{
			// An instance is available before the licence file is written, so the nulls below come
			// from the serial alone.
			Assert.NotNull(CustomFileReader.GetInstance());
			File.WriteAllText("./Mpg.lic", "; licence\n" + serial + "\n");
			try
			{
				Assert.Null(CustomFileReader.GetInstance());
				Assert.Null(CustomFileWriter.GetInstance());
				Assert.Null(CustomFileBasicInfo.GetInstance());
			}
			finally
			{
				// Deleted even when an assertion fails, so later tests never read this serial.
				File.Delete("./Mpg.lic");
			}
		}
	}
}
