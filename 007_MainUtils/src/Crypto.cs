/*
 * Turns a string into Base64 text by AES, with a key derived from a password and a fixed salt, and
 * turns such text back. The encrypt side writes three parts into one buffer: a 4-byte length, the
 * random IV and the zero-padded cipher bytes. The decrypt side reads them in that order, taking
 * the IV through ReadByteArray, then decrypts the rest of the same stream. Both sides must use the
 * same secret, salt and key size, so that Rfc2898DeriveBytes yields the same key.
 */
namespace MainUtils
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    public static class Crypto
    {
        /// <summary>
        /// Both methods feed this salt to the key derivation, so changing it makes all text
        /// encrypted before it unreadable.
        /// </summary>
        private static byte[] _salt = Encoding.ASCII.GetBytes("h8204HspW621ks.d5F");

        /// <summary>
        /// Encrypt the given string using AES.  The string can be decrypted using 
        /// DecryptStringAES().  The sharedSecret parameters must match.
        /// </summary>
        /// <param name="plainText">The text to encrypt.</param>
        /// <param name="sharedSecret">A password used to generate a key for encryption.</param>
        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            // Empty text is rejected as well as null, both with ArgumentNullException, so an empty
            // string can never be encrypted.
            if (string.IsNullOrEmpty(plainText))
                throw new ArgumentNullException("plainText");
            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

            string outStr = null;                       // Encrypted string to return
            RijndaelManaged aesAlg = null;              // RijndaelManaged object used to encrypt the data.

            try
            {
                // generate the key from the shared secret and the salt
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, _salt);

                // Create a RijndaelManaged object
                aesAlg = new RijndaelManaged();
                // 128-bit blocks give a 16-byte IV, which is the length the prefix written below
                // records.
                aesAlg.BlockSize = 128;
                // Zero padding fills the last block with 0 bytes; the decrypt side turns padding
                // off and trims those bytes as '\0' characters instead.
                aesAlg.Padding = PaddingMode.Zeros;
                // KeySize is in bits, so dividing by 8 asks the derivation for that many bytes,
                // e.g. 256 bits for 32 bytes; the IV is not derived and stays the random one the
                // object made.
                aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    // prepend the IV
                    msEncrypt.Write(BitConverter.GetBytes(aesAlg.IV.Length), 0, sizeof(int));
                    // The output holds the IV length as 4 bytes, then the IV, then the cipher
                    // bytes. A 5-character text gives 4 + 16 + 16 = 36 bytes, which is 48 Base64
                    // characters.
                    msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // StreamWriter writes UTF-8 without a byte order mark, and disposing it
                        // flushes and disposes the CryptoStream, which writes the final padded
                        // block.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                    }
                    // This must come after the CryptoStream is disposed, or the last block is
                    // missing; ToArray still works on the memory stream that disposal closed.
                    outStr = Convert.ToBase64String(msEncrypt.ToArray());
                }
            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (aesAlg != null)
                    aesAlg.Clear();
            }

            // Return the encrypted bytes from the memory stream.
            return outStr;
        }

        /// <summary>
        /// Decrypt the given string.  Assumes the string was encrypted using 
        /// EncryptStringAES(), using an identical sharedSecret.
        /// </summary>
        /// <param name="cipherText">The text to decrypt.</param>
        /// <param name="sharedSecret">A password used to generate a key for decryption.</param>
        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            if (string.IsNullOrEmpty(cipherText))
                throw new ArgumentNullException("cipherText");
            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");

            RijndaelManaged aesAlg = null;              // RijndaelManaged object used to decrypt the data.
            // Declare the string used to hold the decrypted text.
            string plaintext = null;

            try
            {
                // generate the key from the shared secret and the salt
                Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, _salt);
                // Text that is not valid Base64 makes this call throw FormatException before any
                // decryption starts.
                byte[] b = Convert.FromBase64String(cipherText);
                // Create the streams used for decryption.                
                using (MemoryStream msDecrypt = new MemoryStream(b))
                {
                    // Create a RijndaelManaged object
                    aesAlg = new RijndaelManaged();
                    aesAlg.BlockSize = 128;
                    // The decryptor removes no padding, so a wrong secret raises no padding error
                    // here and yields unreadable text rather than an exception.
                    aesAlg.Padding = PaddingMode.None;
                    // The same secret and salt give the same bytes as on the encrypt side, so the
                    // key matches.
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);

                    // read the prepended IV
                    aesAlg.IV = ReadByteArray(msDecrypt);

                    // Create a decrytor to perform the stream transform.
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                    // ReadByteArray has already moved the stream past the length and the IV, so
                    // the CryptoStream reads only cipher bytes.
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string, without the zero padding.
                            plaintext = srDecrypt.ReadToEnd().TrimEnd('\0');
                        }
                    }
                }
            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (aesAlg != null)
                    aesAlg.Clear();
            }

            return plaintext;
        }

        /// <summary>
        /// Read an array of bytes from a stream.
        /// </summary>
        private static byte[] ReadByteArray(Stream s)
        {
            // The first 4 bytes hold the array length in the machine's byte order, as
            // BitConverter.GetBytes wrote it on the encrypt side.
            byte[] rawLength = new byte[sizeof(int)];
            if (s.Read(rawLength, 0, rawLength.Length) != rawLength.Length)
            {
                throw new SystemException("Stream did not contain properly formatted byte array");
            }

            // For text from EncryptStringAES this length is 16, so the next 16 bytes become the IV
            // and the stream is left at the first cipher byte.
            byte[] buffer = new byte[BitConverter.ToInt32(rawLength, 0)];
            // A single Read must return the whole array; a shorter read, as with a cut-off input,
            // throws.
            if (s.Read(buffer, 0, buffer.Length) != buffer.Length)
            {
                throw new SystemException("Did not read byte array properly");
            }

            return buffer;
        }
    }
}
