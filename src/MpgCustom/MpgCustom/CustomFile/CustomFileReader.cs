/*
 * Opens a custom screen file, picks its format from a marker in the first 16 bytes, and hands the
 * rest of the stream to the matching RCM3, RCX or RCM4 parser, which builds the CustomFileObject.
 * After parsing, the folder manager gets the parsed basic info and class info together with the
 * detected format. Instances come only from GetInstance, which returns null when the certification
 * check fails, so callers must test the result before use.
 */
using System;
using System.IO;
using System.Text;
using MpgCustom.RCX;
using MpgCustom.RCM3;
using MpgCustom.RCM4;
using MpgCustom.CustomException;


namespace MpgCustom.CustomFile
{
    /// <summary>
    /// カスタム画面イメージファイル読み込みクラス
    /// </summary>
    public class CustomFileReader
    {
        private CustomFileReader()
        {}
        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        /// <returns></returns>
        public static CustomFileReader GetInstance()
        {
            // Returns null instead of throwing when CertifyOnly is false, and the private
            // constructor leaves this as the only way to get an instance.
            if(new Serial.RegAltalio().CertifyOnly())
                return new CustomFileReader();
            else
                return null;
        }

        /// <summary>
        /// カスタム画面ファイルを読み込む。
        /// </summary>
        /// <param name="filePath">ファイル名</param>
        /// <param name="filePassword">復号するパスワード</param>
        public CustomFileObject ReadFile(string filePath, string filePassword)
        {
            CustomFileObject fobj = null;

            if(filePath == null || filePath.Length == 0)
                throw new FileNotFoundException("ファイル名が指定されていません。");

            FileInfo info = new FileInfo(filePath);
            if(!info.Exists)
                throw new FileNotFoundException(filePath + " は存在しません。");

            //ファイルを開く
            using(FileStream fs = File.OpenRead(filePath))
            {
                //バイナリモードで読み込み
                using(BinaryReader br = new BinaryReader(fs, Encoding.GetEncoding(932)))
                {
                    CustomFileBase parser = null;
                    FileVersionEnum fileType;

                    //読み込みファイルの種類を判別
                    byte[] signature = br.ReadBytes(16);
                    string signatureText = Encoding.Default.GetString(signature);

                    if(signatureText.IndexOf("MPRCMO03") >= 0)
                    {
                        parser = new RCM3FileObject();
                        fileType = FileVersionEnum.RCM3;
                    }
                    else if(signatureText.IndexOf("MPRCX") >= 0)
                    {
                        // The RCX parser needs the total file length to work out how many bytes
                        // follow its fixed-size header.
                        parser = new RCXFileObject(filePassword, new FileInfo(filePath).Length);
                        fileType = FileVersionEnum.RCX;
                    }
                    else if(signatureText.IndexOf("MPRCMO04") >= 0)
                    {
                        parser = new RCM4FileObject();
                        fileType = FileVersionEnum.RCM4;
                    }
                    else
                    {
                        throw new FileTypeNotMatchException("不正なファイルが指定されました。");
                    }

                    // Skips four more bytes, so every parser starts reading at offset 20.
                    br.ReadInt32();

                    fobj = parser.Read(br);

                    CustomFileFolderManager folderManager = 
                        new CustomFileFolderManager();

                    folderManager.SetFolderName(fobj.BasicInfo, fobj.CustomInfo, fileType);
                }
            }

            return fobj;
        }
    }
}
