/*
 * Computes the Adler-32 checksum of a byte range and can continue from an earlier checksum. The
 * low 16 bits of the value hold s1, the running byte sum, and the high 16 bits hold s2, the sum of
 * the s1 values. Both sums are reduced modulo BASE after each block of at most NMAX bytes.
 */
namespace JalvoRia.Compression.Libs.zlib
{
    #region Adler32 Class
    /// <summary>
    /// Adler32 class
    /// </summary> 
    sealed class Adler32
    {

        // largest prime smaller than 65536
        private const int BASE = 65521;
        // NMAX is the largest n such that 255n(n+1)/2 + (n+1)(BASE-1) <= 2^32-1
        private const int NMAX = 5552;

        /// <summary>
        /// The adler argument carries the checksum of the bytes before this range. For example,
        /// from 1 with the single byte 97: s1 = 1 + 97 = 98, s2 = 0 + 98 = 98, and the result is
        /// (98 &lt;&lt; 16) | 98.
        /// </summary>
        internal long adler32(long adler, byte[] buf, int index, int len)
        {
            // A null buffer gives 1, the Adler-32 start value.
            if (buf == null)
                return 1L;

            long s1 = adler & 0xffff;
            long s2 = (adler >> 16) & 0xffff;

            while (len > 0)
            {
                // Each pass takes at most NMAX bytes, so the sums stay within 32 bits until the
                // modulo below.
                int k = len < NMAX ? len : NMAX;
                len -= k;
                // Sixteen bytes are added per iteration, and each byte updates s1 and then s2.
                while (k >= 16)
                {
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    s1 += (buf[index++] & 0xff);
                    s2 += s1;
                    k -= 16;
                }
                // The 1 to 15 bytes left in the block are handled one at a time.
                if (k != 0)
                {
                    do
                    {
                        s1 += (buf[index++] & 0xff);
                        s2 += s1;
                    }
                    while (--k != 0);
                }
                s1 %= BASE;
                s2 %= BASE;
            }
            // s1 and s2 are both below 65521 here, so each fits in its 16-bit half.
            return (s2 << 16) | s1;
        }
    }
    #endregion
}
