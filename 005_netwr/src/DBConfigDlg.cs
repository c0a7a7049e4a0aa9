/*
 * Fills a database configuration dialog from values held in native memory. The caller sets the
 * public pointer, size and flag fields first; OnInit then reads through those pointers into the
 * base dialog's data and decides which controls stay enabled. The native engine value picks the
 * backend, and the null-terminated buffers become managed strings. The flags can lock the engine
 * choice or the whole configuration list. When MySQL is reported absent, its option is disabled
 * and an info picture is shown.
 */
using velrolor.MySQL;
using System.Windows.Forms;

public class DBConfigDlg : velrolor.MySQL.ConfigDlg
{
    public CONNECTSQL_FLAGS.CONNECTSQL_FLAGS flags;
    public unsafe DBENGINE* engine;
    public unsafe sbyte* mysql_host;
    public uint mysql_host_size;
    public unsafe sbyte* mysql_user;
    public uint mysql_user_size;
    public unsafe sbyte* mysql_password;
    public uint mysql_password_size;
    public unsafe ushort* mysql_port;
    public unsafe sbyte* mysql_db;
    public uint mysql_db_size;
    public unsafe sbyte* mssql_host;
    public uint mssql_host_size;
    public unsafe sbyte* mssql_user;
    public uint mssql_user_size;
    public unsafe sbyte* mssql_password;
    public uint mssql_password_size;
    public unsafe sbyte* mssql_odbc;
    public uint mssql_odbc_size;
    public unsafe sbyte* mssql_db;
    public uint mssql_db_size;
    public unsafe bool* bAutostart;
    public bool bMySQLPresent;

    /// <summary>
    /// Every pointer field must point at valid native memory before OnInit runs, because each one
    /// is dereferenced here.
    /// </summary>
    public override unsafe void OnInit()
    {
        switch (*engine)
        {
            case DBENGINE.DBENGINE_BTRIEVE:
                data.engine = DBConfig.Engine.Btrieve;
                break;
            case DBENGINE.DBENGINE_MYSQL:
                data.engine = DBConfig.Engine.MySQL;
                break;
            case DBENGINE.DBENGINE_MSSQL:
                data.engine = DBConfig.Engine.MSSQL;
                break;
            // Any engine value other than the three known ones is shown as Btrieve.
            default:
                data.engine = DBConfig.Engine.Btrieve;
                break;
        }

        // new string(sbyte*) reads each buffer up to its terminating zero byte.
        data.mysql_host = new string(mysql_host);
        data.mysql_user = new string(mysql_user);
        data.mysql_password = new string(mysql_password);
        data.mysql_port = *mysql_port;
        data.mysql_db = new string(mysql_db);
        data.mssql_host = new string(mssql_host);
        data.mssql_user = new string(mssql_user);
        data.mssql_password = new string(mssql_password);
        data.mssql_odbc = new string(mssql_odbc);
        data.mssql_db = new string(mssql_db);
        data.bAutostart = *bAutostart;
        data.bMySQLPresent = bMySQLPresent;

        // This runs before the flag checks, so ALLOW_NO_CHANGES can still disable the Btrieve and
        // MSSQL buttons afterwards.
        if (!bMySQLPresent)
        {
            this.rbMySQL.Enabled = false;
            // A MySQL selection that cannot be used is moved to Btrieve, so a disabled option
            // never stays checked.
            if (this.rbMySQL.Checked)
            {
                rbBtr.Checked = true;
                rbMySQL.Checked = false;
            }
            pbMySQLInfo.Visible = true;
        }
        // Allow no changes
        if ((flags & CONNECTSQL_FLAGS.CONNECTSQL_FLAGS.E_DBCONFIG_ALLOW_NO_CHANGES) != 0)
        {
            // This locks only the engine choice; the connection fields stay editable unless
            // E_NO_DBCONFIG_LIST is also set.
            this.rbBtr.Enabled = false;
            this.rbMySQL.Enabled = false;
            this.rbMSSQL.Enabled = false;
        }
        // disable config list managment
        if ((flags & CONNECTSQL_FLAGS.CONNECTSQL_FLAGS.E_NO_DBCONFIG_LIST) != 0)
        {
            // With no configuration list, every connection field is read-only too, so the values
            // copied in OnInit are shown unchanged.
            this.cmbConfig.Enabled = false;
            this.btnSaveConfig.Enabled = false;
            this.btnDelConfig.Enabled = false;
            this.txtHost.Enabled = false;
            this.txtUser.Enabled = false;
            this.txtPasswort.Enabled = false;
            this.txtODBC.Enabled = false;
            this.numPort.Enabled = false;
            this.txtDB.Enabled = false;
            this.cbAuto.Enabled = false;
        }
    }
}
