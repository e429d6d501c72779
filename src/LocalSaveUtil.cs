/*
 * Stores small UTF-8 text files under the app's persistent data folder. WriteConfig writes a
 * config blob, and SaveAccount and ReadAccount write and read back an account string.
 */
using UnityEngine;
using System.IO;
using System.Text;

public class LocalSaveUtil 
{
    public static string filePath = Application.persistentDataPath + "/config.dat";
    public static string accountSavePath = Application.persistentDataPath + "/account";

    public static void WriteConfig(string saveContent)
    {
        FileStream fd = null;

        if (!File.Exists(filePath))
        {
            fd = File.Create(filePath);
        }
        else
        {
            fd = File.OpenWrite(filePath);
        }

        // Truncates before writing, so shorter content leaves none of the old file's trailing
        // bytes.
        fd.SetLength(0);
        byte[] data = Encoding.UTF8.GetBytes(saveContent);
        fd.Write(data, 0, data.Length);
        fd.Dispose();
        fd.Close();
    }

    public static void SaveAccount(string account)
    {
        using (FileStream fs = new FileStream(accountSavePath, FileMode.OpenOrCreate, FileAccess.Write))
        {
            // Same truncation as WriteConfig, because OpenOrCreate keeps any existing content.
            fs.SetLength(0);
            byte[] data = Encoding.UTF8.GetBytes(account);
            fs.Write(data, 0, data.Length);
            fs.Flush();
        }
    }

    public static string ReadAccount()
    {
        if (File.Exists(accountSavePath))
        {
            using (StreamReader sr = new StreamReader(accountSavePath, Encoding.UTF8, true))
            {
                return sr.ReadToEnd();
            }
        }
        // A missing file yields an empty string. Byte-order-mark detection stops a leading BOM
        // from being returned as text.
        return string.Empty;
    }
}
