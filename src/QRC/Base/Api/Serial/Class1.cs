/*
 * Decides whether use is permitted. It first records an encrypted first-run date under the current
 * user's registry, then reads the first non-comment line of a license file. With no key, it allows
 * use for a fixed number of days from the stored date. Otherwise it checks a 29-character key
 * through LfxFunc and caches the id from the environment in _g_dwMagic, so later calls skip that
 * read. The option value ends up in m_option, which GetOption returns.
 */
namespace Serial
{
	using System;
	using System.Security.Cryptography;
	using System.IO;
	using Microsoft.Win32;

	
	/// <summary>
	/// Regのアクセスクラスと処理を分離
	/// 2005/07/21
	/// </summary>
	class RegAltalio
	{

		const int MAGICCODE_NOCHECK = 0;
		const int	MAGICCODE_ERROR =	-1;

		/// <summary>
		/// 0 means the check has not run yet. Any value other than 0 or -1 is the id from an
		/// earlier successful environment read.
		/// </summary>
		int _g_dwMagic = MAGICCODE_NOCHECK;

		const string m_criptKey = "YOUR_CRYPT_KEY";
		private const string m_regKeyName = "param01";
		const int m_takeDate =  60;


		uint	m_option;

		/// <summary>
		/// オプションを返します
		/// </summary>
		internal uint GetOption()
		{
			return m_option;
		}

		/// <summary>
		/// 試用期間またはライセンスキーを認証します。
		/// </summary>
		/// <returns></returns>
		internal bool CertifyOnly()
		{		

			// Regに日付キーが無ければ作成
			using(Microsoft.Win32.RegistryKey existKeys = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Gardezo\\Product Keys\\Altalio G-SDK Ver.1"))
			{
				// The date is written only when the value is absent, so the trial start stays
				// fixed across later calls.
				if(existKeys == null || existKeys.GetValue(m_regKeyName) == null)
				{
					using(Microsoft.Win32.RegistryKey productKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Gardezo\\Product Keys\\Altalio G-SDK Ver.1"))
					{
						string dateKey = Cripter.EncryptString(System.DateTime.Now.ToString("yyyy/MM/dd"),m_criptKey);
						productKey.SetValue(m_regKeyName, dateKey);
					}
				}
			}


			System.DateTime saveDate = new DateTime();

			using(Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Gardezo\\Product Keys\\Altalio G-SDK Ver.1"))
			{
				if (key == null || key.GetValue(m_regKeyName) == null) return false;
			
				// Keyを複合化
				string decriptKey = Cripter.DecryptString(key.GetValue(m_regKeyName).ToString(),m_criptKey);

				// Parse uses the current culture on the yyyy/MM/dd string written above.
				saveDate = System.DateTime.Parse(decriptKey);
			}

			// ライセンスファイルよりシリアルキーを取得
			string licPath = "./Mpg.lic";
			string m_debugKey = "";

			if(File.Exists(licPath))
			{
				using(FileStream stream = File.OpenRead(licPath))
				using(StreamReader sr = new StreamReader(stream))
				{
					string read = "";
					// Lines starting with ';' or '#' and empty lines are skipped; the first other
					// line is taken as the key.
					while ((read=sr.ReadLine())!=null)
					{
						// 行頭のセミコロン、ハッシュは飛ばす
						if (read.IndexOf(";")!=0 && read.IndexOf("#")!=0)
						{
							if (read != "")
							{
								// 有効キーを発見したら、そこでストップ
								m_debugKey = read;
								break;
							}
						}
					}
				}
			}

			// Lic が無い場合
			if(m_debugKey.Length==0)
			{
				// Example: for a first-run day D, use is allowed through day D+60 and refused from
				// D+61.
				if( saveDate.AddDays(m_takeDate) >= System.DateTime.Today)
				{
					m_option = 0;
					return true;
				}
				return false;
			}
			// A key of any length other than exactly 29 is rejected before the five-character
			// prefix is compared with the environment's confirmation value.
			if(m_debugKey.Length!=29) return false;

			// 確認キー
			string confirmKey = m_debugKey.Substring(0,5);

			bool isFind = false;
			
			uint m_id = 0;
			uint customOption = 0;

			LfxFunc lfx = new LfxFunc();

			// Only the first successful check reads the environment; later calls reuse the cached
			// id.
			if(_g_dwMagic == MAGICCODE_NOCHECK)
			{
				string confirm = "";
				if (lfx.LfxReadEnv("",ref confirm,ref m_id,ref m_option,ref customOption))
				{
					confirm.ToUpper();
					if (confirm == confirmKey)
					{
						isFind = true;
						_g_dwMagic = (int)m_id;
					}

				}
			} 
			else if(_g_dwMagic != MAGICCODE_ERROR)
			{
				m_id = (uint)_g_dwMagic;
				isFind = true;
			}
				
				if(isFind)
				{
					// LfxCertify may update m_option and customOption through ref.
					if (!lfx.LfxCertify(m_debugKey,m_id,ref m_option,ref customOption))
					{
				
							return false;
					}

				}
				else 
				{

					return false;
				}

				return true;
		}
	}
}
