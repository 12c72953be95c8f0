/*
 * Encrypts text with DES under a key derived by PBKDF2 from a password, with the random IV as
 * salt, and returns Base64 of the IV followed by the ciphertext. TryDecrypt reverses this: it
 * takes the first 8 bytes as IV and salt, derives the same key, decrypts and reads the text back.
 * Both methods must agree on this layout, the key size and the iteration count.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

public class DESEncryption : IEncryption
{
    /// <summary>
    /// Stored output carries no iteration count, so changing this value stops every earlier output
    /// from decrypting.
    /// </summary>
    private const int Iterations = 1000;

    public string Encrypt(string plainText, string password)
    {
        if (plainText == null)
        {
            throw new ArgumentNullException("plainText");
        }

        if (string.IsNullOrEmpty(password))
        {
            throw new ArgumentNullException("password");
        }

        DESCryptoServiceProvider tdes = new DESCryptoServiceProvider();
        // The new random 8-byte IV is also the PBKDF2 salt, so the same text and password give
        // different output on each call.
        tdes.GenerateIV();

        // Derive the key from the password using PBKDF2
        var pdb = new Rfc2898DeriveBytes(password, tdes.IV, Iterations);
        byte[] key = pdb.GetBytes(8); // 64 bits key

        using (var ms = new MemoryStream())
        {
            // The IV is written straight to ms, before any ciphertext passes through
            // encryptStream, so it sits unencrypted at offset 0.
            using (CryptoStream encryptStream = new CryptoStream(ms, tdes.CreateEncryptor(key, tdes.IV), CryptoStreamMode.Write))
            {
                // Prepend the IV in the output
                ms.Write(tdes.IV, 0, tdes.IV.Length);

                byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
                encryptStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                // Writes the padded last block; for 5 UTF-8 bytes the output is 8 IV bytes plus 8
                // cipher bytes, 24 Base64 characters.
                encryptStream.FlushFinalBlock();

                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }

    public bool TryDecrypt(string cipherText, string password, out string plainText)
    {
        // Unlike Encrypt, empty input gives false here rather than an exception.
        if (string.IsNullOrEmpty(cipherText) || string.IsNullOrEmpty(password))
        {
            plainText = string.Empty;
            return false;
        }

        try
        {
            byte[] encryptedBytes = Convert.FromBase64String(cipherText);
            using (var ms = new MemoryStream(encryptedBytes))
            {
                DESCryptoServiceProvider tdes = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                // Afterwards the stream is positioned at the first ciphertext byte.
                ms.Read(iv, 0, iv.Length);

                // Derive the key from the password using PBKDF2
                var pdb = new Rfc2898DeriveBytes(password, iv, Iterations);
                byte[] key = pdb.GetBytes(8); // 64 bits key

                using (CryptoStream decryptStream = new CryptoStream(ms, tdes.CreateDecryptor(key, iv), CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(decryptStream))
                {
                    plainText = reader.ReadToEnd();
                    return true;
                }
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            // Malformed Base64 and decryption errors such as bad padding end here with false and
            // empty text.
            plainText = string.Empty;
            return false;
        }
    }
}
