/*
 * Encrypts and decrypts strings with DES and returns or accepts Base64 text. Both directions
 * derive the DES key and the IV from the same UTF-8 key string through ResizeBytesArray, so a
 * string decrypts correctly only with the key it was encrypted with. Plain text is encoded as
 * UTF-8 on the way in and read back as UTF-8.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Serial
{
    internal class Cripter
    {
        internal static string EncryptString ( string str, string key )
        {
            byte[] temp = Encoding.UTF8.GetBytes ( str );

            DESCryptoServiceProvider des = new DESCryptoServiceProvider ();
            byte[] keyBt = Encoding.UTF8.GetBytes ( key );
            // The key and the IV come from the same bytes, each fitted to the provider's required
            // size.
            des.Key = ResizeBytesArray ( keyBt, des.Key.Length );
            des.IV = ResizeBytesArray ( keyBt, des.IV.Length );

            MemoryStream ms = new MemoryStream ();
            ICryptoTransform encryptor = des.CreateEncryptor ();
            CryptoStream cs = new CryptoStream ( ms, encryptor, CryptoStreamMode.Write );
            cs.Write ( temp, 0, temp.Length );
            // FlushFinalBlock writes the last padded block, so ToArray has to come after it.
            cs.FlushFinalBlock ();

            byte[] bs = ms.ToArray ();
            cs.Close ();
            ms.Close ();

            return System.Convert.ToBase64String ( bs );
        }

        internal static string DecryptString ( string str, string key )
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider ();
            byte[] keyBt = Encoding.UTF8.GetBytes ( key );
            des.Key = ResizeBytesArray ( keyBt, des.Key.Length );
            des.IV = ResizeBytesArray ( keyBt, des.IV.Length );

            // The input must be valid Base64; otherwise Convert.FromBase64String throws
            // FormatException.
            byte[] temp = System.Convert.FromBase64String ( str );

            MemoryStream ms = new MemoryStream ( temp );
            ICryptoTransform decryptor = des.CreateDecryptor ();
            CryptoStream cs = new CryptoStream ( ms, decryptor, CryptoStreamMode.Read );
            StreamReader sr = new StreamReader ( cs, Encoding.UTF8 );
            string rst = sr.ReadToEnd ();
            sr.Close ();
            cs.Close ();
            ms.Close ();

            return rst;
        }

        private static byte[] ResizeBytesArray ( byte[] bytes, int newSize )
        {
            // Shorter input is copied and padded with zeros. Longer input is XOR-folded
            // cyclically, so a 10-byte key fitted into 8 bytes XORs bytes 8 and 9 into positions 0
            // and 1.
            byte[] newBytes = new byte[ newSize ];
            if ( bytes.Length <= newSize )
            {
                for ( int i = 0; i < bytes.Length; i++ )
                {
                    newBytes[i] = bytes[i];
                }
            }
            else
            {
                int j = 0;
                for ( int i = 0; i < bytes.Length; i++ )
                {
                    newBytes[j++] ^= bytes[i];
                    if ( j >= newBytes.Length )
                        j = 0;
                }
            }

            return newBytes;
        }
    }
}
