/*
 * Keeps a list of named database configurations in memory and mirrors it to an XML file. The file
 * holds a root element with one config element per entry, the settings as attributes and the
 * password passed through Verschluesselung. The constructor loads the file; Add, Remove and Save
 * rewrite the whole file from the list. An entry is keyed by engine plus mysql_name, which Load
 * and Add keep equal to mssql_name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace velrolor.MySQL
{
	public class MySQLConfigXml
	{
		private string				sPath;
		/// <summary>
		/// Entries keep file order, then order of addition; GetNames returns names in this order.
		/// </summary>
		List<DBConfig>		configs					= new List<DBConfig>();

		private const string				sRoot		= "root";
		private const string				sConfig		= "config";
		private const string				sName		= "name";
		private const string				sEngine		= "engine";
		private const string				sHost		= "host";
		private const string				sUser		= "user";
		private const string				sPwd		= "pwd";
		private const string				sPort		= "port";
		private const string				sODBC		= "odbc";
		private const string				sDb			= "db";

		private const string				sNewConfig	= "Neue Konfiguration";

		public MySQLConfigXml( string sPath )
		{
			this.sPath	= sPath;

			// Parse errors in an existing file are not caught, so they surface from the
			// constructor.
			Load();
		}

		public void Load()
		{
			FileInfo	fi	= new FileInfo( sPath );

			// A missing file leaves the list empty; a later Save creates it.
			if ( !fi.Exists )
				return;

			XmlDocument		doc			= new XmlDocument();
			doc.Load( sPath );

			foreach ( XmlNode node in doc.ChildNodes )
			{
				if ( node.Name.CompareTo( sRoot ) == 0 )
				{
					// Every child of root becomes an entry, whatever its element name. Entries are
					// appended, so a second Load duplicates what is already held.
					foreach ( XmlNode nodeConf in node.ChildNodes )
					{
						DBConfig conf		= new DBConfig();
						conf.engine			= DBConfig.Engine.ENG_MYSQL;
						
						foreach ( System.Xml.XmlAttribute attr in nodeConf.Attributes )
						{
							if ( attr.Name.CompareTo( sEngine ) == 0 )
								conf.engine	= (DBConfig.Engine) int.Parse( attr.Value );
							else if ( attr.Name.CompareTo( sName ) == 0 )
								conf.mysql_name		= conf.mssql_name		= attr.Value;
							else if ( attr.Name.CompareTo( sHost ) == 0 )
								conf.mysql_host		= conf.mssql_host		= attr.Value;
							else if ( attr.Name.CompareTo( sPort ) == 0 )
								conf.mysql_port		= ushort.Parse( attr.Value );
							else if ( attr.Name.CompareTo( sODBC ) == 0 )
								conf.mssql_odbc		= attr.Value;
							else if ( attr.Name.CompareTo( sUser ) == 0 )
								conf.mysql_user		= conf.mssql_user		= attr.Value;
							else if ( attr.Name.CompareTo( sPwd ) == 0 )
								conf.mysql_password	= conf.mssql_password	= Verschluesselung.Entschluesseln( attr.Value );
                            else if ( attr.Name.CompareTo( sDb ) == 0 )
                                conf.mysql_db = conf.mssql_db = attr.Value;
                        }

						configs.Add( conf );
					}
				}
			}
		}

		public bool Save()
		{
			try
			{
				XmlDocument xmlDoc	= new XmlDocument();
				XmlElement xmlRoot	= xmlDoc.CreateElement( sRoot );

				foreach ( DBConfig conf in configs )
				{
					XmlElement xmlConf			= xmlDoc.CreateElement( sConfig );
					xmlConf.SetAttribute( sEngine, ((int) conf.engine).ToString() );

                    // Only MySQL and MSSQL entries are written; an entry with any other engine
                    // stays in memory but is left out of the file.
                    switch ( conf.engine )
                    {
                        case DBConfig.Engine.ENG_MYSQL:
                            xmlConf.SetAttribute(sName, conf.mysql_name );
                            xmlConf.SetAttribute(sHost, conf.mysql_host );
                            xmlConf.SetAttribute(sPort, conf.mysql_port.ToString() );
                            xmlConf.SetAttribute( sUser, conf.mysql_user );
                            xmlConf.SetAttribute( sPwd, Verschluesselung.Verschluesseln(conf.mysql_password) );
                            xmlConf.SetAttribute( sDb, conf.mysql_db );

                            xmlRoot.AppendChild(xmlConf);
                            break;

                        case DBConfig.Engine.ENG_MSSQL:
                            xmlConf.SetAttribute( sName, conf.mssql_name );
                            xmlConf.SetAttribute( sHost, conf.mssql_host );
                            xmlConf.SetAttribute( sODBC, conf.mssql_odbc );
                            xmlConf.SetAttribute( sUser, conf.mssql_user );
                            xmlConf.SetAttribute( sPwd, Verschluesselung.Verschluesseln( conf.mssql_password ) );
                            xmlConf.SetAttribute( sDb, conf.mssql_db );

                            xmlRoot.AppendChild(xmlConf);
                            break;
                    }
                }

				xmlDoc.AppendChild( xmlRoot );
				xmlDoc.Save( sPath );

				return true;
			}
			catch
			{
			}

			// Any exception while building or writing the file is swallowed and reported only as
			// false.
			return false;
		}

		public bool Add( DBConfig.Engine engine, string name, DBConfig config )
		{
			// Any older entry with the same engine and name is dropped first, and that removal
			// itself saves the file.
			Remove( engine, name );
			
			// Sets the name on the caller's object too, then stores a copy so the caller's later
			// changes do not reach the list.
			config.mysql_name = config.mssql_name = name;

			this.configs.Add( config.GetCopy() );

			return Save();
		}

		public bool Remove( DBConfig.Engine engine, string name )
		{
			foreach( DBConfig conf in this.configs )
			{
				if ( (conf.engine == engine) && (conf.mysql_name.CompareTo( name ) == 0) )
				{
					// Returning right after Remove ends the foreach before it can go on over the
					// changed list, which would throw.
					this.configs.Remove( conf );

					return Save();
				}
			}

			return false;
		}

		public bool Get( DBConfig.Engine engine, string name, DBConfig insert )
		{
			foreach( DBConfig config in this.configs )
			{
				if ( (config.engine == engine) && (config.mysql_name.CompareTo( name ) == 0) )
				{
					// Copies the stored entry's own engine fields into insert; nothing else in
					// insert changes.
					config.GetEngineData( insert );

					return true;
				}
			}

			return false;
		} 

		public string[] GetNames( DBConfig.Engine engine )
		{
			List<string>	list	= new List<string>();

			foreach ( DBConfig config in configs )
			{
				if ( config.engine == engine )
					list.Add( config.mysql_name );
			}

			return list.ToArray();
		}

		/// <summary>
		/// Tries "Neue Konfiguration" for index 0 and "Neue Konfiguration n" for index n, recursing
		/// until a name is unused for that engine. If the first two names are taken, a call with 0
		/// returns "Neue Konfiguration 2".
		/// </summary>
		public string GetFreeConfigNameRec( DBConfig.Engine engine, int index )
		{
			string		name	= sNewConfig;

			if ( index > 0 )
				name		= name + " " + index.ToString();

			foreach ( DBConfig config in configs )
			{
				if ( (config.engine == engine) && (config.mysql_name.CompareTo( name ) == 0) )
					return GetFreeConfigNameRec( engine, index + 1 );
			}

			return name;
		}
	}
}
