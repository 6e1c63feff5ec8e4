/*
 * Encrypts strings with Rijndael and returns them as Base64, and reverses that, with either a
 * caller's keyword or the built-in one. Both directions turn the keyword into key bytes through
 * GetLegalKey and use those same bytes as the IV, so a string decrypts only with the keyword it
 * was encrypted with. Text is encoded as UTF-16 before encryption and decoded the same way
 * afterwards. Null or empty input gives an empty string in both directions.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Obdetec.Cubed.Utilities
{
    /// <summary>
    /// The Encryption method used by all Cubed Manager classes to obfuscate the sensitive XML data when saving or loading project or configuration information.
    /// </summary>
    public static class EncryptionManager
    {
        #region "Private Methods"

        /// <summary>
        /// Encryption Key Word
        /// </summary>
        private const String encryptkeyword = "<ENCRYPTION_KEYWORD>";

        /// <summary>
        /// Makes the keyword exactly 15 characters long, cutting longer ones and padding shorter
        /// ones with '0'. It then pads with spaces up to a legal key size. Example: a 3-character
        /// keyword becomes 15 characters, which is 120 bits. Rijndael's smallest size of 128 bits
        /// already covers that, so one space is added, and UTF-8 gives 16 bytes for ASCII text.
        /// </summary>
        private static Byte[] GetLegalKey(String Key)
        {
            String sTemp = Key;

            if (Key.Length > 15)
            {
                sTemp = Key.Substring(0, 15);
            }
            else if (Key.Length < 15)
            {
                sTemp = Key;
                while (sTemp.Length < 15)
                {
                    sTemp = sTemp + "0";
                }
            }

            SymmetricAlgorithm aes = new RijndaelManaged();
            Int32 size;
            String LegalKey;

            // Get the largest legal key size
            if (aes.LegalKeySizes.Length > 0)
            {
                size = aes.LegalKeySizes[0].MinSize;

                // Grows the size in SkipSize steps until it covers the keyword. This counts
                // characters, not UTF-8 bytes, so non-ASCII characters give more bytes than this
                // loop measured.
                while (sTemp.Length * 8 > size)
                {
                    size = size + aes.LegalKeySizes[0].SkipSize;
                }
                LegalKey = sTemp.PadRight(size / 8, ' ');
            }
            else
            {
                LegalKey = sTemp;
            }

            return System.Text.Encoding.UTF8.GetBytes(LegalKey);
        }

        #endregion

        #region "Encrypt"

        /// <summary>
        /// Encrypts the string.
        /// </summary>
        /// <param name="Source">The Source.</param>
        /// <param name="KeyWord">The KeyWord.</param>
        /// <returns></returns>
        public static String EncryptString(String Source, String KeyWord)
        {
            if (Source == null || Source == String.Empty)
                return String.Empty;

            SymmetricAlgorithm aes = new RijndaelManaged();
            Byte[] KeyCode = GetLegalKey(KeyWord);

            // The same bytes become both key and IV. DecryptString derives them the same way,
            // which is what lets it reverse this output.
            aes.Key = KeyCode;
            aes.IV = KeyCode;

            MemoryStream memorystream = new MemoryStream();
            CryptoStream cryptostream = new CryptoStream(memorystream, aes.CreateEncryptor(), CryptoStreamMode.Write);
            Byte[] sourcebytes = System.Text.Encoding.Unicode.GetBytes(Source);

            cryptostream.Write(sourcebytes, 0, sourcebytes.Length);
            // Closing the crypto stream writes the final padded block, so the memory stream must
            // be read only after this.
            cryptostream.Close();

            Byte[] outputbytes = memorystream.ToArray();
            memorystream.Close();

            return Convert.ToBase64String(outputbytes);
        }

        /// <summary>
        /// Encrypts the string.
        /// </summary>
        /// <param name="Source">The Source.</param>
        /// <returns></returns>
        public static String EncryptString(String Source)
        {
            // The result can be read back only with the built-in keyword, through
            // DecryptString(Source) or by passing that same keyword.
            return EncryptString(Source, encryptkeyword);
        }

        #endregion

        #region "Decrypt"

        /// <summary>
        /// Decrypts the string.
        /// </summary>
        /// <param name="Source">The Source.</param>
        /// <param name="KeyWord">The KeyWord.</param>
        /// <returns></returns>
        public static String DecryptString(String Source, String KeyWord)
        {
            if (Source == null || Source == String.Empty)
                return String.Empty;

            try
            {
                MemoryStream memorystream = new MemoryStream(Convert.FromBase64String(Source));
                SymmetricAlgorithm aes = new RijndaelManaged();
                Byte[] keycode = GetLegalKey(KeyWord);

                aes.Key = keycode;
                aes.IV = keycode;

                CryptoStream cryptostream = new CryptoStream(memorystream, aes.CreateDecryptor(), CryptoStreamMode.Read);
                MemoryStream outputstream = new MemoryStream();
                Byte[] outputbuffer;
                Int32 bytesread;

                // Reads the decrypted bytes in 100-byte pieces until Read returns 0 at the end of
                // the data.
                while (true)
                {
                    outputbuffer = new Byte[100];
                    bytesread = cryptostream.Read(outputbuffer, 0, 100);
                    if (bytesread == 0)
                        break;
                    outputstream.Write(outputbuffer, 0, bytesread);
                }

                cryptostream.Close();
                memorystream.Close();

                Byte[] ret = outputstream.ToArray();
                outputstream.Close();

                return System.Text.Encoding.Unicode.GetString(ret);
            }
            catch
            {
                // Any failure, such as invalid Base64 or a wrong keyword, returns an empty string.
                // Callers get the same result as for empty input.
                return String.Empty;
            }
        }

        /// <summary>
        /// Decrypts the string.
        /// </summary>
        /// <param name="Source">The Source.</param>
        /// <returns></returns>
        public static String DecryptString(String Source)
        {
            return DecryptString(Source, encryptkeyword);
        }

        #endregion
    }
}
