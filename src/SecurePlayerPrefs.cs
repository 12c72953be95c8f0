using UnityEngine;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Keys are stored as MD5 hex and values as encrypted Base64. Ints are saved as strings, so they
/// must be read back through GetInt here and not PlayerPrefs.GetInt.
/// </summary>
public static class SecurePlayerPrefs
{       
	/// <summary>
	/// Sets the value of the preference identified by key.
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	/// <param name="password">Password.</param>
    public static void SetString(string key, string value, string password)
    {
        DESEncryption encryptor = new DESEncryption();
        // The readable key never reaches PlayerPrefs, and the same key always maps to the same
        // hash.
        string keyHash = GenerateMD5(key);
        // This throws on a null value or an empty password.
        string encryptedValue = encryptor.Encrypt(value, password);
        PlayerPrefs.SetString(keyHash, encryptedValue);
    }

	/// <summary>
	/// Sets the int.
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	/// <param name="password">Password.</param>
    public static void SetInt(string key, int value, string password)
    {
        DESEncryption encryptor = new DESEncryption();
        string keyHash = GenerateMD5(key);
        string encryptedValue = encryptor.Encrypt(value.ToString(), password);
        PlayerPrefs.SetString(keyHash, encryptedValue);
    }

	/// <summary>
	/// Gets the value corresponding to key in the preference file if it exists.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name="key">Key.</param>
	/// <param name="password">Password.</param>
    public static string GetString(string key, string password)
    {
        string keyHash = GenerateMD5(key);
        if (PlayerPrefs.HasKey(keyHash))
        {
            DESEncryption encryptor = new DESEncryption();
            string encryptedValue = PlayerPrefs.GetString(keyHash);
            string decryptedString;
            // The result is not checked, so a wrong password or corrupt value returns an empty
            // string, just like a missing key.
            encryptor.TryDecrypt(encryptedValue, password, out decryptedString);
            return decryptedString;
        }
        return string.Empty;
    }

	/// <summary>
	/// Gets the value corresponding to key in the preference file if it exists.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name="key">Key.</param>
	/// <param name="defaultValue">Default value.</param>
	/// <param name="password">Password.</param>
    public static string GetString(string key, string defaultValue, string password)
    {
        // The key is hashed twice, once here and again inside GetString.
        if (HasKey(key))
        {
            return GetString(key, password);
        }

        return defaultValue;
    }

	/// <summary>
	/// Gets the int.
	/// </summary>
	/// <returns>The int.</returns>
	/// <param name="key">Key.</param>
	/// <param name="defaultValue">Default value.</param>
	/// <param name="password">Password.</param>
    public static int GetInt(string key, int defaultValue, string password)
    {
        string keyHash = GenerateMD5(key);
        if (PlayerPrefs.HasKey(keyHash))
        {
            DESEncryption encryptor = new DESEncryption();
            string encryptedValue = PlayerPrefs.GetString(keyHash);
            string decryptedValue;
            if (encryptor.TryDecrypt(encryptedValue, password, out decryptedValue))
                return int.Parse(decryptedValue);
        }
        return defaultValue;
    }

	/// <summary>
	/// Determines whether there is a corresponding key in the preference file.
	/// </summary>
	/// <returns><c>true</c> if this instance has key the specified key; otherwise, <c>false</c>.</returns>
	/// <param name="key">Key.</param>
    public static bool HasKey(string key)
    {
        string keyHash = GenerateMD5(key);
        return PlayerPrefs.HasKey(keyHash);
    }

    private static string GenerateMD5(string text)
    {
        MD5 md5 = MD5.Create();
        byte[] inputBytes = Encoding.UTF8.GetBytes(text);
        byte[] hash = md5.ComputeHash(inputBytes);

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            // "X2" pads each byte to two uppercase digits, so 0x0A becomes "0A" and 16 bytes give
            // 32 characters.
            sb.Append(hash[i].ToString("X2"));
        }

        return sb.ToString();
    }
}
