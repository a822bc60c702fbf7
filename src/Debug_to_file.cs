using System;
using System.Globalization;
using System.IO;
using Fclock;

namespace DEBUG
{
    /// <summary>
    /// The debug log. Lines that start with "ERROR" are written at every level, others only at
    /// level 4. Daily: one file a day, named like the given one with the date added (debug_yyyy-MM-dd.txt).
    /// </summary>
    public class Debug_to_file
    {
        string Folder;
        string Name;
        string Extension;
        int Level;
        bool Daily;
        bool To_Console;

        public Debug_to_file(Form1 parent, string FileName, int Level, bool Daily, bool To_Console)
        {
            // Form1 joins its paths with "\", so split at either separator.
            int sep = FileName.LastIndexOfAny(new char[] { '\\', '/' });
            Folder = FileName.Substring(0, sep + 1);
            Name = Path.GetFileNameWithoutExtension(FileName.Substring(sep + 1));
            Extension = Path.GetExtension(FileName);
            this.Level = Level;
            this.Daily = Daily;
            this.To_Console = To_Console;
        }

        private string FileOf(DateTime day)
        {
            if (!Daily) { return Folder + Name + Extension; }
            return Folder + Name + "_" + day.ToString("yyyy-MM-dd") + Extension;
        }

        public void On_Off_debug(int level)
        {
            Level = level;
        }

        public void Add_text(string text)
        {
            if (!text.StartsWith("ERROR") && Level < 4) { return; }

            DateTime now = DateTime.Now;
            string line = now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text;
            File.AppendAllText(FileOf(now), line + Environment.NewLine);
            if (To_Console) { Console.WriteLine(line); }
        }

        /// <summary>
        /// Deletes this log's dated files older than the given number of days.
        /// </summary>
        public void remove_old_debug_files(int days)
        {
            if (!Daily || !Directory.Exists(Folder)) { return; }
            foreach (string file in Directory.GetFiles(Folder, Name + "_*" + Extension))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                DateTime day;
                if (name.Length >= 10 &&
                    DateTime.TryParseExact(name.Substring(name.Length - 10), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day) &&
                    day < DateTime.Today.AddDays(-days))
                {
                    File.Delete(file);
                }
            }
        }
    }
}
