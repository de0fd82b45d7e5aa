/*
 * Holds product, version, magic, option, license and free-flag values and moves them to and from a
 * binary stream. Each numeric field is XORed with a fixed mask when written and with the same mask
 * when read, so (v ^ m) ^ m restores v. The reader takes exactly 5 product bytes, so the writer's
 * product must encode to 5 bytes for the fields after it to line up.
 */
using System;
using System.IO;
using System.Text;

namespace Serial
{
	class CProofEnv
	{
		private string	m_szProduct;
		private uint	m_dwVersion;
		private uint	m_dwMagic;
		private uint	m_dwOption;
		private uint	m_dwLicense;
		private bool	m_bFree;

		public string			Product{
			get{ return m_szProduct; }
			set{ m_szProduct = value; }
		}
		public uint			Version{
			get{ return m_dwVersion; }
			set{ m_dwVersion = value; }
		}
		public uint			Magic{
			get{ return m_dwMagic; }
			set{ m_dwMagic = value; }
		}
		public uint			Option{
			get{ return m_dwOption; }
			set{ m_dwOption = value; }
		}
		public uint			License{
			get{ return m_dwLicense; }
			set{ m_dwLicense = value; }
		}
		public bool			Free{
			get{ return m_bFree; }
			set{ m_bFree = value; }
		}

		// シリアライズ（書き込み）
		internal void SerializeWriter( BinaryWriter bw )
		{
			uint	dwData;

			// 主製品名
			bw.Write( Encoding.Default.GetBytes( m_szProduct ) );

			// 制御情報
			bw.Write( (byte)0x0D );
			// Four fixed bytes that SerializeReader skips without checking.
			bw.Write((byte) 0x0A );
			bw.Write( (byte)0x1A );
			bw.Write( (byte)0x00 );

			dwData = m_dwVersion;
			// Example: a Version of 1 is stored as 0xFFFFFFFE.
			dwData ^= 0xFFFFFFFF;
			bw.Write( dwData );

			dwData = m_dwMagic;
			dwData ^= 0xFEDCBA98;
			bw.Write( dwData );

			dwData = m_dwOption;
			dwData ^= 0xFEDCBA98;
			bw.Write( dwData );

			dwData = m_dwLicense;
			dwData ^= 0xFEDCBA98;
			bw.Write( dwData );

			// The flag becomes 1 or 0 before it is masked.
			if( m_bFree )
				dwData = 0x00000001;
			else
				dwData = 0x00000000;
			dwData ^= 0xCB1C1234;
			bw.Write( dwData );

		}

		// シリアライズ（読み込み）
		internal void SerializeReader( BinaryReader ar )
		{
			uint	dwData;

			// 主製品名
			m_szProduct = Encoding.Default.GetString(ar.ReadBytes(5));

			// 制御情報
			ar.ReadBytes(4);

			// バージョン
			m_dwVersion = ar.ReadUInt32();
			m_dwVersion ^= 0xFFFFFFFF;

			// マジック
			m_dwMagic = ar.ReadUInt32();
			m_dwMagic ^= 0xFEDCBA98;

			// オプション
			m_dwOption = ar.ReadUInt32();
			m_dwOption ^= 0xFEDCBA98;

			// ライセンス
			m_dwLicense = ar.ReadUInt32();
			m_dwLicense ^= 0xFEDCBA98;

			// フリー
			dwData = ar.ReadUInt32();
			dwData ^= 0xCB1C1234;
			// Any non-zero value after unmasking counts as free, not only 1.
			if( dwData != 0 )
				m_bFree = true;
				else m_bFree = false;
		}
	}
}
