/*
 * Parses a five-part hyphen-separated serial and keeps the option, license count and magic value
 * it yields. Decode resets every field, then reads the parts from last to first, unmasking the
 * middle parts with a value taken from the last part. Certify, GetOption and GetLicenseCount only
 * read what Decode stored, so Decode must run first.
 */
using System;

namespace Serial
{
	///////////////////////////////////////////////////////////////////////////
	//	クラス
	///////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// シリアル番号生成・解析
	/// </summary>
	internal class CProof
	{
		// エラーメッセージ受け渡し
		private string	m_strErrMsg	= "";
		public string	ErrorMessage
		{
			get
			{
				return m_strErrMsg;
			}
			set
			{
				m_strErrMsg = value;
			}
		}
		// 各項目
		private	string	m_strSerial	= "";		// シリアル番号
		private	string	m_strProduct= "";		// 製品名

		private	int			m_nOption;			// オプション
		private	int			m_nLicense;			// ライセンス
		private	uint		m_dwMagic;			// 符号

		private	int			m_nRandom;			// 暗号化用乱数

		/// <summary>
		/// フリーライセンスを設定できる謎の値
		/// </summary>
		/// <returns>フリーライセンスを設定できる値</returns>
		internal	uint	GetFreeDefine()			{ return(54321); }

		/// <summary>
		/// 要求された機能の認証
		/// </summary>
		/// <param name="dwMagic">認証用の符号</param>
		/// <returns>結果</returns>
		internal	bool	Certify(uint dwMagic)
		{
			uint	m1, m2;

			m1 = HIWORD(m_dwMagic);
			// Decode shifts the magic left by 16, so after Decode its low word and thus m2 are
			// zero.
			m2 = LOWORD(m_dwMagic);
			// Passes when each stored half is a multiple of the matching half of dwMagic, e.g.
			// stored high word 12 and requested 4 give 0; a zero half in dwMagic throws
			// DivideByZeroException.
			if(m1 % HIWORD(dwMagic) != 0 || m2 % LOWORD(dwMagic) != 0)
			{
				m_strErrMsg = "シリアル番号が不正です。";
				return false;
			}

			return true;
		}
		/// <summary>
		///  オプションを返す
		/// </summary>
		/// <returns>オプション</returns>
		internal	int		GetOption()		{ return(m_nOption); }

		/// <summary>
		/// ライセンスを返す
		/// </summary>
		/// <returns>ライセンス</returns>
		internal	int		GetLicenseCount()
		{
			// The GetFreeDefine value maps to -1, a positive count is returned unchanged, and zero
			// or a negative count maps to 0.
			if(m_nLicense == GetFreeDefine())
			{
				return -1;
			}
			if(m_nLicense > 0)
			{
				return(m_nLicense);
			}
			return(0);
		}

		/// <summary>
		/// シリアル番号の解析
		/// </summary>
		/// <param name="lpszSerial">
		/// 解析するシリアル番号
		/// </param>
		/// <returns>解析結果</returns>
		internal	bool	Decode(string lpszSerial)
		{
			Initialize();

			// シリアル番号 保存
			m_strSerial = lpszSerial;

			// 文字分割
			string[]	array;
			string		str	= lpszSerial;
			array = str.Split('-');

			// Split keeps empty segments, so "A--B-C-D" still counts five parts.
			if(array.Length != 5)
			{
				m_strErrMsg = "構文数が不足しています。";
				return(false);
			}

			// 各項目の解析
			int		nChipher	= 0;
			int		nGarble		= 0;
			int		nIndex;
			string	strEncode;
			int		nDecode	= 0;
			// Runs downward because part 4 sets nGarble, which parts 3 to 1 need, and part 0 needs
			// the license and option from parts 2 and 1.
			for(nIndex=(array.Length - 1); nIndex>-1; nIndex--)
			{
				strEncode	= "";
				nDecode		= 0;

				strEncode = array[nIndex];

				if(nIndex > 0)
				{
					// 中身の解析
					CCipher	cipher	= new CCipher(strEncode);
					if(!cipher.Decode((nIndex - 1), ref nDecode))
					{
						m_strErrMsg = "構文の解析に失敗しました。";
						return(false);
					}
					switch(nIndex)
					{
					case 4:	// 暗号化テーブル
						nGarble = nDecode ^ 51996;
						break;
					case 3:	// 暗号化数値
						nChipher = nDecode ^ nGarble;
						break;
					case 2:	// ライセンス
						m_nLicense = nDecode ^ nGarble ^ 50130;
						break;
					case 1:	// オプション
						m_nOption = nDecode ^ nGarble ^ 41392;
						break;
					}
					continue;
				}

				// 製品名
				m_strProduct = strEncode;
				// オプションとライセンスで暗号化をとく
				nChipher ^= m_nOption ^ m_nLicense ^ 2305;
				// 符号を求める
				m_dwMagic = ((HIWORD((uint)nGarble) | LOWORD((uint)nChipher)) << 16);
			}

			return(true);
		}
		/// <summary>
		/// インスタンス初期化
		/// </summary>
		private	void	Initialize()
		{
			Initialize("", 0, 0, 0);
		}

		/// <summary>
		/// インスタンス初期化
		/// </summary>
		/// <param name="lpszProduct">製品名</param>
		private	void	Initialize(string lpszProduct, int nOption,
									int nLicense, uint dwMagic)
		{
			m_strSerial		= "";
			m_strProduct	= lpszProduct;
			m_nOption		= nOption;
			m_nLicense		= nLicense;
			m_dwMagic		= dwMagic;

			// The no-argument overload passes a magic of 0, so this product is 0.
			m_nRandom		= (int)(HIWORD(dwMagic) * LOWORD(dwMagic));
		}

		private	uint		HIWORD(uint dwMagic) { return(dwMagic >> 16); }
		private	uint		LOWORD(uint dwMagic) { return(dwMagic & 0xFFFF); }
	}
}
