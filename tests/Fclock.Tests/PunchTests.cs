/*
 * Checks one timer tick on two waiting punches, one whose card belongs to an employee and one
 * whose card matches none. RETURNING gives the generated ids, so each row can be checked after the
 * form is disposed. The log check relies on the "N" debug setting that Reset saves by default.
 */
using System;
using Xunit;

namespace Fclock.Tests
{
    public class PunchTests
    {
        [Fact]
        public void Waiting_punches_are_registered_to_their_employee_or_refused()
        {
            Helpers.Reset();
            Helpers.Sql("INSERT INTO EMPLOYEES (EMP_ID, CARDNR, NAME) VALUES (7, 'C-100', 'Ann')");
            object known = Helpers.Sql("INSERT INTO PUNCHES (CARDNR) VALUES ('C-100') RETURNING PUNCH_ID");
            object unknown = Helpers.Sql("INSERT INTO PUNCHES (CARDNR) VALUES ('C-999') RETURNING PUNCH_ID");
            using (Form1 form = new Form1())
            {
                Helpers.Tick(form);
            }

            Assert.Equal(1, Convert.ToInt32(Helpers.Sql("SELECT STATUS FROM PUNCHES WHERE PUNCH_ID = @p0", known)));
            Assert.Equal(7, Convert.ToInt32(Helpers.Sql("SELECT EMP_ID FROM PUNCHES WHERE PUNCH_ID = @p0", known)));
            Assert.Equal(2, Convert.ToInt32(Helpers.Sql("SELECT STATUS FROM PUNCHES WHERE PUNCH_ID = @p0", unknown)));
            // A refused punch keeps a NULL EMP_ID, which Firebird returns as DBNull.
            Assert.Equal(DBNull.Value, Helpers.Sql("SELECT EMP_ID FROM PUNCHES WHERE PUNCH_ID = @p0", unknown));
            // Debug is off: the error is logged, the registration is not.
            string log = Helpers.ReadLog();
            Assert.Contains("ERROR: Punch " + unknown + ": unknown card C-999", log);
            // With debug off, only lines starting with "ERROR" reach the log.
            Assert.DoesNotContain("INFO: Punch", log);
        }
    }
}
