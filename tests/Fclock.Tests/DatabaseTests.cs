/*
 * Builds a real Form1 against the test database and drives its private fields and methods by
 * reflection through Helpers. Each test calls Reset first, which empties the tables and saves
 * working settings, and then ticks the timer by hand. The tests cover the connection test,
 * language choice, the sleep state from SYSTEM_STATE and the installing of a program release.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Fclock.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void Test_Connection_follows_the_password_and_the_timer_waits_for_the_database()
        {
            Helpers.Reset();
            using (Form1 form = new Form1())
            {
                Assert.True((bool)Helpers.Call(form, "Test_Connection"));

                // The test relies on Test_Connection taking the password from this text box: with
                // a wrong one it fails, the connection label is shown and no languages are loaded.
                Helpers.Get<TextBox>(form, "txt_Password").Text = "wrong";
                Assert.False((bool)Helpers.Call(form, "Test_Connection"));
                Assert.True(Helpers.Get<ToolStripStatusLabel>(form, "StripConn").Available);
                Assert.Empty(Helpers.Get<ToolStripComboBox>(form, "cmbLang").Items);

                // No database: the timer tries again in 5 s.
                Helpers.Tick(form);
                // 5000 ms is the retry interval while there is no database.
                Assert.Equal(5000, Helpers.Get<Timer>(form, "timer1").Interval);
            }
        }

        [Fact]
        public void Choosing_a_language_sets_its_texts()
        {
            Helpers.Reset();
            Helpers.Sql("INSERT INTO LANGUAGES (LANG_ID, LANGUAGE) VALUES (2, 'Deutsch')");
            Helpers.Sql("INSERT INTO LANGUAGE_TEXTS (LANG_ID, TABNR, TEXT) VALUES (2, 41, 'Datenbank')");
            using (Form1 form = new Form1())
            {
                // Items read as "LANG_ID LANGUAGE", so "2 Deutsch" selects language 2, and its
                // text with TABNR 41 is expected on groupBox1.
                Helpers.Get<ToolStripComboBox>(form, "cmbLang").SelectedItem = "2 Deutsch";
                Assert.Equal("Datenbank", Helpers.Get<GroupBox>(form, "groupBox1").Text);
                Assert.Equal("2", Helpers.Get<string>(form, "lang"));
            }
        }

        [Fact]
        public void System_state_1_puts_the_program_to_sleep_and_0_wakes_it()
        {
            Helpers.Reset();
            // TIMEINTERVALL 7 is expected to give a timer interval of 7 × 1000 = 7000 ms.
            Helpers.Sql("UPDATE SYSTEM_STATE SET STATE = 1, TIMEINTERVALL = 7");
            Helpers.Sql("INSERT INTO EMPLOYEES (EMP_ID, CARDNR, NAME) VALUES (7, 'C-100', 'Ann')");
            Helpers.Sql("INSERT INTO PUNCHES (CARDNR) VALUES ('C-100')");
            using (Form1 form = new Form1())
            {
                Timer timer = Helpers.Get<Timer>(form, "timer1");
                Helpers.Tick(form);
                Assert.Equal(7000, timer.Interval);
                Assert.Equal(1, Convert.ToInt32(Helpers.Sql("SELECT SLEEPING FROM FCLOCK_INFO")));
                // While the program sleeps, the waiting punch stays at STATUS 0.
                Assert.Equal(0, Convert.ToInt32(Helpers.Sql("SELECT STATUS FROM PUNCHES")));

                Helpers.Sql("UPDATE SYSTEM_STATE SET STATE = 0");
                Helpers.Tick(form);
                // After waking, the timer runs at 1000 ms and the punch gets STATUS 1.
                Assert.Equal(1000, timer.Interval);
                Assert.Equal(0, Convert.ToInt32(Helpers.Sql("SELECT SLEEPING FROM FCLOCK_INFO")));
                Assert.Equal(1, Convert.ToInt32(Helpers.Sql("SELECT STATUS FROM PUNCHES")));
            }
        }

        [Fact]
        public void CheckUpgrade_installs_another_release_and_deletes_surplus_rows()
        {
            Helpers.Reset();
            string exe = Path.Combine(Helpers.Folder, "Fclock.exe");
            string oldexe = Path.Combine(Helpers.Folder, "Fclock_old.exe");
            byte[] program = File.ReadAllBytes(exe);
            byte[] release = Encoding.ASCII.GetBytes("release 9.9.9.9");
            try
            {
                using (Form1 form = new Form1())
                {
                    // Two release rows: both are deleted and the program stays.
                    Helpers.Sql("INSERT INTO FCLOCK_RELEASE (VERSIONSW, PROGRAM) VALUES ('9.9.9.8', @p0)", release);
                    Helpers.Sql("INSERT INTO FCLOCK_RELEASE (VERSIONSW, PROGRAM) VALUES ('9.9.9.9', @p0)", release);
                    // The test relies on a DT one minute in the past so that this tick runs the
                    // release check.
                    Helpers.Set(form, "DT", DateTime.Now.AddMinutes(-1));
                    Helpers.Tick(form);
                    // Two release rows are both deleted and the running program file is left as it
                    // was.
                    Assert.Equal(0, Convert.ToInt32(Helpers.Sql("SELECT COUNT(*) FROM FCLOCK_RELEASE")));
                    Assert.Equal(program, File.ReadAllBytes(exe));

                    Helpers.Sql("INSERT INTO FCLOCK_RELEASE (VERSIONSW, PROGRAM) VALUES ('9.9.9.9', @p0)", release);
                    Helpers.Set(form, "DT", DateTime.Now.AddMinutes(-1));
                    Helpers.Tick(form);
                    // With exactly one row, its PROGRAM bytes replace Fclock.exe, and the previous
                    // bytes are kept in Fclock_old.exe.
                    Assert.Equal(release, File.ReadAllBytes(exe));
                    Assert.Equal(program, File.ReadAllBytes(oldexe));
                }
            }
            finally
            {
                // Restores the real program and removes the copy even when an assert fails, so
                // that later tests start the real Fclock.exe.
                File.WriteAllBytes(exe, program);
                File.Delete(oldexe);
            }
        }
    }
}
