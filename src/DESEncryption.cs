/*
 * Implements IEncryption with DES and the provider's default mode and padding. Encrypt derives an
 * 8-byte key from the password and a fresh random IV with PBKDF2 at 1000 iterations. It writes the
 * IV and then the ciphertext into one buffer and returns it as Base64. TryDecrypt reads the first
 * 8 bytes back as the IV, derives the same key and decrypts the rest to text. Both sides must use
 * the same password and iteration count, or the keys differ.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System;

public class DESEncryption : IEncryption
{
	 private const int Iterations = 1000; //the amount of iterations for the randomization key
	
    public string Encrypt(string plainText, string password)
	    {
	        // Null text throws, but an empty string is accepted. It yields the 8 IV bytes plus one
	        // 8-byte padding block, 16 bytes or 24 Base64 characters.
	        if (null == plainText)
	            throw new ArgumentNullException("plainText");

	        if (string.IsNullOrEmpty(password))
	            throw new ArgumentNullException("password");
	
	        var des = new DESCryptoServiceProvider();
	        //we want to generate a Initialization Vector (IV)
	        des.GenerateIV();

	        //the Key is what we're going to use to encrypt and encode our message
	        //we need the Key to derive the IV for decryption
	        var rfc = new Rfc2898DeriveBytes(password, des.IV, Iterations);
	        // The random IV doubles as the salt, so the same password gives a different key each
	        // time.
	        var key = rfc.GetBytes(8);

	        using (var outputStream = new MemoryStream())
	        {
	            using (var cryptoStream = new CryptoStream(outputStream, des.CreateEncryptor(key, des.IV),  CryptoStreamMode.Write))
	            {
	                //because the IV is needed for decryption, we're going to append it to the stream before
	                //any encrypted contents are written
	                outputStream.Write(des.IV, 0, des.IV.Length);

	                // Text goes in as UTF-8, which the StreamReader in TryDecrypt reads back by
	                // default.
	                var inputBytes = Encoding.UTF8.GetBytes(plainText);
	                cryptoStream.Write(inputBytes, 0, inputBytes.Length);

	                //Final block is required by the encryptor or we'll be missing
	                //the last couple bytes
	                cryptoStream.FlushFinalBlock();

	                //Convert the stream to a base64 string before we can safely return it as a
	                //string value
	                return Convert.ToBase64String(outputStream.ToArray());
	            }
	        }
     }

    public bool TryDecrypt(string cipherText, string password, out string plainText)
    {
        // Null or empty input returns false with an empty plaintext instead of throwing.
        if (string.IsNullOrEmpty(cipherText) || string.IsNullOrEmpty(password))
        {
            plainText = string.Empty;
            return false;
        }

        // Any exception here is logged and turned into false with an empty plaintext. Causes
        // include malformed Base64 or a padding error from a wrong key.
        try
        {
            var bytes = Convert.FromBase64String(cipherText);
            using (var inputStream = new MemoryStream(bytes))
            {
                var des = new DESCryptoServiceProvider();

                //In order to decrypt the contents, the positioning of the IV is predictable
                //the IV will be derived from the first 8 bytes of the cipher text, and then
                //the rest will serve as the cipher text. We're going to use the IV to derive
                //the same Key for encryption as we did before
                var iv = new byte[8];
                inputStream.Read(iv, 0, iv.Length);

                var rfc = new Rfc2898DeriveBytes(password, iv, Iterations);
                var key = rfc.GetBytes(8);

                using (var outputStream = new CryptoStream(inputStream, des.CreateDecryptor(key, iv), CryptoStreamMode.Read))
                {
                    using (var sr = new StreamReader(outputStream))
                    {
                        // ReadToEnd runs the whole decryption inside the try, so late padding
                        // errors are caught too.
                        plainText = sr.ReadToEnd();
                        return true;
                    }
                }
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            plainText = string.Empty;
            return false;
        }
    }
}
