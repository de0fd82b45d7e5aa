/*
 * Serializes a CustomFileObject fully into memory with the parser chosen by its FileType, then
 * replaces the file on disk with the result. Before serialization, the folder manager rebuilds the
 * class info list from the basic info, so any CustomInfo already on the object is discarded. For
 * RCX files marked as ciphered, the bytes after the fixed header go through RCXCipher, and the
 * value it returns is stored inside the header before the file is written. GetInstance returns
 * null when the certification check fails.
 */
using System;
using System.IO;
using System.Text;
using MpgCustom;
using MpgCustom.CustomFile;
using MpgCustom.RCX;
using MpgCustom.RCM3;
using MpgCustom.RCM4;
using MpgCustom.CustomException;


namespace MpgCustom.CustomFile
{
    /// <summary>
    /// カスタム画面イメージファイル書き込みクラス
    /// </summary>
    public class CustomFileWriter
    {
        private CustomFileWriter()
        {}
        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        /// <returns></returns>
        public static CustomFileWriter GetInstance()
        {
            if(new Serial.RegAltalio().CertifyOnly())
                return new CustomFileWriter();
            else
                return null;
        }

        /// <summary>
        /// カスタム画面ファイルを保存する。
        /// </summary>
        /// <param name="filePath">ファイル名</param>
        /// <param name="filePassword">暗号化するパスワード</param>
        public void WriteFile(string filePath, string filePassword, CustomFileObject obj)
        {
            //書き終えてから元のファイルと置き換える
            byte[] data;

            // A non-empty password marks the object as ciphered. A null or empty password leaves
            // Cipher unchanged.
            if(filePassword!=null && filePassword!="")
                obj.Cipher = 0x01;

            //メモリに書き込む
            using(MemoryStream fs = new MemoryStream())
            {
                //バイナリモードで書き込み
                using(BinaryWriter bw = new BinaryWriter(fs, Encoding.GetEncoding(932)))
                {
                    CustomFileBase parser = null;

                    //書き込みファイルの種類を判別
                    switch(obj.FileType)
                    {
                        case FileVersionEnum.RCM3:
                            parser = new RCM3FileObject();
                            break;
                        case FileVersionEnum.RCX:
                            parser = new RCXFileObject(filePassword);
                            break;
                        case FileVersionEnum.RCM4:
                            parser = new RCM4FileObject();
                            break;
                        default:
                            throw new FileTypeNotMatchException("ファイルバージョンが一致しません。");
                    }

                    CustomFileFolderManager folderManager = 
                        new CustomFileFolderManager();

                    // Replaced before Write so the parser writes the rebuilt list.
                    obj.CustomInfo = folderManager.MakeCustomFileClassInfoArray(obj.BasicInfo, obj.FileType);

                    parser.Write(bw, obj);
                }
                // The target file is not touched until after this point, so a failure during
                // serialization leaves it as it was.
                data = fs.ToArray();
            }

            // Only RCX output is encrypted. For RCM3 and RCM4 the Cipher flag has no effect on
            // what is written here.
            if(obj.FileType == FileVersionEnum.RCX && obj.Cipher == 0x01)
            {
                byte[] encData;
                byte[] header;

                using(MemoryStream fs = new MemoryStream(data))
                {
                //バイナリモードで読み込み
                    using(BinaryReader br = new BinaryReader(fs, Encoding.GetEncoding(932)))
                    {
                        // Splits the image at FileHeaderSize (0x500 = 1280 bytes): the header
                        // stays plain and everything after it is encrypted.
                        header = br.ReadBytes(RCXFileObject.FileHeaderSize);
                        encData = br.ReadBytes(data.Length - RCXFileObject.FileHeaderSize);
                    }
                }

                RCXCipher cipher = new RCXCipher();

                // The value returned by Encode is narrowed to 16 bits and stored in header bytes
                // 30–31.
                Int16 pw = (Int16)cipher.Encode(encData, filePassword);

                File.Delete(filePath);

                using(FileStream fs = File.Open(filePath, FileMode.OpenOrCreate))
                {
                //バイナリモードで書き込み
                    using(BinaryWriter bw = new BinaryWriter(fs, Encoding.GetEncoding(932)))
                    {
                        bw.Write(header, 0, 30);                 //オリジナルファイル先頭部分
                        bw.Write(pw);                            //暗号化のためのパスワード
                        // Resumes at byte 32, skipping the two replaced bytes, so 30 + 2 + 1248
                        // bytes make up the 1280-byte header.
                        bw.Write(header, 32, header.Length - 32);//オリジナルファイルヘッダー部分　暗号化する前の画面をファイルに書く
                        bw.Write(encData);                       //オリジナルファイルデータ部分 暗号化されたデータ
                    }
                }
            }
            else
            {
                //ファイル削除
                if(File.Exists(filePath))
                    File.Delete(filePath);
                File.WriteAllBytes(filePath, data);
            }


        }
    }
}
