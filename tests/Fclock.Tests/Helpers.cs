using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

// The tests share the database, the program's folder and its files.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fclock.Tests
{
    /// <summary>
    /// The database that db/setup made (its path and password from db/connection), the program's
    /// folder and Form1's private members.
    /// </summary>
    static class Helpers
    {
        public static readonly string Folder = Application.StartupPath;
        public static readonly string SettingFile = Path.Combine(Folder, "setting.txt");
        public static readonly string Database;
        public static readonly string Password;

        static Helpers()
        {
            string dir = Folder;
            while (!File.Exists(Path.Combine(dir, "db", "connection")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            foreach (string line in File.ReadAllLines(Path.Combine(dir, "db", "connection")))
            {
                if (line.StartsWith("FCLOCK_DATABASE=")) { Database = line.Substring(16); }
                if (line.StartsWith("FCLOCK_PASSWORD=")) { Password = line.Substring(16); }
            }
        }

        /// <summary>
        /// Runs one statement as FCLOCK, the values as @p0, @p1, ...; its first value.
        /// </summary>
        public static object Sql(string sql, params object[] values)
        {
            FbConnectionStringBuilder cs = new FbConnectionStringBuilder();
            cs.DataSource = "localhost";
            cs.Database = Database;
            cs.UserID = "FCLOCK";
            cs.Password = Password;
            cs.Pooling = false;
            using (FbConnection conn = new FbConnection(cs.ToString()))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand(sql, conn))
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    }
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Empties what the tests fill, wakes the system state, and saves working settings.
        /// </summary>
        public static void Reset(string debg = "N")
        {
            foreach (string table in new string[] { "PUNCHES", "EMPLOYEES", "FCLOCK_RELEASE", "FCLOCK_INFO", "LANGUAGE_TEXTS" })
            {
                Sql("DELETE FROM " + table);
            }
            Sql("DELETE FROM LANGUAGES WHERE LANG_ID <> 1");
            Sql("UPDATE SYSTEM_STATE SET STATE = 0, TIMEINTERVALL = 60");
            new Crypt().Save_Setting(SettingFile, "localhost", "3050", Database, "FCLOCK", Password, "1", debg);
            File.Delete(TodaysLog);
        }

        public static string TodaysLog
        {
            get { return Path.Combine(Folder, "debug_" + DateTime.Today.ToString("yyyy-MM-dd") + ".txt"); }
        }

        public static string ReadLog()
        {
            return File.Exists(TodaysLog) ? File.ReadAllText(TodaysLog) : "";
        }

        public static T Get<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Set(Form1 form, string name, object value)
        {
            typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        public static object Call(Form1 form, string name, params object[] args)
        {
            return typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// One tick of the timer while the form is hidden, as the program has it after start.
        /// </summary>
        public static void Tick(Form1 form)
        {
            Call(form, "timer1_Tick", null, EventArgs.Empty);
        }
    }
}
