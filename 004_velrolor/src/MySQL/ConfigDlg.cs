using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace velrolor.MySQL
{
	/// <summary>
	/// Database configuration: the engine (Btrieve, MySQL, MS SQL Server), its connection fields and
	/// saved profiles per engine (kept by MySQLConfigXml). data holds the values: a derived dialog
	/// fills it in OnInit before the dialog shows, and after OK it holds what was chosen.
	/// </summary>
	public class ConfigDlg : Form
	{
		public DBConfig				data			= new DBConfig();

		protected RadioButton		rbBtr;
		protected RadioButton		rbMySQL;
		protected RadioButton		rbMSSQL;
		protected PictureBox		pbMySQLInfo;
		protected ComboBox			cmbConfig;
		protected Button			btnSaveConfig;
		protected Button			btnDelConfig;
		protected TextBox			txtHost;
		protected TextBox			txtUser;
		protected TextBox			txtPasswort;
		protected TextBox			txtODBC;
		protected TextBox			txtDB;
		protected NumericUpDown		numPort;
		protected CheckBox			cbAuto;
		private Panel				pnlSql;
		private Label				lblPort;
		private Label				lblODBC;
		private Button				btnOK;
		private Button				btnCancel;

		private MySQLConfigXml		configs;
		/// <summary>
		/// The values handed in, shown again for the "&lt;zuletzt verwendet&gt;" entry.
		/// </summary>
		private DBConfig			zuletzt;
		/// <summary>
		/// The engine whose fields the controls show.
		/// </summary>
		private DBConfig.Engine		engine;
		private bool				bFill;

		public ConfigDlg()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Label lblEngine		= new Label() { Text = "Datenbank:", Location = new Point( 12, 14 ), Size = new Size( 85, 17 ) };
			rbBtr				= new RadioButton() { Text = "Btrieve", Location = new Point( 100, 12 ), Size = new Size( 80, 20 ) };
			rbMySQL				= new RadioButton() { Text = "MySQL", Location = new Point( 185, 12 ), Size = new Size( 65, 20 ) };
			pbMySQLInfo			= new PictureBox() { Location = new Point( 252, 14 ), Size = new Size( 16, 16 ), SizeMode = PictureBoxSizeMode.StretchImage, Image = SystemIcons.Information.ToBitmap(), Cursor = Cursors.Hand, Visible = false };
			rbMSSQL				= new RadioButton() { Text = "MS SQL Server", Location = new Point( 280, 12 ), Size = new Size( 120, 20 ) };
			Label lblConfig		= new Label() { Text = "Konfiguration:", Location = new Point( 12, 7 ), Size = new Size( 85, 17 ) };
			cmbConfig			= new ComboBox() { Location = new Point( 100, 4 ), Size = new Size( 200, 21 ) };
			btnSaveConfig		= new Button() { Text = "Speichern", Location = new Point( 306, 3 ), Size = new Size( 75, 23 ) };
			btnDelConfig		= new Button() { Text = "Löschen", Location = new Point( 387, 3 ), Size = new Size( 75, 23 ) };
			CtrlTrennlinie line1	= new CtrlTrennlinie() { Location = new Point( 12, 36 ), Size = new Size( 450, 1 ) };
			Label lblHost		= new Label() { Text = "Server:", Location = new Point( 12, 50 ), Size = new Size( 85, 17 ) };
			txtHost				= new TextBox() { Location = new Point( 100, 47 ), Size = new Size( 362, 20 ) };
			lblPort				= new Label() { Text = "Port:", Location = new Point( 12, 77 ), Size = new Size( 85, 17 ) };
			numPort				= new NumericUpDown() { Location = new Point( 100, 74 ), Size = new Size( 80, 20 ), Minimum = 0, Maximum = 65535 };
			lblODBC				= new Label() { Text = "ODBC-Treiber:", Location = new Point( 12, 77 ), Size = new Size( 85, 17 ) };
			txtODBC				= new TextBox() { Location = new Point( 100, 74 ), Size = new Size( 362, 20 ) };
			Label lblUser		= new Label() { Text = "Benutzer:", Location = new Point( 12, 104 ), Size = new Size( 85, 17 ) };
			txtUser				= new TextBox() { Location = new Point( 100, 101 ), Size = new Size( 362, 20 ) };
			Label lblPasswort	= new Label() { Text = "Passwort:", Location = new Point( 12, 131 ), Size = new Size( 85, 17 ) };
			txtPasswort			= new TextBox() { Location = new Point( 100, 128 ), Size = new Size( 362, 20 ), UseSystemPasswordChar = true };
			Label lblDB			= new Label() { Text = "Datenbank:", Location = new Point( 12, 158 ), Size = new Size( 85, 17 ) };
			txtDB				= new TextBox() { Location = new Point( 100, 155 ), Size = new Size( 362, 20 ) };
			cbAuto				= new CheckBox() { Text = "Verbindung beim Programmstart automatisch herstellen", Location = new Point( 100, 224 ), Size = new Size( 362, 20 ) };
			CtrlTrennlinie line2	= new CtrlTrennlinie() { Location = new Point( 12, 254 ), Size = new Size( 450, 1 ) };
			btnOK				= new Button() { Text = "OK", Location = new Point( 306, 264 ), Size = new Size( 75, 23 ) };
			btnCancel			= new Button() { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point( 387, 264 ), Size = new Size( 75, 23 ) };

			rbBtr.CheckedChanged	+= OnEngineChanged;
			rbMySQL.CheckedChanged	+= OnEngineChanged;
			rbMSSQL.CheckedChanged	+= OnEngineChanged;
			pbMySQLInfo.Click		+= ( s, e ) => ShowLibMySQLInfoMsg();
			cmbConfig.SelectedIndexChanged	+= ( s, e ) => OnConfigSelected();
			btnSaveConfig.Click		+= ( s, e ) => SaveConfig();
			btnDelConfig.Click		+= ( s, e ) => DelConfig();
			btnOK.Click				+= ( s, e ) => { ControlsToData(); DialogResult = DialogResult.OK; };

			pnlSql				= new Panel() { Location = new Point( 0, 40 ), Size = new Size( 474, 180 ) };
			pnlSql.Controls.AddRange( new Control[] { lblConfig, cmbConfig, btnSaveConfig, btnDelConfig, line1,
				lblHost, txtHost, lblPort, numPort, lblODBC, txtODBC, lblUser, txtUser, lblPasswort, txtPasswort, lblDB, txtDB } );
			Controls.AddRange( new Control[] { lblEngine, rbBtr, rbMySQL, pbMySQLInfo, rbMSSQL, pnlSql, cbAuto, line2, btnOK, btnCancel } );
			AcceptButton		= btnOK;
			CancelButton		= btnCancel;
			Text				= "Datenbankkonfiguration";
			ClientSize			= new Size( 474, 299 );
			FormBorderStyle		= FormBorderStyle.FixedDialog;
			MaximizeBox			= false;
			MinimizeBox			= false;
			ShowInTaskbar		= false;
			StartPosition		= FormStartPosition.CenterParent;
		}

		/// <summary>
		/// Fills data (and may restrict controls) before the dialog shows.
		/// </summary>
		public virtual void OnInit()
		{
		}

		public static void ShowLibMySQLInfoMsg()
		{
			Msg.Info( "Die MySQL-Client-Bibliothek (libmysql.dll) wurde nicht gefunden, daher kann keine MySQL-Datenbank verwendet werden.\n\n"
				+ "Installieren Sie den MySQL Connector/C und kopieren Sie libmysql.dll in das Programmverzeichnis." );
		}

		/// <summary>
		/// Without the MySQL client library a MySQL engine handed in opens as Btrieve.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			OnInit();
			// The profiles file lies below the user's application data.
			string dir		= Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "pelsaria" );
			Directory.CreateDirectory( dir );
			configs			= new MySQLConfigXml( Path.Combine( dir, "DBConfig.xml" ) );
			zuletzt			= data.GetCopy();
			if ( data.engine == DBConfig.Engine.MySQL && !data.bMySQLPresent )
				data.engine	= DBConfig.Engine.Btrieve;

			engine			= data.engine;
			cbAuto.Checked	= data.bAutostart;
			bFill			= true;
			rbBtr.Checked	= engine != DBConfig.Engine.MySQL && engine != DBConfig.Engine.MSSQL;
			rbMySQL.Checked	= engine == DBConfig.Engine.MySQL;
			rbMSSQL.Checked	= engine == DBConfig.Engine.MSSQL;
			bFill			= false;
			ShowEngine();
		}

		private DBConfig.Engine CheckedEngine
		{
			get { return rbMySQL.Checked ? DBConfig.Engine.MySQL : rbMSSQL.Checked ? DBConfig.Engine.MSSQL : DBConfig.Engine.Btrieve; }
		}

		private void OnEngineChanged( object sender, EventArgs e )
		{
			if ( bFill || !((RadioButton) sender).Checked )
				return;

			FieldsToConfig( engine, data );
			engine		= CheckedEngine;
			ShowEngine();
		}

		/// <summary>
		/// Shows the fields and the profile names of the current engine; for Btrieve they are
		/// greyed out.
		/// </summary>
		private void ShowEngine()
		{
			bool bMySQL		= engine == DBConfig.Engine.MySQL;
			pnlSql.Enabled	= engine != DBConfig.Engine.Btrieve;
			lblPort.Visible	= numPort.Visible	= bMySQL;
			lblODBC.Visible	= txtODBC.Visible	= engine == DBConfig.Engine.MSSQL;
			FillNames( bMySQL ? data.mysql_name : pnlSql.Enabled ? data.mssql_name : DBConfig.sZuletztVerwendet );
			ConfigToFields( data );
		}

		private void ConfigToFields( DBConfig config )
		{
			bool bMySQL			= engine == DBConfig.Engine.MySQL;
			txtHost.Text		= (bMySQL ? config.mysql_host : config.mssql_host) ?? string.Empty;
			txtUser.Text		= (bMySQL ? config.mysql_user : config.mssql_user) ?? string.Empty;
			txtPasswort.Text	= (bMySQL ? config.mysql_password : config.mssql_password) ?? string.Empty;
			txtDB.Text			= (bMySQL ? config.mysql_db : config.mssql_db) ?? string.Empty;
			txtODBC.Text		= config.mssql_odbc ?? string.Empty;
			numPort.Value		= config.mysql_port;
		}

		private void FieldsToConfig( DBConfig.Engine engine, DBConfig config )
		{
			string name		= cmbConfig.Text;
			switch ( engine )
			{
				case DBConfig.Engine.MySQL:
					config.mysql_name		= name;
					config.mysql_host		= txtHost.Text;
					config.mysql_user		= txtUser.Text;
					config.mysql_password	= txtPasswort.Text;
					config.mysql_port		= (ushort) numPort.Value;
					config.mysql_db			= txtDB.Text;
					break;

				case DBConfig.Engine.MSSQL:
					config.mssql_name		= name;
					config.mssql_host		= txtHost.Text;
					config.mssql_user		= txtUser.Text;
					config.mssql_password	= txtPasswort.Text;
					config.mssql_odbc		= txtODBC.Text;
					config.mssql_db			= txtDB.Text;
					break;
			}
		}

		private void ControlsToData()
		{
			FieldsToConfig( engine, data );
			data.engine		= engine;
			data.bAutostart	= cbAuto.Checked;
		}

		/// <summary>
		/// A saved profile fills the fields; "&lt;zuletzt verwendet&gt;" brings back the values
		/// handed in.
		/// </summary>
		private void OnConfigSelected()
		{
			if ( bFill || cmbConfig.SelectedItem == null )
				return;

			string name		= (string) cmbConfig.SelectedItem;
			DBConfig config	= new DBConfig();
			if ( name == DBConfig.sZuletztVerwendet )
				config		= zuletzt;
			else
				configs.Get( engine, name, config );
			ConfigToFields( config );
		}

		/// <summary>
		/// Stores the fields as the profile named in the list; without a name (or under
		/// "&lt;zuletzt verwendet&gt;") a free name is chosen.
		/// </summary>
		private void SaveConfig()
		{
			if ( engine == DBConfig.Engine.Btrieve )
				return;

			string name		= cmbConfig.Text.Trim();
			if ( name.Length == 0 || name == DBConfig.sZuletztVerwendet )
				name		= configs.GetFreeConfigNameRec( engine, 0 );

			DBConfig config	= new DBConfig() { engine = engine };
			FieldsToConfig( engine, config );
			if ( !configs.Add( engine, name, config ) )
			{
				Msg.Fehler( this, "Die Konfiguration konnte nicht gespeichert werden." );
				return;
			}
			FillNames( name );
		}

		private void DelConfig()
		{
			string name		= cmbConfig.Text;
			if ( engine == DBConfig.Engine.Btrieve || name == DBConfig.sZuletztVerwendet )
				return;

			configs.Remove( engine, name );
			FillNames( DBConfig.sZuletztVerwendet );
			OnConfigSelected();
		}

		private void FillNames( string name )
		{
			bFill			= true;
			cmbConfig.Items.Clear();
			cmbConfig.Items.Add( DBConfig.sZuletztVerwendet );
			cmbConfig.Items.AddRange( configs.GetNames( engine ) );
			cmbConfig.Text	= name;
			bFill			= false;
		}
	}
}
