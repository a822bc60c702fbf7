/*
 * Runs a tray-resident agent that keeps Firebird connection settings, shows a settings window on
 * demand, and polls a database once a second while that window is hidden. The constructor loads
 * settings through Crypt, builds the FireBirdSql object and tests the connection. A successful
 * test fills the language combo, and selecting a language pulls localized texts into the controls.
 * Each timer tick reads a system state row that can put polling to sleep, reports version and host
 * every minute, checks for a newer executable and hands work to Punches.CheckPunch. Save and
 * Reload rebuild the sql object from the text boxes or the file, and Save/Reload enablement marks
 * unsaved edits.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;


namespace Fclock
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Holds the query texts used below; several carry %n placeholders that are replaced with
        /// string Replace before execution.
        /// </summary>
        public SQL_strings SQL_strings;

        public DEBUG.Debug_to_file debug;

        /// <summary>
        /// Replaced by a new FireBirdSql instance in the constructor, Save and Reload, so other
        /// code should read this field rather than keep its own reference.
        /// </summary>
        public SQL sql;

        /// <summary>
        /// Defaults used when load_setting fails; otherwise load_setting overwrites them by ref.
        /// </summary>
        string Hostname = "localhost";
        string Portnr = "3050";
        string SqlPath = "FEROXTID";
        string SqlUser = "FCLOCK";
        string SqlPass = "<db-password>";
        /// <summary>
        /// Language id kept as text; combo items start with this id followed by a space, which is
        /// how Test_Connection finds the item to select.
        /// </summary>
        string lang = "1";
        /// <summary>
        /// The four msg_ fields are overwritten by language rows 63 to 66, so the English texts
        /// apply only until a language is loaded.
        /// </summary>
        string msg_DB_OK = "Database Connection OK";
        string msg_DB_Not_OK = "No Database Connection";
        string msg_DB_ID = "Database Conn. Ok, Id wrong";
        string msg_DB_Hdr = "Database Connection Test";

        string ApplicationPath = "";
        
        string CryptFile = "";

        /// <summary>
        /// Time of the last per-minute upgrade check and version report; compared in timer1_Tick.
        /// </summary>
        DateTime DT = DateTime.Now;

        Punches Punches;

        /// <summary>
        /// True after a successful Test_Connection; a change from false to true is what triggers
        /// filling the language combo.
        /// </summary>
        bool Connected = false;
        /// <summary>
        /// Sleeping is the current mode, GoToSleep the mode the latest state row asks for;
        /// timer1_Tick acts only when they differ.
        /// </summary>
        bool Sleeping = false;
        bool GoToSleep = false;

        public Form1()
        {
            try
            {
                 InitializeComponent();

                 chkDebug.Checked = false;

                 // StartupPath may lack a trailing backslash, so one is added before file names
                 // are appended.
                 ApplicationPath = Application.StartupPath;
                 if (!ApplicationPath.EndsWith("\\")) { ApplicationPath += "\\"; }

                 debug = new DEBUG.Debug_to_file(this, ApplicationPath + "debug.txt", 1, true, false);
                 debug.remove_old_debug_files(3);
                 SQL_strings = new SQL_strings();

                 CryptFile = ApplicationPath + "setting.txt";
                 Crypt c = new Crypt();
                 // If Portnr is not numeric, int.TryParse sets portnr to 0, not 3050.
                 int portnr = 3050;
                 string debg = "N";

                 // Both branches build the same connection; on failure the field defaults are
                 // used.
                 if(c.load_setting(CryptFile, ref Hostname, ref Portnr, ref SqlPath, ref SqlUser, ref SqlPass, ref lang, ref debg))
                 {
                     int.TryParse(Portnr, out portnr);
                     sql = new FireBirdSql(this, Hostname, SqlPath, SqlUser, SqlPass, portnr, false);
                 }
                 else
                 {
                     sql = new FireBirdSql(this, Hostname, SqlPath, SqlUser, SqlPass, portnr, false);
                 }

                 if (debg == "Y")
                 {
                     chkDebug.Checked = true;
                     debug.On_Off_debug(4);
                 }
                 // Shown on form close: runs before the chkDebug handler is attached, so setting
                 // chkDebug above does not mark settings as changed.
                 load_txt_boxes();

                 debug.Add_text("INFO: Test Connection");
                 // A successful test selects a language item, which fires
                 // cmbLang_SelectedIndexChanged and enables Save and Reload.
                 if (Test_Connection())
                 {
                    debug.Add_text("INFO: Connection OK");
                }
                else
                {
                    debug.Add_text("INFO: No Connection to database");
                }

                chkDebug.CheckedChanged += chkDebug_CheckedChanged;
                 
                // Disabled after the test so the language selection made during startup does not
                // count as an unsaved change.
                btnSAve.Enabled = false;
                btnReload.Enabled = false;
            }
            catch (Exception ex)
            {
                debug.Add_text("ERROR: Form1 Exception : " + ex.Message);
            }

            // Created outside the try, so Punches and the timer start even when setup above threw.
            Punches = new Punches(this);

            timer1.Start();
            
            
        }

        /// <summary>
        /// Any toggle enables Save, so closing the window will ask whether to keep the change.
        /// </summary>
        private void chkDebug_CheckedChanged(object sender, EventArgs e)
        {
            if(chkDebug.Checked)
            {
                debug.On_Off_debug(4);
            }
            else
            {
                debug.On_Off_debug(1);
            }
            btnSAve.Enabled = true;
        }


        private void load_txt_boxes()
        {
            txt_Hostname.Text = Hostname;
            txtBoxPort.Text = Portnr;
            txt_Password.Text = SqlPass;
            txt_Path.Text = SqlPath;
            txt_User_Name.Text = SqlUser;
        }

        /// <summary>
        /// Runs only when StripConn is hidden, which Test_Connection does right before calling this
        /// after a successful test; each row becomes "LANG_ID LANGUAGE", for example "2 Deutsch".
        /// </summary>
        private void loadCmbItems()
        {
            cmbLang.Items.Clear();
            if (StripConn.Visible == false)
            {
                string query = SQL_strings.Languages;
                DataTable dt = sql.get_data_singel_command(query);
                foreach(DataRow row in dt.Select())
                {
                    cmbLang.Items.Add(row["LANG_ID"].ToString() + " " + row["LANGUAGE"].ToString());
                }
            }
        }

        /// <summary>
        /// Takes the id before the first space of the selected item, stores it in lang if numeric,
        /// then loads that language's rows and assigns each TEXT to the control or message chosen
        /// by TABNR; row 40 and unlisted numbers are ignored. Selection also enables Save and
        /// Reload.
        /// </summary>
        private void cmbLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLang.SelectedIndex < 0) { return; }

            btnSAve.Enabled = true;
            btnReload.Enabled = true;

            string s = cmbLang.SelectedItem.ToString();
            s = s.Substring(0,s.IndexOf(" "));
            int tmp = 0;
            if(int.TryParse(s,out tmp))
            {
                lang = s;
            }

            string query = SQL_strings.LoadLang;
            // LoadLang selects by %1, so the query uses lang even when the selected prefix was not
            // numeric and lang kept its old value.
            query = query.Replace("%1", lang);

            DataTable dt = sql.get_data_singel_command(query);
            foreach (DataRow row in dt.Select())
            {
                string tabnr = row["TABNR"].ToString();
                string text = row["TEXT"].ToString();

                switch (tabnr)
                {
                    case "40":
                        break;
                    case "41":
                        this.groupBox1.Text = text;
                        break;
                    case "42":
                        this.btnSAve.ToolTipText = text;
                        break;
                    case "43":
                        this.btnReload.ToolTipText = text;
                        break;
                    case "44":
                        this.lblLang.Text = text;
                        break;
                    case "45":
                        this.Setting.Text = text;
                        break;
                    case "46":
                        this.exitToolStripMenuItem.Text = text;
                        break;
                    case "47":
                        this.label_hostname.Text = text;
                        break;
                    case "48":
                        this.toolTip1.SetToolTip(this.label_hostname, text);
                        break;
                    case "49":
                        this.label_portnr.Text = text;
                        break;
                    case "50":
                        this.toolTip1.SetToolTip(this.label_portnr, text);
                        break;
                    case "51":
                        this.label_User_name.Text = text;
                        break;
                    case "52":
                        this.toolTip1.SetToolTip(this.label_User_name, text);
                        break;
                    case "55":
                        this.Label_password.Text = text;
                        break;
                    case "56":
                        this.toolTip1.SetToolTip(this.Label_password, text);
                        break;
                    case "57":
                        this.label_Path.Text = text;
                        break;
                    case "58":
                        this.toolTip1.SetToolTip(this.label_Path, text);
                        break;
                    case "61":
                        this.btn_Test.Text = text;
                        break;
                    case "62":
                        this.toolTip1.SetToolTip(this.btn_Test, text);
                        break;
                    case "63":
                        this.msg_DB_Hdr = text;
                        break;
                    case "64":
                        this.msg_DB_OK = text;
                        break;
                    case "65":
                        this.msg_DB_ID = text;
                        break;
                    case "66":
                        this.msg_DB_Not_OK = text;
                        break;
                    case "67":
                        this.StripConn.Text = text;
                        break;
                }
                 
            }
            
        }

        /// <summary>
        /// Copies the text boxes into the fields, writes them with lang and the debug flag "Y" or
        /// "N" to the settings file, clears the unsaved-change state and rebuilds sql with the new
        /// values.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Hostname = txt_Hostname.Text;
            Portnr = txtBoxPort.Text;
            SqlPass = txt_Password.Text;
            SqlPath = txt_Path.Text;
            SqlUser = txt_User_Name.Text;
            Crypt crypt = new Crypt();
            string debg = "N";
            if(chkDebug.Checked)
            {
                debg = "Y";
            }
            crypt.Save_Setting(CryptFile, Hostname, Portnr, SqlPath, SqlUser, SqlPass, lang, debg);
            btnSAve.Enabled = false;
            btnReload.Enabled = false;
            int portnr = 3050;
            int.TryParse(Portnr, out portnr);
            sql = new FireBirdSql(this, Hostname, SqlPath, SqlUser, SqlPass, portnr, false);
        }

        /// <summary>
        /// With unsaved edits the user chooses to save or to revert via Reload. A user close of a
        /// visible window only hides it and cancels the close; a user close while hidden, or any
        /// other reason such as Application.Exit, proceeds.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (btnSAve.Enabled == true)
            {
                DialogResult res = MessageBox.Show("Save Changes first?", "Save Changes", MessageBoxButtons.YesNo);
                if (res == System.Windows.Forms.DialogResult.Yes)
                {
                    btnSave_Click(null, null);
                }
                else
                {
                    btnReload_Click(null, null);
                }
            }

            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (this.Visible)
                {
                    this.Visible = false;
                    e.Cancel = true;
                }
                else
                {
                    base.OnFormClosing(e);
                }
            }
            else
            {
                base.OnFormClosing(e);
            }
        }

        /// <summary>
        /// Hides the window on first show so the program starts in the tray; the designer also sets
        /// ShowInTaskbar to false.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Tray menu Setting: brings back the hidden window, or focuses it if already visible.
        /// </summary>
        private void Setting_Click(object sender, EventArgs e)
        {
            if(this.Visible)
            {
                this.Focus();
            }
            else
            {
                this.Visible = true;
            }
        }

        /// <summary>
        /// Stops the timer first so no tick runs during shutdown; Application.Exit reaches
        /// OnFormClosing with a non-user reason, so the form is not merely hidden.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            Application.Exit();
        }

        /// <summary>
        /// Reverts the fields and text boxes to the settings file and rebuilds sql.
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            Crypt crypt = new Crypt();
            int portnr = 3050;
            string debg = "N";
            crypt.load_setting(CryptFile, ref Hostname, ref Portnr, ref SqlPath, ref SqlUser, ref SqlPass, ref lang, ref debg);
            if (debg == "Y")
            {
                // Changing chkDebug fires its handler, which enables Save; the two lines after
                // load_txt_boxes disable Save again.
                chkDebug.Checked = true;
            }
            else
            {
                chkDebug.Checked = false;
            }
            load_txt_boxes();
            btnReload.Enabled = false;
            btnSAve.Enabled = false;
            // load_setting's result is not checked, so on failure the current field values stay
            // and are reloaded into the boxes.
            int.TryParse(Portnr,out portnr);
            sql = new FireBirdSql(this, Hostname, SqlPath, SqlUser, SqlPass, portnr, false);
        }

        /// <summary>
        /// Runs the same test as startup and shows the localized OK or not-OK message.
        /// </summary>
        private void btn_Test_Click(object sender, EventArgs e)
        {
            bool res = Test_Connection();
            if (res == false)
            {
                MessageBox.Show(msg_DB_Not_OK, msg_DB_Hdr);
            }
            else
            {
                MessageBox.Show(msg_DB_OK, msg_DB_Hdr);
            }
        }

        /// <summary>
        /// Tests the values in the text boxes, not the saved fields, so unsaved edits can be tried
        /// before saving. StripConn stays visible only on failure. On the first success after being
        /// disconnected it refills the combo and selects the item matching lang; on failure it
        /// empties the combo. The connection is closed afterwards either way.
        /// </summary>
        private bool Test_Connection()
        {
            // Earlier connection state, kept so the combo is reloaded only on a change from
            // disconnected to connected.
            bool OK = Connected;
            StripConn.Visible = true;
            int PortNr = 3050;
            // A non-numeric port box gives 0 here.
            int.TryParse(txtBoxPort.Text, out PortNr);
            bool res = sql.Test_Database_Connection(txt_Hostname.Text, txt_Path.Text, PortNr,
                                                                   txt_User_Name.Text, txt_Password.Text);
            if (res == true)
            {
                StripConn.Visible = false;
                Connected = true;
                if(!OK)
                {
                    loadCmbItems();
                    // Removing before adding leaves the handler attached exactly once, however
                    // many reconnects occur.
                    cmbLang.SelectedIndexChanged -= cmbLang_SelectedIndexChanged;
                    cmbLang.SelectedIndexChanged += cmbLang_SelectedIndexChanged;
                    for(int t = 0; t<cmbLang.Items.Count; t++)
                    {
                       string itm = cmbLang.Items[t].ToString();
                       if(itm.StartsWith(lang + " "))
                       {
                            // Setting SelectedIndex fires cmbLang_SelectedIndexChanged, which
                            // loads the texts for lang.
                            cmbLang.SelectedIndex = t;
                            break;
                       }
                    }
                }
                
            }
            else
            {
                Connected = false;
                cmbLang.Items.Clear();
            }
            sql.close_connection();
            return (res);
        }

        /// <summary>
        /// Shared TextChanged handler for all five setting boxes; any edit marks the settings as
        /// unsaved.
        /// </summary>
        private void txt_Hostname_TextChanged(object sender, EventArgs e)
        {
            btnSAve.Enabled = true;
        }
        
        /// <summary>
        /// Does nothing while the settings window is visible. Otherwise reads the system state;
        /// state 1 means sleep, and on entering sleep the interval becomes TIMEINTERVALL seconds,
        /// for example 30 gives 30000 ms. If the state query fails the tick retries every 5
        /// seconds. When awake it restores 1000 ms, runs the per-minute upgrade check and version
        /// report, then checks punches.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this.Visible) { return; }

                int state = 0;
                int sleep = 1;

                if(CheckSystemState(ref state, ref sleep))
                {
                    if(state == 0)
                    {
                        GoToSleep = false;
                    }
                    else
                    {
                        GoToSleep = true;
                    }
                    // Sleep and wake are logged and reported once per transition, not on every
                    // tick.
                    if((Sleeping == true) && (GoToSleep == false))
                    {
                        Sleeping = false;
                        debug.Add_text("INFO: Waking up after System Halt");
                        ReportVersion();
                    }
                    if((Sleeping == false) && (GoToSleep == true))
                    {
                        Sleeping = true;
                        timer1.Interval = (sleep) * 1000;
                        debug.Add_text("INFO: Going to sleep");
                        ReportVersion();
                    }
                }
                else
                {
                    debug.Add_text("INFO: No DB connection");
                    timer1.Interval = 5000;
                    timer1.Start();
                    Connected = false;
                    return;
                }

                // While sleeping the interval keeps the sleep length and no punches are checked.
                if (Sleeping)
                {
                    timer1.Start();
                    return;  // Sleeping
                }

                timer1.Interval = 1000;
                
                DateTime CURDT = DateTime.Now;

                // Elapsed time since the last report; with ticks every second this fires about
                // once a minute.
                if((CURDT - DT).TotalMinutes >= 1)
                {
                    DT = CURDT;
                    CheckUpgrade();
                    ReportVersion();
                }

                // Stopping the timer stops further Tick events while CheckPunch works on the
                // connection.
                timer1.Stop(); // No timer interrupts from here...
                Punches.CheckPunch();
                timer1.Start();   // ... to here, for the synch. connection stuff.

                
            }
            catch (Exception ex)
            {
                debug.Add_text("ERROR: Exception: " + ex.Message);
                // Restarts the timer in case the exception came while it was stopped around
                // CheckPunch.
                timer1.Start();

            }
        }

        /// <summary>
        /// Compares the VERSIONSW column of the single release row with Application.ProductVersion;
        /// any difference, not only a higher version, triggers replacement. Two or more rows cause
        /// the release table to be cleared via Fclock_DelReleases instead.
        /// </summary>
        private void CheckUpgrade()
        {
            string qry = SQL_strings.Fclock_Version;
            DataTable dt = sql.get_data_singel_command(qry);
            if(dt.Rows.Count >= 2)
            {
                // Something is wrong. More than 1 entry.
                qry = SQL_strings.Fclock_DelReleases;
                sql.data_command_initial(qry);
                sql.data_command_execute();
                return;
            }

            foreach (DataRow row in dt.Select())
            {
                string ver = row["VERSIONSW"].ToString();
                string prod_ver = Application.ProductVersion;
                if (ver != prod_ver)
                {
                    string startup = Application.StartupPath;
                    if (!startup.EndsWith("\\")) { startup += "\\"; }
                    string NameExe = startup + "Fclock.exe";
                    string tmpexe = startup + "Fclock_new.exe";
                    string oldexe = startup + "Fclock_old.exe";

                    // Leftovers from an earlier run are deleted first, because File.Move throws if
                    // the target file already exists.
                    if (File.Exists(oldexe))
                    {
                        File.Delete(oldexe);
                    }
                    if (File.Exists(tmpexe))
                    {
                        File.Delete(tmpexe);
                    }

                    // The new release is written to Fclock_new.exe; the running Fclock.exe is
                    // renamed to Fclock_old.exe, the new file renamed into its place, and the
                    // program exits.
                    if (sql.Read_BLOB_to_file(SQL_strings.Fclock_NewRelease, tmpexe))
                    {
                        try
                        {
                            File.Move(NameExe, oldexe);
                        }
                        catch (Exception)
                        {
                            // If the running executable cannot be renamed, the update is abandoned
                            // for this tick and retried on the next per-minute check.
                            break;
                        }
                        try
                        {
                            File.Move(tmpexe, NameExe);
                        }
                        catch (Exception)
                        {
                            File.Move(oldexe, NameExe); // Put back again...
                            break;
                        }
                    
                        File.Delete(tmpexe);
                        Application.Exit();
                    }
                }
            }
            
        }
        /// <summary>
        /// Sends the sleep flag (%1), local time as yyyy-MM-dd HH:mm (%2, month 3 becomes "03"),
        /// product version (%3), IP (%4) and host name (%5) through the UpdInfo procedure; a first
        /// row with RES "1" counts as success.
        /// </summary>
        private void ReportVersion()
        {
            DateTime cur = DateTime.Now;
            string DT = cur.Year + "-" + cur.Month.ToString().PadLeft(2,'0') + "-" + cur.Day.ToString().PadLeft(2,'0') + " " +
                        cur.Hour.ToString().PadLeft(2,'0') + ":" + cur.Minute.ToString().PadLeft(2,'0');
            string ver = Application.ProductVersion;

            // Resolves "localhost" to get the machine name, then resolves that name to get its
            // address list.
            IPHostEntry local = Dns.GetHostEntry("localhost");
            string host = local.HostName;
            local = Dns.GetHostEntry(host);
            string ip = "";
            string ipv6 = "";

            // Takes the first address that is not IPv6 link-local; ipv6 keeps the last address
            // seen, so if all are link-local ip is set to "IPV6".
            foreach (IPAddress address in local.AddressList)
            {
                ipv6 = address.ToString();
                if (!address.IsIPv6LinkLocal)
                {
                    ip = address.ToString();
                    break;
                }
            }
            if ((ip == "") && (ipv6 != "")) { ip = "IPV6"; }
           
            string query = SQL_strings.UpdInfo;
            // %1 is replaced before %2 to %5; the replacements are plain text substitutions into
            // the query.
            if(Sleeping) { query = query.Replace("%1", "1"); } else { query = query.Replace("%1", "0"); }
            query = query.Replace("%3", ver);
            query = query.Replace("%2", DT);
            query = query.Replace("%4", ip);
            query = query.Replace("%5", host);
            sql.data_command_executue_proc_initial(query);
            DataTable dt = sql.data_command_execute_proc_execute();
            if (dt.Rows.Count > 0)
            {
                string RES = dt.Rows[0]["RES"].ToString();
                if (RES == "1")
                {
                    debug.Add_text("INFO: Version Reported OK");
                    return;
                }
            }
            debug.Add_text("INFO: Failed to report version");
        }

        /// <summary>
        /// Returns true when a state row exists or, with no row, when sql.Database_OK holds. Values
        /// are clamped: sleep 0 or negative becomes 1, state outside 0 to 1 becomes 0, for example
        /// state 5 reads as awake.
        /// </summary>
        private bool CheckSystemState(ref int state, ref int sleep)
        {
            bool OK = false;
            state = 0;
            sleep = 1;

            string qry = SQL_strings.GetSystemState;
            DataTable dt = sql.get_data_singel_command(qry);
            if (dt.Rows.Count > 0)
            {
                OK = true;
                // A non-numeric STATE or TIMEINTERVALL gives 0 from TryParse; the clamps below
                // then yield state 0 and sleep 1.
                int.TryParse(dt.Rows[0]["STATE"].ToString(), out state);
                int.TryParse(dt.Rows[0]["TIMEINTERVALL"].ToString(), out sleep);
                if (sleep <= 0) { sleep = 1; }
                if ((state < 0) || (state > 1)) { state = 0; }
            }
            else
            {
                if (sql.Database_OK) { OK = true; }
            }

            return (OK);
        }



    }
}
