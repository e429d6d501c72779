/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the 16-byte digest as 32 lowercase hex
 * characters, two per byte via the x2 format.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public class MD5Util {

    public static string HashString(string sourceString)
    {
        using (MD5 md5Hash = MD5.Create())
        {
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(sourceString));
            StringBuilder reString = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                reString.Append(data[i].ToString("x2"));
            }

            return reString.ToString();
        }
    }
}
