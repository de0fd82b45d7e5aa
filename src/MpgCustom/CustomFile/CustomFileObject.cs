using System.Collections;
using System.Text;

using MpgCommon;
using MpgCustom.CustomException;

namespace MpgCustom.CustomFile {
	/// <summary>
	/// カスタム地図ファイルを保持するオブジェクト
	/// </summary>
	public class CustomFileObject {
		private FileVersionEnum fileType;
		private short lang = 1;
		private ushort cipher;
		private ushort checkSum;
		private byte planFolderNo = 2;
		private byte ext;			// 予備の流用
		private int rcmExtSize;
		private byte[] rcmExt;

		private string copyright = "";
		private string author = "";
		private string title = "";
		private string subTitle = "";
		private string comment = "";

		private int option;
		private int homeScale;	// 初期表示縮尺(1/2500だったら2500)
		private PointLL homeGeo = new PointLL(); // 初期表示地点

		private int objCount;	// 情報オブジェクトの数
		private int classCount;	// 情報クラスの数

		private Encoding encode = Encoding.GetEncoding(932);	//文字コードベース

		private ArrayList basicInfo = new ArrayList();	//基礎データ(コメントがしっかり入っているデータ)
		private ArrayList customInfo = new ArrayList();	//オブジェクトと、クラス情報

		/// <summary>
		/// ファイル形式
		/// </summary>
		public FileVersionEnum FileType {
			get { return fileType; }
			set { fileType = value; }
		}

		/// <summary>
		/// 言語
		/// </summary>
		internal short Lang {
			get { return lang; }
			set { lang = value; }
		}

		/// <summary>
		/// Ver3暗号　下位4ビット (暗号化数値)
		/// Ver1, Ver2では未使用
		/// </summary>
		internal ushort Cipher {
			get { return cipher; }
			set { cipher = value; }
		}

		/// <summary>
		///  Ver3暗号　全体で8ビット(チェックサム)
		/// Ver1, Ver2では未使用
		/// </summary>
		internal ushort CheckSum {
			get { return checkSum; }
			set { checkSum = value; }
		}
		/// <summary>
		/// 基本地図のフォルダ番号
		/// Ver1, Ver2では未使用
		/// </summary>
		internal byte PlanFolderNo {
			get { return planFolderNo; }
			set { planFolderNo = value; }
		}
		/// <summary>
		/// Ver1, Ver2 予備、Ver3 オプション　下位8ビット
		/// </summary>
		internal byte Ext {
			get { return ext; }
			set { ext = value; }
		}

		/// <summary>
		/// RCM拡張エリア(Ver1)のサイズ(byte)
		/// </summary>
		internal int RcmExtSize {
			get { return rcmExtSize; }
			set { rcmExtSize = value; }
		}

		/// <summary>
		/// RCM拡張エリア(Ver1)
		/// </summary>
		internal byte[] RcmExt {
			get { return rcmExt; }
			set { rcmExt = value; }
		}

		/// <summary>
		/// Ver3 オプション　全体で32ビット
		/// </summary>
		internal int Option {
			get { return option; }
			set { option = value; }
		}

		#region　基礎データ部分
		/// <summary>
		/// 著作権
		/// </summary>
		public string Copyright {
			get { return copyright; }
			set { copyright = value; }
		}

		/// <summary>
		/// 製作者氏名
		/// </summary>
		public string Author {
			get { return author; }
			set { author = value; }
		}

		/// <summary>
		/// 名称(表示)
		/// </summary>
		public string Title {
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// 副称
		/// </summary>
		public string SubTitle {
			get { return subTitle; }
			set { subTitle = value; }
		}

		/// <summary>
		/// 説明書き
		/// </summary>
		public string Comment {
			get { return comment; }
			set { comment = value; }
		}

		/// <summary>
		/// 初期表示縮尺(1/2500だったら2500)
		/// </summary>
		public int HomeScale {
			get { return homeScale; }
			set { 
				homeScale = value;
				if (homeScale < 1000) {
					homeScale = 1000;
				} else if (homeScale > 5000000) {
					homeScale = 5000000;
				}
			}
		}

		/// <summary>
		/// 初期表示地点
		/// </summary>
		public PointLL HomeGeo {
			get { return homeGeo; }
			set { 
				homeGeo = value;
				//セルの管轄エリアを超えた場合は丸める
				//33度01分17秒 131度39分29秒（W037をキー）
				if (value.X < 430000000) {
					homeGeo.X = 430000000;
				} else if (value.X > 558000000) {
					homeGeo.X = 558000000;
				}
				//46度19分51秒　 152度29分44秒（M092をキー）
				if (value.Y < 72000000) {
					homeGeo.Y = 72000000;
				} else if (value.Y > 169000000) {
					homeGeo.Y = 169000000;
				}
			}
		}

		#endregion

		#region 基礎データの入れ物
		/// <summary>
		/// 情報オブジェクトの数
		/// Ver1, Ver2では未使用
		/// </summary>
		internal int ObjCount {
			get { return objCount; }
			set { objCount = value; }
		}

		/// <summary>
		/// 情報クラスの数
		/// Ver1, Ver2では未使用
		/// </summary>
		internal int ClassCount {
			get { return classCount; }
			set { classCount = value; }
		}
		#endregion
		#region その他
		/// <summary>
		/// 読み込みファイルの文字コード
		/// （utf-8を指定すると例外が発生するので変換して持つ。）
		/// </summary>
		internal Encoding Encode {
			get { return encode; }
			set { encode = value; }
		}

		//基礎データ(コメントがしっかり入っているデータ)
		public ArrayList BasicInfo {
			get { return basicInfo; }
			set { basicInfo = value; }
		}

		//カスタマイズの内情(オブジェクトと、クラス情報)
		internal ArrayList CustomInfo {
			get { return customInfo; }
			set { customInfo = value; }
		}
		#endregion
	}
}
