/*
 * Decrypts a password-protected workbook held in an OLE compound storage, using AES in ECB mode
 * with a key derived from SHA-1. DecryptToPackage records the output name and calls
 * DecryptToArray, which opens the storage and passes it on. GeneratePasswordHashUsingSHA1 builds
 * the key from the salt field. PasswordVerifier checks that key against the encryptedVerifier and
 * encryptedVerifierHash fields, so these fields and keySize are shared state that must be filled
 * before either method runs. The SHA1Hash and SHA512Hash overloads supply the
 * concatenate-then-hash steps that the derivation chains together.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using JalvoRia.Ole;

namespace JalvoRia.Xlsx
{
    internal partial class Crypt
    {
        /// <summary>
        /// Names of the two streams read from the storage; the three message formats put an entry
        /// or stream name into their {0} placeholder.
        /// </summary>
        internal const string csEncryptionInfoStreamName = "EncryptionInfo";
        internal const string csEncryptedPackageStreamName = "EncryptedPackage";
        internal const string csNoEntry = "The file does not contain an entry called {0}.";
        internal const string csNoStream = "The file does not contain a stream called {0}.";
        internal const string csNotStream = "The entry in the file called {0} is not a stream.";
        private const int SEGMENT_SIZE = 0x1000; // 4096

        private string outfileName = "";
        private UInt16 versionMajor;
        private UInt16 versionMinor;
        private UInt32 sizeExtra;

        EncryptionFlags encryptionFlags = EncryptionFlags.Password | EncryptionFlags.Aes; // 0x24
        AlgId algId = AlgId.AES128;
        AlgHashId algHashId = AlgHashId.SHA1;
        /// <summary>
        /// Sets three things: the AES KeySize, the key length keySize / 8 = 16 bytes, and whether
        /// DeriveKey computes a second hash.
        /// </summary>
        int keySize = 128; // 128 bit
        ProviderType providerType = ProviderType.AES;
        string CSPName = "";

        internal bool DecryptToPackage(string infileName, string outfileName, string password)
        {
            // Kept on the instance; the return value only reports whether DecryptToArray produced
            // a non-null array, and the bytes themselves are not used here.
            this.outfileName = outfileName;
            byte[] bEPByte = DecryptToArray(infileName, password);
            if (bEPByte != null) {
                return true;
            } else return false;
        }
        private byte[] DecryptToArray(string filename, string password)
        {
            System.Console.WriteLine("Open the storage");

            JalvoRia.Ole.OleStorage d = new JalvoRia.Ole.OleStorage(filename);
            // A storage that could not be opened gives null, which DecryptToPackage reports as
            // false.
            if (d.storage == null) return null;
            byte[] result = DecryptToArray(d, password);
            // close the encrypted
            d.Dispose();

            return result;
        }
        // Salt
        byte[] salt = null;
        int saltSize = 16;
        /// <summary>
        /// SHA-1 output length in bytes; DeriveKey compares it with keySize / 8 to decide whether
        /// one 20-byte hash already covers the key.
        /// </summary>
        int verifierHashSize = 20;
        byte[] encryptedVerifier;
        byte[] encryptedVerifierHash;
        byte[] encryptedPackage = null;
        /// <summary>
        /// Decrypts the stored verifier and its stored hash with the candidate key, then recomputes
        /// SHA-1 of the verifier; a match means the key came from the right password.
        /// </summary>
        private bool PasswordVerifier(byte[] key)
        {
            byte[] verifier = AESDecrypt(encryptedVerifier, key);
            byte[] buffer = new byte[16];
            // Only the first 16 bytes, one AES block, are the verifier; the decrypted array is as
            // long as the encrypted input.
            Array.Copy(verifier, buffer, buffer.Length);
            verifier = buffer;
            byte[] verifierHash = AESDecrypt(encryptedVerifierHash, key);
            byte[] verifierHash2 = SHA1Hash(verifier);
            // Loops over the 20 SHA-1 bytes, so bytes of the decrypted hash past index 19 are
            // ignored; a decrypted hash shorter than 20 bytes would throw
            // IndexOutOfRangeException.
            for (int i = 0; i < verifierHash2.Length; i++)
            {
                if (verifierHash[i] != verifierHash2[i]) return false;
            }

            return true;
        }
        private byte[] AESDecrypt(byte[] data, byte[] key)
        {
            return AESDecrypt(data, 0, data.Length, key);
        }
        /// <summary>
        /// ECB with PaddingMode.None decrypts each 16-byte block on its own with no IV, so count
        /// must be a multiple of 16 and key must be keySize / 8 bytes long.
        /// </summary>
        private byte[] AESDecrypt(byte[] data,int index,int count, byte[] key)
        {
            byte[] output = null;
            //Create an instance
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.Mode = CipherMode.ECB;
            rijndael.Padding = PaddingMode.None;
            rijndael.KeySize = keySize;
			ICryptoTransform decryptor = rijndael.CreateDecryptor(key, null);
            // Decrypting
            using (MemoryStream ms = new MemoryStream(data, index, count))
            {
                using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                {
                    // Sized from the whole data array rather than count; in the two-argument
                    // overload, index is 0 and count is data.Length, so the sizes agree.
                    output = new byte[data.Length];
                    cs.Read(output, 0, output.Length);
                }
            }
            return output;
        }

        /// <summary>
        /// H0 = SHA1(salt + UTF-16LE password), then 50000 rounds of H = SHA1(i + H) for i from 0
        /// to 49999 with i as 4 bytes in BitConverter order, then SHA1(H + block 0). That result
        /// goes through DeriveKey and is cut to keySize / 8 bytes.
        /// </summary>
        private byte[] GeneratePasswordHashUsingSHA1(string password)
        {
            try
            {
                byte[] outbuf = null;
                outbuf = SHA1Hash(salt, password);
                for (int i = 0; i < 50000; i++)
                {
                    outbuf = SHA1Hash(i, outbuf);
                }
                outbuf = SHA1Hash(outbuf,0);
                byte[] hfinal = DeriveKey(outbuf);
                byte[] key = new byte[keySize / 8];
                // With keySize 128, this keeps the first 16 of DeriveKey's 20 bytes.
                Array.Copy(hfinal, key, key.Length);

                return key;
            }
            catch (Exception ex)
            {
                // Any failure, for example salt still being null, is written to the console and
                // turns into a null key.
                System.Console.WriteLine(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Fills a 64-byte buffer with 0x36, XORs hashValue into its first bytes and hashes it. The
        /// 0x5c pass makes a second hash only when the key needs more than 20 bytes.
        /// </summary>
        private byte[] DeriveKey(byte[] hashValue)
        {
            byte[] x1 = new byte[64];
            for (int i = 0; i < x1.Length; i++)
            {
                x1[i] = (byte)((i < hashValue.Length) ? (0x36 ^ hashValue[i]) : 0x36);
            }

            byte[] x1des = SHA1Hash(x1);

            // With keySize 128, 20 > 16 holds, so the single 20-byte hash is returned. With
            // keySize 256, 20 > 32 fails and the result is 40 bytes, of which
            // GeneratePasswordHashUsingSHA1 would keep 32.
            if (verifierHashSize > keySize / 8) return x1des;

            for (int i = 0; i < x1.Length; i++)
            {
                x1[i] = (byte)((i < hashValue.Length) ? (0x5c ^ hashValue[i]) : 0x5c);
            }

            byte[] x2des = SHA1Hash(x1);
            byte[] derivedKey = new byte[x1des.Length + x2des.Length];
            Array.Copy(x1des, 0, derivedKey, 0, x1des.Length);
            Array.Copy(x2des, 0, derivedKey, x1des.Length, x2des.Length);

            return derivedKey;
        }
        /// <summary>
        /// Takes the SHA-512 path only for the exact string "SHA512"; any other value, null
        /// included, takes the SHA-1 path.
        /// </summary>
        private static byte[] EncryptionKeyGenaration(string password, byte[] salt,
            UInt32 keyBits, UInt32 spinCount, Byte[] block_key, string hashAlgorithm)
        {
            if (hashAlgorithm == "SHA512")
                return SHA512Hash(password, salt, keyBits, spinCount, block_key);
            else
                return SHA1Hash(password, salt, keyBits, spinCount, block_key);
        }

        /// <summary>
        /// Lengths are compared first so the loop never indexes past the end of the shorter array.
        /// </summary>
        private static bool ArrayEqual(byte[] array1, byte[] array2)
        {
            if (array1.Length != array2.Length) return false;

            for (int i = 0; i < array1.Length; i++)
            {
                if (array1[i] != array2[i]) return false;
            }
            return true;
        }

        /// <summary>
        /// Computes the SHA1 hash of a password prefixed by a salt.
        /// </summary>
        /// <param name="salt">The salt to prefix the password with.</param>
        /// <param name="password">The password for which to calculate the SHA1 hash.</param>
        /// <returns>The SHA1 hash of the prefixed password.</returns>
        private static byte[] SHA1Hash(byte[] salt, string password)
        {
            // Convert the password to binary.
            byte[] passwordBinary = System.Text.Encoding.Unicode.GetBytes(password);
            // Concatenate them.
            byte[] concat = new byte[salt.Length + passwordBinary.Length];
            Array.Copy(salt, concat, salt.Length);
            Array.Copy(passwordBinary, 0, concat, salt.Length, passwordBinary.Length);
            // Compute the SHA1 hash of the concatenation.
            return SHA1Hash(concat);
        }
        private static byte[] SHA1Hash(int iterator, byte[] hashBuf)
        {
            // Prefix the hash by the 4 byte iterator.
            byte[] sai = new byte[24];
            // The buffer is fixed at 24 bytes, room for the 4-byte iterator plus a 20-byte SHA-1
            // hash; a longer hashBuf makes Array.Copy throw.
            Array.Copy(BitConverter.GetBytes(iterator), sai, 4);
            Array.Copy(hashBuf, 0, sai, 4, hashBuf.Length);
            // Compute the SHA1 hash of the prefixed hash.
            return SHA1Hash(sai);
        }
        /// <summary>
        /// Called with block 0 for the final hash step of GeneratePasswordHashUsingSHA1; the block
        /// number is written in BitConverter byte order.
        /// </summary>
        private static byte[] SHA1Hash(byte[] hashBuf, int block)
        {
            // Append the 4 byte block number to the hash.
            byte[] hbi = new byte[hashBuf.Length + 4];
            Array.Copy(hashBuf, hbi, hashBuf.Length);
            Array.Copy(BitConverter.GetBytes(block), 0, hbi, hashBuf.Length, 4);
            // Compute the SHA1 hash of the concatenation.
            return SHA1Hash(hbi);
        }
        private static byte[] SHA1Hash(byte[] hashBuf, byte[] block0)
        {
            // Append the block bytes to the hash.
            byte[] hbb = new byte[hashBuf.Length + block0.Length];
            Array.Copy(hashBuf, hbb, hashBuf.Length);
            Array.Copy(block0, 0, hbb, hashBuf.Length, block0.Length);
            // Compute the SHA1 hash of the concatenation.
            return SHA1Hash(hbb);
        }

        private static byte[] SHA1Hash(byte[] inputBuffer)
        {
            // Creates a new SHA1 instance on each call; the SHA-1 overloads above all end here.
            SHA1 sha = SHA1.Create();
            return sha.ComputeHash(inputBuffer);
        }

        private static byte[] SHA512Hash(byte[] salt, string password)
        {
            // Convert the password to binary.
            byte[] passwordBinary = System.Text.Encoding.Unicode.GetBytes(password);
            // Concatenate them.
            byte[] concat = new byte[salt.Length + passwordBinary.Length];
            Array.Copy(salt, concat, salt.Length);
            Array.Copy(passwordBinary, 0, concat, salt.Length, passwordBinary.Length);
            // Compute the SHA512 hash of the concatenation.
            return SHA512Hash(concat);
        }
        private static byte[] SHA512Hash(int iterator, byte[] hashBuf)
        {
            // Prefix the hash by the 4 byte iterator.
            byte[] sai = new byte[hashBuf.Length + 4];
            // Unlike the SHA-1 variant, this buffer is sized from hashBuf, so a hash of any length
            // fits.
            Array.Copy(BitConverter.GetBytes(iterator), sai, 4);
            Array.Copy(hashBuf, 0, sai, 4, hashBuf.Length);
            // Compute the SHA512 hash of the prefixed hash.
            return SHA512Hash(sai);
        }
        private static byte[] SHA512Hash(byte[] hashBuf, int block)
        {
            // Append the 4 byte block number to the hash.
            byte[] hbi = new byte[hashBuf.Length + 4];
            Array.Copy(hashBuf, hbi, hashBuf.Length);
            Array.Copy(BitConverter.GetBytes(block), 0, hbi, hashBuf.Length, 4);
            // Compute the SHA512 hash of the concatenation.
            return SHA512Hash(hbi);
        }
        private static byte[] SHA512Hash(byte[] hashBuf, byte[] block0)
        {
            // Append the block bytes to the hash.
            byte[] hbb = new byte[hashBuf.Length + block0.Length];
            Array.Copy(hashBuf, hbb, hashBuf.Length);
            Array.Copy(block0, 0, hbb, hashBuf.Length, block0.Length);
            // Compute the SHA512 hash of the concatenation.
            return SHA512Hash(hbb);
        }
        private static byte[] SHA512Hash(byte[] inputBuffer)
        {
            SHA512 sha = new SHA512Managed();
            return sha.ComputeHash(inputBuffer);
        }
    }
}
