/*
 * Decodes a short code string into an integer using a head character and a four-character tail. An
 * instance built from a string can decode; one built from an integer is marked encode-only, and
 * Decode returns false for it. The head character is decoded through one of four substitution
 * tables chosen by the caller and yields a combination from 0 to 15. That combination selects both
 * the substitution table and the position swap applied to the tail, and the restored tail is then
 * read as hexadecimal.
 */
using System;

namespace Serial
{
    internal class CCipher
    {
        private bool m_bEncodeOnly;
        private int m_nCode;
        private string m_strCipher = "";
        /// <summary>
        /// Four rows of 16 characters, where position j in a row stands for hexadecimal digit j.
        /// </summary>
        private char[,] gCaesarTbls = new char[,]
        {
            { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' },
            { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' },
            { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' },
            { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' }
        };

        internal CCipher ( int nCode )
        {
            m_bEncodeOnly = true;
            m_nCode = nCode;
            m_strCipher = "";
        }

        internal CCipher ( string lpszCipher )
        {
            m_bEncodeOnly = false;
            m_nCode = 0;
            m_strCipher = lpszCipher;
        }

        /// <summary>
        /// The string needs at least four characters, because the head is its first character and
        /// the tail its last four. A shorter string makes the indexing or Substring throw.
        /// </summary>
        internal bool Decode ( int nHeadType, ref int nCode )
        {
            if ( m_bEncodeOnly )
                return false;

            if ( nHeadType < 0 || nHeadType > 3 )
                return false;

            char[] head = new char[4];
            head[0] = m_strCipher[0];
            if ( !CaesarCipher ( nHeadType, ref head, 1, false ) )
                return false;

            // Turns the decoded head digit into 0 to 15: '0' to '9' give 0 to 9, and 'A' to 'F'
            // give 10 to 15.
            int combination;
            if ( head[0] < 'A' )
                combination = head[0] - '0';
            else
                combination = head[0] - 'A' + 10;

            // Replaces the stored string with its last four characters, so a second Decode on the
            // same instance works only on that tail.
            m_strCipher = m_strCipher.Substring ( m_strCipher.Length - 4, 4 );
            char[] code = m_strCipher.ToCharArray ();
            if ( !MixCipher ( combination, ref code, 4, false ) )
                return false;

            // The result comes from four restored hex digits, so it lies between 0 and 65535.
            nCode = Convert.ToInt32 ( new string ( code ), 16 );
            return true;
        }

        private bool CaesarCipher ( int nTbl, ref char[] sBuf, int nLength, bool bEncode )
        {
            if ( nTbl < 0 || nTbl > 3 )
                return false;

            int i, j;
            // Decoding looks up each character in the row and replaces it with the hex digit of
            // its position. A character that is not in the row fails the whole call.
            if ( !bEncode )
            {
                for ( i = 0; i < nLength; i++ )
                {
                    for ( j = 0; j < 16; j++ )
                    {
                        if ( sBuf[i] == gCaesarTbls[nTbl, j] )
                        {
                            if ( j < 10 )
                                sBuf[i] = ( char ) ( '0' + j );
                            else
                                sBuf[i] = ( char ) ( 'A' + j - 10 );
                            break;
                        }
                    }
                    if ( j == 16 )
                        return false;
                }
            }
            else
            {
                for ( i = 0; i < nLength; i++ )
                {
                    // Encoding turns a digit character into a number and replaces it with the row
                    // entry at that position. A number outside 0 to 15 fails the call.
                    j = sBuf[i];
                    if ( j < 'A' )
                        j -= '0';
                    else
                        j -= 'A' - 10;

                    if ( j > -1 && j < 16 )
                        sBuf[i] = gCaesarTbls[nTbl, j];
                    else
                        return false;
                }
            }

            return true;
        }

        private bool MixCipher ( int nCombination, ref char[] sBuf, int nLength, bool bEncode )
        {
            if ( nCombination < 0 || nCombination > 15 )
                return false;

            // The combination splits into table = value / 4 and swap = value % 4; for 11 that is
            // table 2 and swap 3. Decoding swaps first and substitutes second, which reverses the
            // encoding order.
            int caesarTbl = nCombination / 4;
            int transpositionTbl = nCombination % 4;

            if ( !bEncode )
            {
                if ( !TranspositionCipher ( transpositionTbl, ref sBuf ) )
                    return false;
                if ( !CaesarCipher ( caesarTbl, ref sBuf, nLength, bEncode ) )
                    return false;
            }
            else
            {
                if ( !CaesarCipher ( caesarTbl, ref sBuf, nLength, bEncode ) )
                    return false;
                if ( !TranspositionCipher ( transpositionTbl, ref sBuf ) )
                    return false;
            }

            return true;
        }

        private bool TranspositionCipher ( int nTbl, ref char[] sBuf )
        {
            if ( nTbl < 0 || nTbl > 3 )
                return false;

            // Each case swaps disjoint pairs of positions, so applying it twice restores the
            // original order and the same method serves both directions. Case 3, for example,
            // turns ABCD into ACBD.
            switch ( nTbl )
            {
                case 0:
                    SwapByte ( ref sBuf, 0, 3 );
                    break;

                case 1:
                    SwapByte ( ref sBuf, 0, 2 );
                    SwapByte ( ref sBuf, 1, 3 );
                    break;

                case 2:
                    SwapByte ( ref sBuf, 0, 1 );
                    SwapByte ( ref sBuf, 2, 3 );
                    break;

                case 3:
                    SwapByte ( ref sBuf, 1, 2 );
                    break;
            }

            return true;
        }

        private void SwapByte ( ref char[] sBuff, int nS, int nW )
        {
            char temp = sBuff[nS];
            sBuff[nS] = sBuff[nW];
            sBuff[nW] = temp;
        }
    }
}
