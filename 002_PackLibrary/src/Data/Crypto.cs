/*
 * Encrypts and decrypts strings with Triple DES, keyed by the MD5 hash of a shared secret, and
 * passes ciphertext around as Base64. Both methods build the same key and settings, so text
 * encrypted with one secret decrypts only with that secret. When the transform fails, each method
 * reports through Trace.Fail and returns an empty string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics;

namespace PackLibrary.Data
{
    public class Crypto
    {
        public static string encryptString(string message, string sharedSecret)
        {
            byte[] outPutBuffer = null;
            ///Initialize the crypto provider
            UTF8Encoding ByteConverter = new UTF8Encoding();
            MD5CryptoServiceProvider mdc = new MD5CryptoServiceProvider();
            // MD5 yields 16 bytes, a length TripleDES accepts as a key, so a secret of any length
            // maps to one such key.
            byte[] key = mdc.ComputeHash(ByteConverter.GetBytes(sharedSecret));
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = key;

            tdes.Mode = CipherMode.ECB;
            // PKCS7 pads to the 8-byte block size, so a 5-byte message gives 8 bytes of ciphertext
            // and an 8-byte message gives 16.
            tdes.Padding = PaddingMode.PKCS7;

            byte[] input = ByteConverter.GetBytes(message);
            try
            {
                ICryptoTransform cTransform = tdes.CreateEncryptor();
                outPutBuffer = cTransform.TransformFinalBlock(input, 0, input.Length);
            }
            catch (Exception e)
            {
                Trace.Fail(e.Message);
                return string.Empty;
            }
            finally
            {
                // Clear runs on success and failure alike, releasing both providers.
                mdc.Clear();
                tdes.Clear();
            }
            return Convert.ToBase64String(outPutBuffer);
        }

        public static string decrptyString(string cipherMessage, string sharedSecret)
        {
            byte[] outPutBuffer = null;
            ///Initialize the crypto provider
            UTF8Encoding ByteConverter = new UTF8Encoding();
            // Empty input returns at once. Base64 decoding below sits outside the try, so
            // malformed Base64 throws FormatException to the caller instead of returning empty.
            if (cipherMessage == string.Empty)
            {
                return string.Empty;
            }
            MD5CryptoServiceProvider mdc = new MD5CryptoServiceProvider();
            byte[] key = mdc.ComputeHash(ByteConverter.GetBytes(sharedSecret));
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = key;

            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            byte[] input = Convert.FromBase64String(cipherMessage);
            try
            {
                ICryptoTransform cTransform = tdes.CreateDecryptor();
                // A wrong secret typically fails here with a padding error, which the catch turns
                // into an empty result.
                outPutBuffer = cTransform.TransformFinalBlock(input, 0, input.Length);
            }
            catch (Exception e)
            {
                Trace.Fail(e.Message);
                return string.Empty;
            }
            finally
            {
                mdc.Clear();
                tdes.Clear();
            }
            // Decodes with UTF-8, the same encoding encryptString used on the plaintext.
            return ByteConverter.GetString(outPutBuffer);
        }

    }
}
