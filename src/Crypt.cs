/*
 * Saves seven setting strings in a fixed order with BinaryWriter, encrypts the bytes with
 * ProtectedData for the current Windows user and writes them to a file; load_setting reads them
 * back in the same way. The file holds no field names, so both methods must keep the same order:
 * Hostname, Portnr, SqlPath, SqlUser, SqlPass, lang, debg.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Fclock
{
    /// <summary>
    /// Keeps the database settings in a file, encrypted for the current user by ProtectedData.
    /// </summary>
    public class Crypt
    {
        public bool load_setting(string file, ref string Hostname, ref string Portnr, ref string SqlPath, ref string SqlUser,
                                 ref string SqlPass, ref string lang, ref string debg)
        {
            // The values are read into a local array first, so the ref arguments are only changed
            // once all seven strings have been read.
            string[] values = new string[7];
            try
            {
                // Each failure returns false: a missing file, bytes that are damaged or were
                // protected by another user, or fewer than seven strings, which makes ReadString
                // hit the end of the stream.
                byte[] data = ProtectedData.Unprotect(File.ReadAllBytes(file), null, DataProtectionScope.CurrentUser);
                using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
                {
                    for (int t = 0; t < values.Length; t++)
                    {
                        values[t] = reader.ReadString();
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            Hostname = values[0];
            Portnr = values[1];
            SqlPath = values[2];
            SqlUser = values[3];
            SqlPass = values[4];
            lang = values[5];
            debg = values[6];
            return true;
        }

        public void Save_Setting(string file, string Hostname, string Portnr, string SqlPath, string SqlUser, string SqlPass,
                                 string lang, string debg)
        {
            MemoryStream data = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(data))
            {
                foreach (string value in new string[] { Hostname, Portnr, SqlPath, SqlUser, SqlPass, lang, debg })
                {
                    writer.Write(value);
                }
            }
            // MemoryStream.ToArray still works after the writer has closed the stream, so it can
            // be called outside the using.
            File.WriteAllBytes(file, ProtectedData.Protect(data.ToArray(), null, DataProtectionScope.CurrentUser));
        }
    }
}
