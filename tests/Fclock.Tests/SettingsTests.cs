/*
 * Tests the settings round trip through btnSave_Click and btnReload_Click, the encrypted setting
 * file, the defaults Form1 keeps without a setting file, the effect of the Debug check box on the
 * day's log, and the removal of old dated logs at start. Reset saves a working setting file first
 * and deletes today's log, so the log checks only see lines from the test.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Fclock.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void Save_then_Reload_gives_back_the_saved_values_and_the_file_hides_them()
        {
            Helpers.Reset();
            using (Form1 form = new Form1())
            {
                TextBox user = Helpers.Get<TextBox>(form, "txt_User_Name");
                TextBox password = Helpers.Get<TextBox>(form, "txt_Password");
                CheckBox debug = Helpers.Get<CheckBox>(form, "chkDebug");
                user.Text = "SAVEDUSER";
                password.Text = "saved-secret";
                debug.Checked = true;
                // The values are saved, then changed on the form, so only a real reload can bring
                // them back.
                Helpers.Call(form, "btnSave_Click", null, EventArgs.Empty);

                user.Text = "CHANGED";
                password.Text = "changed";
                debug.Checked = false;
                Helpers.Call(form, "btnReload_Click", null, EventArgs.Empty);

                Assert.Equal("SAVEDUSER", user.Text);
                Assert.Equal("saved-secret", password.Text);
                Assert.True(debug.Checked);
            }

            // ISO-8859-1 maps each byte to exactly one char, so the file's raw bytes can be
            // searched as a string; the second check also covers strings stored as UTF-16.
            Encoding bytes = Encoding.GetEncoding("ISO-8859-1");
            string file = bytes.GetString(File.ReadAllBytes(Helpers.SettingFile));
            foreach (string plain in new string[] { "SAVEDUSER", "saved-secret", Helpers.Database })
            {
                Assert.DoesNotContain(plain, file);
                Assert.DoesNotContain(bytes.GetString(Encoding.Unicode.GetBytes(plain)), file);
            }
        }

        [Fact]
        public void Without_a_setting_file_Form1_keeps_its_defaults()
        {
            Helpers.Reset();
            // Deleted after Reset, so Form1 starts without a file to load.
            File.Delete(Helpers.SettingFile);
            using (Form1 form = new Form1())
            {
                Assert.Equal("localhost", Helpers.Get<TextBox>(form, "txt_Hostname").Text);
                Assert.Equal("3050", Helpers.Get<TextBox>(form, "txtBoxPort").Text);
                Assert.Equal("FEROXTID", Helpers.Get<TextBox>(form, "txt_Path").Text);
                Assert.Equal("FCLOCK", Helpers.Get<TextBox>(form, "txt_User_Name").Text);
                Assert.False(Helpers.Get<CheckBox>(form, "chkDebug").Checked);
            }
        }

        [Fact]
        public void The_Debug_check_box_decides_which_lines_reach_the_days_log()
        {
            // "Y" saves debug on, so INFO lines are written from the start.
            Helpers.Reset("Y");
            using (Form1 form = new Form1())
            {
                // The pattern checks the "yyyy-MM-dd HH:mm:ss" prefix that Add_text puts before
                // each line.
                Assert.Matches(@"(?m)^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d INFO: Connection OK", Helpers.ReadLog());

                // Unchecking is expected to lower the debug level below 4, so after it only ERROR
                // lines are written.
                Helpers.Get<CheckBox>(form, "chkDebug").Checked = false;
                form.debug.Add_text("INFO: unchecked");
                form.debug.Add_text("ERROR: unchecked");
            }
            string log = Helpers.ReadLog();
            Assert.DoesNotContain("INFO: unchecked", log);
            Assert.Contains("ERROR: unchecked", log);
        }

        [Fact]
        public void Dated_logs_older_than_three_days_are_removed_at_start()
        {
            Helpers.Reset();
            // A log 4 days old is past the 3-day limit and is deleted; one 2 days old is kept.
            // Both names follow the debug_yyyy-MM-dd.txt pattern that the log cleanup matches.
            string old = Path.Combine(Helpers.Folder, "debug_" + DateTime.Today.AddDays(-4).ToString("yyyy-MM-dd") + ".txt");
            string recent = Path.Combine(Helpers.Folder, "debug_" + DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd") + ".txt");
            File.WriteAllText(old, "");
            File.WriteAllText(recent, "");
            using (new Form1())
            {
            }
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
            // Removes the kept file so the folder holds no extra log afterwards.
            File.Delete(recent);
        }
    }
}
