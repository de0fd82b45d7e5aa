/*
 * Loads the licence environment from an embedded resource and checks serial numbers through
 * CProof. LfxReadEnv copies product, magic and option out, then picks the licence value according
 * to the free flag. LfxCertify runs decode, then certify, and records a message in GstrLastError
 * for each outcome.
 */
using System.IO;
using Serial;
using System.Runtime.CompilerServices;
using MpgCustom.Properties;


namespace Serial
{
	internal class LfxFunc
	{
		private string gstrLastError = "";

		public string GstrLastError
		{
			get { return gstrLastError; }
			set { gstrLastError = value; }
		}

		// ************************ シリアル番号の認証ファイルを読み込む関数 ************************
		internal bool LfxReadEnv( string lpszPath
			,ref string pstrProduct
			,ref uint pdwMagic
			,ref uint pnOption
			,ref uint pnLicense )
		{
			// 認証用の環境データがある場合はチェックする

			using (MemoryStream ms = new MemoryStream(Resources.serial00))
			{
				using (BinaryReader ar = new BinaryReader(ms))
				{

					CProofEnv cfile = new CProofEnv();
					// Reads the resource bytes in CProofEnv's masked layout. A resource shorter
					// than that layout makes the reader throw EndOfStreamException.
					cfile.SerializeReader(ar);

					pstrProduct = cfile.Product;
					pdwMagic = cfile.Magic;
					pnOption = cfile.Option;

					// Free environments take the licence value from CProof instead of the stored
					// License field.
					if (cfile.Free)
					{
						CProof cp = new CProof();
						pnLicense = cp.GetFreeDefine();
					}
					else
					{
						pnLicense = cfile.License;
					}
				}
			}
			// Returns true whenever no exception is thrown.
			return true;
		}

		// ************************ シリアル番号の認証をおこなう ************************
		internal bool LfxCertify( string lpszSerial
						,uint dwMagic
						,ref uint pnOption
						,ref uint pnLicense )
		{
			// シリアル番号指定
			CProof cp = new CProof();
			// On either failure the ref outputs are left untouched and false is returned, so
			// callers read the reason from GstrLastError.
			if( cp.Decode( lpszSerial ) == false )
			{
				gstrLastError="シリアル番号の解析に失敗しました。";
				return false;
			}

			// 認証するかどうか
			if( cp.Certify( dwMagic ) == false )
			{
				gstrLastError = "シリアル番号が不正です。";
				return false;
			}

			gstrLastError = "認証に成功しました。";
			// Option and licence count are read only after both checks pass.
			pnOption = (uint)cp.GetOption();
			pnLicense = (uint)cp.GetLicenseCount();
			return true;
		}
	}
}
