/*
 * Parses and produces the RCX layout: a header, then ObjCount basic info records, then ClassCount
 * class info records. When the header marks the file as ciphered, everything after the fixed
 * 0x500-byte header is decrypted with the password and checked against the header checksum. The
 * result is written to a temporary file, and reading continues from that file. Any failure other
 * than a password mismatch is reported as a generic read failure, and a temporary file, if one was
 * made, is deleted on every exit.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using MpgCustom;
using MpgCustom.CustomFile;
using MpgCustom.CustomException;

namespace MpgCustom.RCX
{
    internal class RCXFileObject : CustomFileBase
    {
        /// <summary>
        /// Size of the unencrypted header. CustomFileWriter also uses it to split the image before
        /// encrypting.
        /// </summary>
        internal static int FileHeaderSize { get { return fileHeaderSize; }}

        private static int fileHeaderSize = 0x500;

        private string m_filePassword="";
        private long m_fileLength;

        internal RCXFileObject(string password)
        {
            m_filePassword = password;
        }

        /// <summary>
        /// The reading side needs the file length to size the encrypted block. The one-argument
        /// constructor leaves it at zero and is the one used for writing.
        /// </summary>
        internal RCXFileObject(string password, long fileSize)
        {
            m_filePassword = password;
            m_fileLength   = fileSize;
        }



        #region Read
        /// <summary>
        /// ファイルから Header 感を情報を読み込む
        /// </summary>
        internal override CustomFileObject Read(BinaryReader br)
        {
            FileStream decodeFs = null;
            string degDir = "";

            CustomFileObject fobj = new CustomFileObject();
    
            RCXHeader header = new RCXHeader();

            header.Read(br, fobj);

            try
            {
                //暗号化されているならば(暗号化１、デフォルト０)
                if(fobj.Cipher == 0x01)
                {
                    // Example: a 5000-byte file gives 5000 - 1280 = 3720 encrypted bytes.
                    byte[] data = br.ReadBytes((int)(m_fileLength - FileHeaderSize));
                    RCXCipher wCipher = new RCXCipher();
                    UInt32 x = wCipher.Decode(data, m_filePassword);

                    // A mismatch between the decoded value and the header checksum is taken as a
                    // wrong password.
                    if(fobj.CheckSum != x)
                    {
                        throw new FileTypeNotMatchException("パスワードが一致しませんでした。");
                    }

                    degDir = System.IO.Path.GetTempFileName();

                    using(FileStream fs = File.Open(degDir, FileMode.OpenOrCreate))
                    {
                        using(BinaryWriter bw = new BinaryWriter(fs, Encoding.GetEncoding(932)))
                        {
                            bw.Write(wCipher.Data);
                            bw.Flush();
                        }
                    }
                    // Closing this reader also closes the stream opened by CustomFileReader. Only
                    // the local br is replaced, so the caller's reader can no longer be read from
                    // after this.
                    br.Close();

                    decodeFs = File.OpenRead(degDir);
                    //バイナリモードで読み込み
                    br = new BinaryReader(decodeFs, Encoding.GetEncoding(932));
                }
        
                RCXBaseObject baseObj = new RCXBaseObject();
                ArrayList baseList = new ArrayList();

                // Basic info records come first and class info records after, matching the order
                // Write uses.
                for(int i = 0; i < fobj.ObjCount; i++)
                {
                    //読み込み
                    CustomFileBasicInfo cObj = baseObj.Read(br);
                    //配列に詰める
                    baseList.Add(cObj);
                }

                fobj.BasicInfo = baseList;

                RCXClassInfo classInfoObj = new RCXClassInfo();
                ArrayList classList = new ArrayList();

                for(int i = 0; i < fobj.ClassCount; i++)
                {
                    //読み込み
                    CustomFileClassInfo cObj = classInfoObj.Read(br);
                    //配列に詰める
                    classList.Add(cObj);
                }

                fobj.CustomInfo = classList;
            }
            catch(FileTypeNotMatchException e)
            {
                throw e;
            }
            catch(Exception)
            {
                throw new FileTypeNotMatchException("ファイルの読み込みに失敗しました。");
            }
            finally
            {
                if(decodeFs != null)
                {
                    decodeFs.Close();
                    decodeFs.Dispose();
                }
                // degDir stays empty unless a temporary file was created, so deletion happens only
                // for ciphered files.
                if(!degDir.Equals(""))
                {
                    File.Delete(degDir);
                }
            }

            return fobj;
        }

        #endregion

        #region Write
        /// <summary>
        /// RCX ファイルを書き込む
        /// </summary>
        internal override void Write(BinaryWriter bw, CustomFileObject obj)
        {
            RCXHeader header = new RCXHeader();
            header.Write(bw, obj);

            RCXBaseObject baseObj = new RCXBaseObject();

            foreach(CustomFileBasicInfo fobj in obj.BasicInfo)
            {
                baseObj.Write(bw, fobj, obj.Encode);
            }

            #region classinfoの書き込み

            RCXClassInfo classInfoObj = new RCXClassInfo();

            foreach(CustomFileClassInfo fobj in obj.CustomInfo)
            {
                classInfoObj.Write(bw, fobj, obj.Encode);
            }

            #endregion
        }
        #endregion

    }
}
