/*
 * Checks that Crypto.EncryptAes and DecryptAes round-trip a short two-row grid under one password
 * and salt, and that changing only the salt does not give the grid back.
 */
using System.Security.Cryptography;
using System.Text;
using xwords04;
using Xunit;

public class CryptoTests
{
    const string Grid = "cat  dog  \nhat  a    ";

    [Fact]
    public void EncryptAesThenDecryptAesWithTheSamePassAndSaltGivesTheTextBack()
    {
        byte[] salt = Encoding.UTF8.GetBytes("xwords_0123456789");

        byte[] encrypted = Crypto.EncryptAes(Grid, "pass", salt);

        Assert.NotEqual(Encoding.UTF8.GetBytes(Grid), encrypted);
        Assert.Equal(Grid, Crypto.DecryptAes(encrypted, "pass", salt));
    }

    [Fact]
    public void DecryptAesWithAnotherSaltDoesNotGiveTheTextBack()
    {
        byte[] encrypted = Crypto.EncryptAes(Grid, "pass", Encoding.UTF8.GetBytes("xwords_0123456789"));

        string decrypted = null;
        // A CryptographicException, such as a padding failure, leaves decrypted null and the
        // assertion still holds; any text that does come back must differ from Grid.
        try { decrypted = Crypto.DecryptAes(encrypted, "pass", Encoding.UTF8.GetBytes("xwords_9876543210")); }
        catch (CryptographicException) { }

        Assert.NotEqual(Grid, decrypted);
    }
}
