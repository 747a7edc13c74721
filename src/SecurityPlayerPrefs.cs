using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

// PlayerPrefs with each value encrypted (AES, random IV in front) under a SHA-256 hashed key,
// so saved values such as the credit can't be read or edited in the prefs file.
public static class SecurityPlayerPrefs
{
    private const string PASSPHRASE = "slot-machine-prefs-passphrase";

    private static readonly byte[] aesKey = SHA256.HashData(Encoding.UTF8.GetBytes(PASSPHRASE));

    private static string HashKey(string key)
    {
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(PASSPHRASE + key)));
    }

    public static void SetString(string key, string value)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = aesKey;
            byte[] iv = aes.IV;
            byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), iv);
            byte[] all = new byte[iv.Length + data.Length];
            iv.CopyTo(all, 0);
            data.CopyTo(all, iv.Length);
            PlayerPrefs.SetString(HashKey(key), Convert.ToBase64String(all));
        }
    }

    public static string GetString(string key, string defaultValue)
    {
        string hashed = HashKey(key);
        if (!PlayerPrefs.HasKey(hashed))
        {
            return defaultValue;
        }
        try
        {
            byte[] all = Convert.FromBase64String(PlayerPrefs.GetString(hashed));
            using (Aes aes = Aes.Create())
            {
                aes.Key = aesKey;
                byte[] data = aes.DecryptCbc(all.AsSpan(16), all.AsSpan(0, 16));
                return Encoding.UTF8.GetString(data);
            }
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static int GetInt(string key, int defaultValue)
    {
        return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
    }
}
