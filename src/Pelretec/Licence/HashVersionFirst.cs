/*
 * Builds two MD5 digests from a caller's byte buffer: one from bytes 0–255 added to their mirror
 * positions, the other from a 500-byte slice at offset 512 mixed in place.
 */
using System.Security.Cryptography;
using System.Management;


namespace Pelretec.Licence
{
    internal sealed class HashVersionFirst : HashStrategy
    {
        private MD5 md5Strategy = new MD5CryptoServiceProvider();

        public override byte[] GetHashCodeUser2(byte[] data)
        {
            byte[] test = new byte[500];
            for (int i = 0; i < 500; i++)
            {
                // data needs at least 1012 bytes or this indexing throws.
                test[i] = data[512 + i];
            }

            // i runs 2, 10, …, 498; byte additions wrap modulo 256.
            for (int i = 2; i < 500; i += 8)
            {
                test[i] += test[i - 2];
                test[i - 1] += test[i];
            }

            byte[] Code = md5Strategy.ComputeHash(test);
            return Code;
        }

        public override byte[] GetHashCodeUser1(byte[] data)
        {
            byte[] test = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                test[i] = data[i];
                // test[0] and test[255] both become data[0]+data[255], so the buffer is symmetric.
                test[i] += data[255 - i];
            }

            byte[] Code = md5Strategy.ComputeHash(test);
            return Code;
        }
    }
}
