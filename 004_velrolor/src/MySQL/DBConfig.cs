/*
 * Holds connection settings for a MySQL and an MSSQL database side by side, with the engine field
 * choosing which set is meant. GetEngineData copies one engine's set into another object, GetCopy
 * clones an instance, and CompareTo checks one engine's set for equality. Btrieve has no fields of
 * its own, so for it the GetEngineData overloads copy nothing and CompareTo reports a match.
 */
namespace velrolor.MySQL {
    public class DBConfig {
        /// <summary>
        /// Values start at 1, so a default-initialised engine field (0) matches no member and none
        /// of the switches below.
        /// </summary>
        public enum Engine {
            ENG_BTR = 1,
            ENG_MYSQL,
            ENG_MSSQL,
            // The names the dialogs use for the same engines.
            Btrieve = ENG_BTR,
            MySQL = ENG_MYSQL,
            MSSQL = ENG_MSSQL
        }

        /// <summary>
        /// Initial value of both name fields, so an unnamed configuration still has a non-null name
        /// for comparisons.
        /// </summary>
        public const string		sZuletztVerwendet		= "<zuletzt verwendet>";

        /// <summary>
        /// Decides which of the two field sets below is in use.
        /// </summary>
        public Engine			engine;
        public string			mysql_name				= sZuletztVerwendet;
        public string			mysql_host;
        public string			mysql_user;
        public string			mysql_password;
        public ushort			mysql_port;
        public string			mysql_db;

        public string			mssql_name				= sZuletztVerwendet;
        public string			mssql_host;
        public string			mssql_user;
        public string			mssql_password;
        public string			mssql_odbc;
        public string			mssql_db;

        public bool				bAutostart;
        public bool				bMySQLPresent;

        /// <summary>
        /// Copies only the fields of this instance's own engine into config. Config's fields for
        /// the other engine, its engine field and its flags stay unchanged.
        /// </summary>
        public void GetEngineData( DBConfig config )
        {
            switch ( engine )
            {
                case Engine.ENG_MYSQL:
                    config.mysql_name		= mysql_name;
                    config.mysql_host		= mysql_host;
                    config.mysql_user		= mysql_user;
                    config.mysql_password	= mysql_password;
                    config.mysql_port		= mysql_port;
                    config.mysql_db			= mysql_db;
                    break;

                case Engine.ENG_MSSQL:
                    config.mssql_name		= mssql_name;
                    config.mssql_host		= mssql_host;
                    config.mssql_user		= mssql_user;
                    config.mssql_password	= mssql_password;
                    config.mssql_odbc		= mssql_odbc;
                    config.mssql_db			= mssql_db;
                    break;
            }
        }

        /// <summary>
        /// Works like the other overload, but the engine argument picks the field set instead of
        /// this instance's engine field.
        /// </summary>
        public void GetEngineData( Engine engine, DBConfig config )
        {
            switch ( engine )
            {
                case Engine.ENG_MYSQL:
                    config.mysql_name		= mysql_name;
                    config.mysql_host		= mysql_host;
                    config.mysql_user		= mysql_user;
                    config.mysql_password	= mysql_password;
                    config.mysql_port		= mysql_port;
                    config.mysql_db			= mysql_db;
                    break;

                case Engine.ENG_MSSQL:
                    config.mssql_name		= mssql_name;
                    config.mssql_host		= mssql_host;
                    config.mssql_user		= mssql_user;
                    config.mssql_password	= mssql_password;
                    config.mssql_odbc		= mssql_odbc;
                    config.mssql_db			= mssql_db;
                    break;
            }
        }

        /// <summary>
        /// bMySQLPresent is not copied and stays false in the copy.
        /// </summary>
        public DBConfig GetCopy()
        {
            return  new DBConfig()
            {
                engine			= engine,
                mysql_name		= mysql_name,
                mysql_host		= mysql_host,
                mysql_user		= mysql_user,
                mysql_password	= mysql_password,
                mysql_port		= mysql_port,
                mysql_db		= mysql_db,

                mssql_name		= mssql_name,
                mssql_host		= mssql_host,
                mssql_user		= mssql_user,
                mssql_password	= mssql_password,
                mssql_odbc		= mssql_odbc,
                mssql_db		= mssql_db,

                bAutostart		= bAutostart,
           };
        }

        /// <summary>
        /// Returns true when every field of the chosen engine matches, using culture-sensitive
        /// string.CompareTo. Config's strings must be non-null or the call throws, while a null on
        /// this side just counts as different. Any engine other than MySQL or MSSQL returns true.
        /// </summary>
        public bool CompareTo( Engine engine, DBConfig config )
        {
            switch ( engine )
            {
                case Engine.ENG_MYSQL:
                    if ( config.mysql_name.CompareTo( mysql_name ) != 0 )
                        return false;

                    if ( config.mysql_host.CompareTo( mysql_host ) != 0 )
                        return false;

                    if ( config.mysql_user.CompareTo( mysql_user ) != 0 )
                        return false;

                    if ( config.mysql_password.CompareTo( mysql_password ) != 0 )
                        return false;
                    
                    if ( config.mysql_port != mysql_port )
                        return false;

                    if ( config.mysql_db.CompareTo( mysql_db ) != 0 )
                        return false;

                    break;

                case Engine.ENG_MSSQL:
                    if ( config.mssql_name.CompareTo( mssql_name ) != 0 )
                        return false;

                    if ( config.mssql_host.CompareTo( mssql_host ) != 0 )
                        return false;

                    if ( config.mssql_user.CompareTo( mssql_user ) != 0 )
                        return false;

                    if ( config.mssql_password.CompareTo( mssql_password ) != 0 )
                        return false;

                    if ( config.mssql_odbc.CompareTo( mssql_odbc ) != 0 )
                        return false;
                    
                    if ( config.mssql_db.CompareTo( mssql_db ) != 0 )
                        return false;

                    break;


            }

            return true;
        }

    };
}
