using System;
using System.IO;
using System.Security.Cryptography;
using JalvoRia.Ole;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// Standard encryption (ECMA-376 2.3.4.5): the EncryptionInfo and EncryptedPackage streams of
    /// the OLE storage are read, the password is checked against the verifier and the package is
    /// decrypted to outfileName.
    /// </summary>
    internal partial class Crypt
    {
        private static byte[] ReadWholeStream(OleStorage d, string name)
        {
            if (!d.OpenStream(name))
                return null;
            byte[] data = new byte[d.Length];
            d.Seek(0, OleStorage.STREAM_SEEK_SET);
            int read = d.ReadStream(data, data.Length);
            d.CloseStream();
            return read == data.Length ? data : null;
        }

        private byte[] DecryptToArray(OleStorage d, string password)
        {
            byte[] info = ReadWholeStream(d, csEncryptionInfoStreamName);
            encryptedPackage = ReadWholeStream(d, csEncryptedPackageStreamName);
            if (info == null || encryptedPackage == null || info.Length < 12)
                return null;
            versionMajor = BitConverter.ToUInt16(info, 0);
            versionMinor = BitConverter.ToUInt16(info, 2);
            // Only standard encryption (version x.2) is read here.
            if (versionMinor != 2)
                return null;
            encryptionFlags = (EncryptionFlags)BitConverter.ToUInt32(info, 4);
            int headerSize = (int)BitConverter.ToUInt32(info, 8);
            int h = 12;
            // EncryptionHeader: Flags, SizeExtra, AlgID, AlgIDHash, KeySize, ProviderType, 2 reserved, CSPName
            sizeExtra = BitConverter.ToUInt32(info, h + 4);
            algId = (AlgId)BitConverter.ToUInt32(info, h + 8);
            algHashId = (AlgHashId)BitConverter.ToUInt32(info, h + 12);
            keySize = (int)BitConverter.ToUInt32(info, h + 16);
            providerType = (ProviderType)BitConverter.ToUInt32(info, h + 20);
            CSPName = System.Text.Encoding.Unicode.GetString(info, h + 32, headerSize - 32).TrimEnd('\0');
            int v = h + headerSize;
            // EncryptionVerifier: SaltSize, Salt, EncryptedVerifier, VerifierHashSize, EncryptedVerifierHash
            saltSize = (int)BitConverter.ToUInt32(info, v);
            salt = new byte[saltSize];
            Array.Copy(info, v + 4, salt, 0, saltSize);
            encryptedVerifier = new byte[16];
            Array.Copy(info, v + 4 + saltSize, encryptedVerifier, 0, 16);
            verifierHashSize = (int)BitConverter.ToUInt32(info, v + 20 + saltSize);
            encryptedVerifierHash = new byte[info.Length - (v + 24 + saltSize)];
            Array.Copy(info, v + 24 + saltSize, encryptedVerifierHash, 0, encryptedVerifierHash.Length);

            byte[] key = GeneratePasswordHashUsingSHA1(password);
            if (key == null || !PasswordVerifier(key))
                return null;
            // The package starts with its size (8 bytes); the rest is AES-ECB encrypted.
            long size = BitConverter.ToInt64(encryptedPackage, 0);
            byte[] decrypted = AESDecrypt(encryptedPackage, 8, encryptedPackage.Length - 8, key);
            byte[] result = new byte[size];
            Array.Copy(decrypted, result, size);
            File.WriteAllBytes(outfileName, result);
            return result;
        }

        /// <summary>
        /// Agile encryption key: H0 = H(salt + password), Hn = H(n + Hn-1) spinCount times,
        /// H(Hfinal + blockKey) cut or padded with 0x36 to keyBits / 8 bytes.
        /// </summary>
        private static byte[] SHA1Hash(string password, byte[] salt, UInt32 keyBits, UInt32 spinCount, byte[] block_key)
        {
            byte[] hash = SHA1Hash(salt, password);
            for (int i = 0; i < spinCount; i++)
                hash = SHA1Hash(i, hash);
            return FitKey(SHA1Hash(hash, block_key), keyBits);
        }

        private static byte[] SHA512Hash(string password, byte[] salt, UInt32 keyBits, UInt32 spinCount, byte[] block_key)
        {
            byte[] hash = SHA512Hash(salt, password);
            for (int i = 0; i < spinCount; i++)
                hash = SHA512Hash(i, hash);
            return FitKey(SHA512Hash(hash, block_key), keyBits);
        }

        private static byte[] FitKey(byte[] hash, UInt32 keyBits)
        {
            byte[] key = new byte[keyBits / 8];
            for (int i = 0; i < key.Length; i++)
                key[i] = i < hash.Length ? hash[i] : (byte)0x36;
            return key;
        }
    }
}
