/*
 * Reads all waiting punches with one query, then looks up each punch's card and updates that
 * punch, all through parent.sql. Each punch uses two command sequences in a row, the
 * EmployeeByCard query and then the RegisterPunch update, and the query must run before
 * data_command_initial starts the next command. A log line is written only when the update changed
 * a row: the ERROR line at every debug level, the INFO line only at level 4.
 */
using System.Data;

namespace Fclock
{
    /// <summary>
    /// Checks the punches that the clock terminals leave in the database: each waiting punch
    /// (STATUS 0) gets the employee of its card and STATUS 1, or STATUS 2 when no employee has the card.
    /// </summary>
    public class Punches
    {
        Form1 parent;

        public Punches(Form1 parent)
        {
            this.parent = parent;
        }

        public void CheckPunch()
        {
            DataTable dt = parent.sql.get_data_singel_command(parent.SQL_strings.WaitingPunches);
            foreach (DataRow row in dt.Select())
            {
                // The id is kept as text for the log; the parameter below gets the value from the
                // row as it is.
                string id = row["PUNCH_ID"].ToString();
                string card = row["CARDNR"].ToString();

                parent.sql.get_data_parameter_initial(parent.SQL_strings.EmployeeByCard);
                parent.sql.get_data_parameter("@CARDNR", card);
                DataTable emp = parent.sql.get_data_parameter_execute();

                parent.sql.data_command_initial(parent.SQL_strings.RegisterPunch);
                parent.sql.data_command_parameter("@PUNCH_ID", row["PUNCH_ID"]);
                // When several employees share a card, the first returned row is used.
                if (emp.Rows.Count > 0)
                {
                    parent.sql.data_command_parameter("@EMP_ID", emp.Rows[0]["EMP_ID"]);
                    parent.sql.data_command_parameter("@STATUS", 1);
                    // 0 comes back when the update failed or the punch row no longer exists, and
                    // then nothing is logged.
                    if (parent.sql.data_command_execute() > 0)
                    {
                        parent.debug.Add_text("INFO: Punch " + id + " registered");
                    }
                }
                else
                {
                    // A refused punch gets a null EMP_ID and STATUS 2, so the next WaitingPunches
                    // query, which only selects STATUS 0, leaves it out.
                    parent.sql.data_command_parameter("@EMP_ID", null);
                    parent.sql.data_command_parameter("@STATUS", 2);
                    if (parent.sql.data_command_execute() > 0)
                    {
                        parent.debug.Add_text("ERROR: Punch " + id + ": unknown card " + card);
                    }
                }
            }
        }
    }
}
