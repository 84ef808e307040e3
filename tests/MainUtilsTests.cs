using System;
using MainUtils;
using Xunit;

namespace SuiteTests
{
    public class CryptoTests
    {
        // Encryption pads with zeros and decryption asks for no padding, so the text comes back
        // with NULs at its end; they are trimmed before comparing.
        [Fact]
        public void DecryptGivesTheTextBackOnlyWithTheSameSecret()
        {
            string cipher = Crypto.EncryptStringAES("Alarm 1234 - Main street", "s3cret");
            Assert.NotEqual("Alarm 1234 - Main street", cipher);
            Assert.Equal("Alarm 1234 - Main street", Crypto.DecryptStringAES(cipher, "s3cret").TrimEnd('\0'));
            Assert.EndsWith("\0", Crypto.DecryptStringAES(cipher, "s3cret"));
            Assert.NotEqual("Alarm 1234 - Main street", Crypto.DecryptStringAES(cipher, "other").TrimEnd('\0'));
        }

        [Fact]
        public void EmptyArgumentsThrow()
        {
            Assert.Throws<ArgumentNullException>(() => Crypto.EncryptStringAES("", "s"));
            Assert.Throws<ArgumentNullException>(() => Crypto.EncryptStringAES("t", null));
            Assert.Throws<ArgumentNullException>(() => Crypto.DecryptStringAES(null, "s"));
            Assert.Throws<ArgumentNullException>(() => Crypto.DecryptStringAES("dA==", ""));
        }
    }

    public class NumericsTests
    {
        [Fact]
        public void ParseInt32KeepsOnlyDigits()
        {
            Assert.Equal(1234, Numerics.parseInt32("obj #12-34"));
            Assert.Equal(0, Numerics.parseInt32("none"));
            int n;
            Assert.True(Numerics.parseInt32("zone 7", out n));
            Assert.Equal(7, n);
            Assert.False(Numerics.parseInt32("no digits", out n));
        }

        [Fact]
        public void IsEmptyForTextAndNumber()
        {
            Assert.True(Numerics.isEmpty("abc"));
            Assert.True(Numerics.isEmpty("0"));
            Assert.False(Numerics.isEmpty("id 5"));
            Assert.True(Numerics.isEmpty(0));
            Assert.True(Numerics.isEmpty(-3));
            Assert.False(Numerics.isEmpty(9));
        }
    }
}
