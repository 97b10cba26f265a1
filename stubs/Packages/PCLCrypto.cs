// Stand-in for the PCLCrypto package (not served here): the members Crypto.cs calls, over
// System.Security.Cryptography. PBKDF2 with HMAC-SHA1, AES-CBC with PKCS7 padding (a null IV
// means sixteen zero bytes), and random bytes.
using System.Security.Cryptography;

namespace PCLCrypto
{
    /// <summary>
    /// Crypto's calls reach System.Security.Cryptography through these providers: each static
    /// property of WinRTCrypto and NetFxCrypto holds one shared instance, and a CryptographicKey
    /// keeps only its key bytes and builds a new Aes transform for each Encrypt or Decrypt call.
    /// </summary>
    public enum SymmetricAlgorithm { AesCbcPkcs7 }

    public static class WinRTCrypto
    {
        public static CryptographicBufferProvider CryptographicBuffer { get; } = new CryptographicBufferProvider();
        public static SymmetricAlgorithmProvider SymmetricKeyAlgorithmProvider { get; } = new SymmetricAlgorithmProvider();
        public static CryptographicEngineProvider CryptographicEngine { get; } = new CryptographicEngineProvider();
    }

    public static class NetFxCrypto
    {
        public static DeriveBytesProvider DeriveBytes { get; } = new DeriveBytesProvider();
    }

    public class CryptographicBufferProvider
    {
        public byte[] GenerateRandom(int length)
        {
            byte[] buffer = new byte[length];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(buffer);
            return buffer;
        }
    }

    public class DeriveBytesProvider
    {
        public byte[] GetBytes(string password, byte[] salt, int iterations, int countBytes)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
                return pbkdf2.GetBytes(countBytes);
        }
    }

    public class SymmetricAlgorithmProvider
    {
        public SymmetricKeyAlgorithm OpenAlgorithm(SymmetricAlgorithm algorithm)
        {
            return new SymmetricKeyAlgorithm();
        }
    }

    /// <summary>AES-CBC with PKCS7 padding, the one algorithm the game opens.</summary>
    public class SymmetricKeyAlgorithm
    {
        public CryptographicKey CreateSymmetricKey(byte[] keyMaterial)
        {
            return new CryptographicKey(keyMaterial);
        }
    }

    public class CryptographicKey
    {
        internal CryptographicKey(byte[] keyMaterial) { KeyMaterial = keyMaterial; }

        internal byte[] KeyMaterial { get; }

        internal ICryptoTransform Transform(byte[] iv, bool encrypt)
        {
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = KeyMaterial;
                aes.IV = iv ?? new byte[aes.BlockSize / 8];
                return encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
            }
        }
    }

    public class CryptographicEngineProvider
    {
        public byte[] Encrypt(CryptographicKey key, byte[] data, byte[] iv)
        {
            using (var transform = key.Transform(iv, true))
                return transform.TransformFinalBlock(data, 0, data.Length);
        }

        public byte[] Decrypt(CryptographicKey key, byte[] data, byte[] iv)
        {
            using (var transform = key.Transform(iv, false))
                return transform.TransformFinalBlock(data, 0, data.Length);
        }
    }
}
