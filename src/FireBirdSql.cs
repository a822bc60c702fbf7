/*
 * Implements the SQL class over a Firebird server with one FbConnection kept in a field, which
 * Open creates on the first call that needs it. Any failure stores the exception text, disposes
 * the connection and nulls the field, so the next call builds a new connection string from the
 * current fields. The Change_ methods close the connection for the same reason. Parameter work is
 * done in three steps on the shared cmd field: an _initial call creates the command, the parameter
 * calls add values, and an execute call runs it. A later _initial call replaces the command under
 * construction.
 */
using System;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace Fclock
{
    /// <summary>
    /// The SQL class over a Firebird server. One connection is kept open between calls; after an
    /// error it is closed, so the next call connects anew with the settings then in force.
    /// </summary>
    public class FireBirdSql : SQL
    {
        string Host;
        string Path;
        string User;
        string Password;
        int Portnr;
        bool Embedded;

        /// <summary>
        /// Null while closed: Open sets it, and close_connection disposes it and sets it back to
        /// null.
        /// </summary>
        FbConnection connection;
        /// <summary>
        /// Shared by the query, command and procedure sequences, so only one of them can be built
        /// at a time.
        /// </summary>
        FbCommand cmd;

        public FireBirdSql(Form1 parent, string host, string path, string user, string password, int portnr, bool embedded)
        {
            this.parent = parent;
            Host = host;
            Path = path;
            User = user;
            Password = password;
            Portnr = portnr;
            Embedded = embedded;
        }

        public override void Change_Database(string ServerName, string Path_to_databse)
        {
            Host = ServerName;
            Path = Path_to_databse;
            close_connection();
        }

        public override void Change_Portnr(int portnr)
        {
            Portnr = portnr;
            close_connection();
        }

        public override void Change_User(string UserId, string Password)
        {
            User = UserId;
            this.Password = Password;
            close_connection();
        }

        /// <summary>
        /// Opens the connection if it is not open; false, with Database_OK false, when it can't be.
        /// </summary>
        private bool Open()
        {
            try
            {
                // An existing connection is taken as open; a broken one is only replaced after a
                // call fails and Failed clears it.
                if (connection == null)
                {
                    FbConnectionStringBuilder cs = new FbConnectionStringBuilder();
                    cs.DataSource = Host;
                    cs.Port = Portnr;
                    cs.Database = Path;
                    cs.UserID = User;
                    cs.Password = Password;
                    cs.Charset = "UTF8";
                    // With pooling off, disposing closes the server connection, so the next Open
                    // really connects with the new settings.
                    cs.Pooling = false;
                    cs.ServerType = Embedded ? FbServerType.Embedded : FbServerType.Default;
                    connection = new FbConnection(cs.ToString());
                    connection.Open();
                }
                Database_OK = true;
                return true;
            }
            catch (Exception ex)
            {
                Failed(ex);
                Database_OK = false;
                return false;
            }
        }

        /// <summary>
        /// Keeps the error text in message and drops the connection so that the next call
        /// reconnects.
        /// </summary>
        private void Failed(Exception ex)
        {
            message = ex.Message;
            close_connection();
        }

        public override bool command(string command)
        {
            if (!Open()) { return false; }
            try
            {
                using (FbCommand c = new FbCommand(command, connection))
                {
                    c.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                Failed(ex);
                return false;
            }
        }

        public override DataTable get_data_singel_command(string command)
        {
            // The command gets its connection in Fill, after Open has made one.
            return Fill(new FbCommand(command));
        }

        private DataTable Fill(FbCommand cmd)
        {
            DataTable output = new DataTable();
            // When no connection can be made, the caller gets an empty table rather than an
            // exception, so a loop over its rows does nothing.
            if (!Open()) { return output; }
            try
            {
                cmd.Connection = connection;
                using (FbDataAdapter adapter = new FbDataAdapter(cmd))
                {
                    adapter.Fill(output);
                }
            }
            catch (Exception ex)
            {
                Failed(ex);
                // A new table, so rows from a partly finished Fill are not returned.
                output = new DataTable();
            }
            return output;
        }

        public override void get_data_parameter_initial(string command)
        {
            cmd = new FbCommand(command);
        }

        public override void get_data_parameter(string field, object value)
        {
            // AddWithValue takes the parameter's type from the given value.
            cmd.Parameters.AddWithValue(field, value);
        }

        public override DataTable get_data_parameter_execute()
        {
            return Fill(cmd);
        }

        public override void data_command_initial(string command)
        {
            cmd = new FbCommand(command);
        }

        public override void data_command_parameter(string field, object val)
        {
            cmd.Parameters.AddWithValue(field, val);
        }

        public override int data_command_execute()
        {
            // A result of 0 means either a failure or no changed rows; message tells them apart
            // only after a failure.
            if (!Open()) { return 0; }
            try
            {
                cmd.Connection = connection;
                // Returns the number of rows that the statement changed.
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Failed(ex);
                return 0;
            }
        }

        public override void data_command_executue_proc_initial(string command)
        {
            cmd = new FbCommand(command);
        }

        /// <summary>
        /// Runs the procedure; its output row (RES) as a DataTable.
        /// </summary>
        public override DataTable data_command_execute_proc_execute()
        {
            // Takes the same path as a parameter query, so the procedure's output arrives as a
            // one-row table.
            return Fill(cmd);
        }

        public override bool Read_BLOB_to_file(string command, string Filename)
        {
            if (!Open()) { return false; }
            try
            {
                using (FbCommand c = new FbCommand(command, connection))
                {
                    object blob = c.ExecuteScalar();
                    // ExecuteScalar gives null when there is no row and DBNull for a NULL column;
                    // in both cases no file is written and the result is false.
                    if (!(blob is byte[])) { return false; }
                    File.WriteAllBytes(Filename, (byte[])blob);
                }
                return true;
            }
            catch (Exception ex)
            {
                Failed(ex);
                return false;
            }
        }

        public override void close_connection()
        {
            // Can be called any number of times; it does nothing while the field is null.
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }
    }
}
