/*
 * Defines a database access base class whose methods are virtual defaults that do nothing or
 * return a fixed value, with real work left to overriding classes. Queries, commands and
 * procedures each follow the same pattern: an initial call with the command text, one call per
 * parameter, then an execute call that returns the result. Test_Database_Connection is the only
 * non-virtual method. It applies the server, path, port and credentials through the virtual
 * setters, then runs a test command taken from parent.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Fclock
{
    public class SQL
    {
        /// <summary>
        /// Test_Database_Connection reads parent, so it must be set first; a null parent throws
        /// inside the try and the test returns false.
        /// </summary>
        public Form1 parent;

        public virtual void Change_User(string UserId, string Password) { }

        public virtual void Change_Portnr(int portnr) { }
        public virtual void Change_Database(string ServerName, string Path_to_databse) { }
        /// <summary>
        /// Returning true here means Test_Database_Connection succeeds on the base class whenever
        /// parent is set.
        /// </summary>
        public virtual bool command(string command) { return true; }
        public virtual bool Read_BLOB_to_file(string command,string Filename) { return false; }
        public virtual void close_connection() { }
        public string message = "";
        public bool Database_OK = true;


        //Stored procedure
        public virtual void procedure_new(string procedure) { }
        public virtual void procedure_add_par(string field, string value) { }
        public virtual int procedure_execute() { return 0; }

        public virtual DataTable get_data_singel_command(string command)
        {
            DataTable output = new DataTable();
            return output;
        }

        /// <summary>
        /// Accumulates state across calls: start with the query here, add each parameter with
        /// get_data_parameter, then call get_data_parameter_execute.
        /// </summary>
        public virtual void get_data_parameter_initial(string command)
        {

        }
        public virtual void get_data_parameter(string field, object value)
        {

        }
        public virtual DataTable get_data_parameter_execute()
        {
            DataTable output = new DataTable();
            return output;
        }

        public virtual void data_command_initial(string command)
        {

        }
        public virtual void data_command_parameter(string field, object val)
        {

        }

        public virtual bool data_command_parameter_blob_image(string field, string photoFilePath)
        {
            return false;
        }

        public virtual int data_command_execute()
        {
            return 0;
        }

        /// <summary>
        /// Settings are applied before the test command so it runs against them, and they stay
        /// applied even when the test fails.
        /// </summary>
        public bool Test_Database_Connection(string Host, string path, int portnr, string UserName, string Password)
        {
            try
            {
                Change_Database(Host, path);
                Change_Portnr(portnr);
                Change_User(UserName, Password);
                return command(parent.SQL_strings.Teststring);

            }
            catch (Exception)
            {
                return false;
            }
        }

        //Procedures
        public virtual void data_command_executue_proc_initial(string command)
        {

        }

        public virtual void data_command_execute_proc_par(string field, object val)
        {

        }

        /// <summary>
        /// Unlike data_command_parameter_blob_image, this default reports success.
        /// </summary>
        public virtual bool data_command_proc_add_blob(string field, string filename)
        {
            return true;
        }
        public virtual DataTable data_command_execute_proc_execute()
        {
            return new DataTable();
        }
    }
}
