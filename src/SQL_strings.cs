namespace Fclock
{
    /// <summary>
    /// The SQL that Form1 and Punches run. %N marks are replaced by Form1; @NAME marks are
    /// parameters given through the SQL class's parameter members.
    /// </summary>
    public class SQL_strings
    {
        public string Teststring = "SELECT 1 FROM RDB$DATABASE";

        public string Languages = "SELECT LANG_ID, LANGUAGE FROM LANGUAGES ORDER BY LANG_ID";
        // %1 language id
        public string LoadLang = "SELECT TABNR, TEXT FROM LANGUAGE_TEXTS WHERE LANG_ID = %1";

        public string Fclock_Version = "SELECT VERSIONSW FROM FCLOCK_RELEASE";
        public string Fclock_DelReleases = "DELETE FROM FCLOCK_RELEASE";
        public string Fclock_NewRelease = "SELECT PROGRAM FROM FCLOCK_RELEASE";

        public string GetSystemState = "SELECT STATE, TIMEINTERVALL FROM SYSTEM_STATE";
        // %1 sleeping 0/1, %2 date and time, %3 version, %4 IP, %5 host
        public string UpdInfo = "EXECUTE PROCEDURE FCLOCK_UPD_INFO(%1, '%2', '%3', '%4', '%5')";

        public string WaitingPunches = "SELECT PUNCH_ID, CARDNR, PUNCH_TIME FROM PUNCHES WHERE STATUS = 0 ORDER BY PUNCH_ID";
        public string EmployeeByCard = "SELECT EMP_ID FROM EMPLOYEES WHERE CARDNR = @CARDNR";
        public string RegisterPunch = "UPDATE PUNCHES SET EMP_ID = @EMP_ID, STATUS = @STATUS WHERE PUNCH_ID = @PUNCH_ID";
    }
}
