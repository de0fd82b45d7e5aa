/*
 * 暗号処理
 * SCAN.C（RWのサンプル・ソース）
 * を移植するに当たって、なるべく忠実に記述してみようかと思いましたが、
 * ポインタの取り扱いが面倒で、わかなくなってしまいました。
 * ですので、かなりアレンジしました。
 */
using System;
using System.Text;

namespace MpgCustom.RCX
{
    /// <summary>
    /// Reversibly scrambles RCX data in two stages. The first stage XORs the data with the password
    /// bytes over alternating blocks of password length; the second chains each byte with its
    /// neighbour. Both methods change the passed array in place and return a sum of the plaintext
    /// bytes covered by the password stage. A null array, null password or empty password returns 0
    /// and leaves the array unchanged.
    /// </summary>
    class RCXCipher
    {
        private byte[] data;
        internal byte[] Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        internal ushort Decode ( byte[] bt, string password )
        {
            int i, j, passwordCount, n;
            long cipher = 0;

            if ( bt == null || password == null || ( passwordCount = password.Length ) == 0 )
                return ( ushort ) cipher;

            // Undoes the chaining first, walking backwards. The last byte is XORed with 0xFF, and
            // each earlier byte is XORed with its successor, which is already restored by then; a
            // forward walk would use neighbours that are still encoded.
            n = bt.Length;
            i = n - 1;
            for ( ; i >= 0; i-- )
                if ( i == n - 1 )
                    bt[i] ^= 0xFF;
                else
                    bt[i] ^= bt[i + 1];

            byte[] passwordArray = System.Text.Encoding.GetEncoding ( "Shift_JIS" ).GetBytes ( password );

            // Blocks of password length alternate between XORed and skipped. With a 3-character
            // password, bytes 0 to 2 are XORed, bytes 3 to 5 are left untouched and bytes 6 to 8
            // are XORed.
            i = 0;
            while ( i < n )
            {
                for ( j = 0; j < passwordCount; j++ )
                {
                    if ( i >= n )
                        break;

                    bt[i] ^= passwordArray[j];
                    // The sum adds each restored byte, which matches what Encode adds before its
                    // XOR. It is truncated to 16 bits on return.
                    cipher += ( bt[i++] );
                }
                i += passwordCount;
            }

            // Keeps a separate copy of the decoded bytes in Data.
            this.data = new byte[bt.Length];
            bt.CopyTo ( this.data, 0 );

            return ( ushort ) cipher;
        }

        internal long Encode ( byte[] bt, string password )
        {
            int i, j, passwordCount;
            long cipher = 0;

            if ( bt == null || password == null || ( passwordCount = password.Length ) == 0 )
                return cipher;

            byte[] passwordArray = System.Text.Encoding.GetEncoding ( "Shift_JIS" ).GetBytes ( password );

            i = 0;
            while ( i < bt.Length )
            {
                for ( j = 0; j < passwordCount; j++ )
                {
                    if ( i >= bt.Length )
                        break;

                    // Adds the byte before it is XORed, so the sum covers plaintext.
                    cipher += bt[i];
                    bt[i++] ^= passwordArray[j];
                }
                i += passwordCount;
            }

            // Forward chaining: each byte is XORed with the next byte while that byte is still
            // unchanged, and the last byte is XORed with 0xFF.
            i = 0;
            for ( ; i < bt.Length; i++ )
                if ( i == bt.Length - 1 )
                    bt[i] ^= 0xFF;
                else
                    bt[i] ^= bt[i + 1];

            return cipher;
        }
    }
}
