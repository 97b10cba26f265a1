using System;
using System.Linq;
using System.Text;
using PCLCrypto;

namespace xwords04
{
    /// <summary>
    /// Password based AES encryption of stored puzzle files
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// The exact salt bytes must be kept with the data, because DecryptAes rebuilds the key
        /// from the same password and salt.
        /// </summary>
        public static byte[] CreateSalt(int lengthInBytes)
        {
            // Generate a cryptographic random number
            return WinRTCrypto.CryptographicBuffer.GenerateRandom(lengthInBytes);
        }

        /// <summary>
        /// Create Password Derived Bytes
        /// </summary>
        /// <param name="password">String for encryption</param>
        /// <param name="salt">Random number</param>
        /// <param name="iterations">User hashing iterations on buffer</param>
        /// <param name="keyLengthInBytes">Encrpytion key length 32 key by default</param>
        /// <returns>New key</returns>
        public static byte[] CreateDerivedKey(string password, byte[] salt, int iterations, int keyLengthInBytes = 32)
        {
            // The same password, salt, iterations and length always give the same key; 32 bytes
            // gives a 256-bit AES key.
            return PCLCrypto.NetFxCrypto.DeriveBytes.GetBytes(password, salt, iterations, keyLengthInBytes);
        }


        /// <summary>
        /// Encrypts a string with AES CBC (PKCS7 padding) using a key derived from the password and salt
        /// </summary>
        public static byte[] EncryptAes(string data, string password, byte[] salt)
        {
            // UTF-8 here must match the UTF-8 decoding in DecryptAes.
            var dataByte = Encoding.UTF8.GetBytes(data);

            // Create a symmetric encryption key from the password and salt.
            var keyBuffer = CreateDerivedKey(password, salt, 1000, 32);
            // Create an instance of a key algorithm from its alias
            var keyAlgorithm = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
            var cryptoKey = keyAlgorithm.CreateSymmetricKey(keyBuffer);

            // Encrypt the data using a symmetric key and return the result.
            var encrypted = WinRTCrypto.CryptographicEngine.Encrypt(
                cryptoKey,
                dataByte, null);

            return encrypted;
        }

        /// <summary>
        /// This reverses EncryptAes only when the password, the salt, the 1000 iterations and the
        /// 32-byte key length all match.
        /// </summary>
        public static string DecryptAes(byte[] data, string password, byte[] salt)
        {
            // Create a symmetric encryption key from the password and salt.
            var keyBuffer = CreateDerivedKey(password, salt, 1000);
            // Create an instance of a key algorithm from its alias.
            var keyAlgorithm = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
            var cryptoKey = keyAlgorithm.CreateSymmetricKey(keyBuffer);

            // Both directions pass a null IV, so changing it on one side alone stops stored files
            // from decrypting.
            var decrypted = WinRTCrypto.CryptographicEngine.Decrypt(
                cryptoKey,
                data, null);

            return Encoding.UTF8.GetString(decrypted, 0, decrypted.Length);
        }
    }
}
