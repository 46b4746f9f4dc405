/**
 * This interface can be implemented to define a cryptographic process that will be
 * used to obfusticate the byte array for saved games.
 */
public interface IEncryption {

	/**
	 * Encrypts the given plaintext string using the given password.
	 */
	string Encrypt(string plainText, string password);

	/**
	 * Attempts to decrypt the ciphertext using the password.  If successful, the decrypted
	 * string is returned through out plainText parameter.  Returns true if successful, or
	 * false if not.
	 */
	bool TryDecrypt(string cipherText, string password, out string plainText);
}
