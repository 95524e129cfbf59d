/*
 * Stores and reads the program's connections, folders, credentials, settings, icons, external
 * apps, plugins, log entries, key sequences and configurations in one SQLite file named
 * SqLiteDatabase.db3, and validates, repairs and compacts that file. Each data method gets a fresh
 * connection from GetConnection, opens it inside a using block, binds values through an AddParams
 * helper, and turns reader rows into objects through a DbToObj helper. Errors are logged and
 * become null, an empty list, false or -1 instead of being thrown. Most SaveOrUpdate methods first
 * probe with the matching Get...ById to choose UPDATE (result 2) or INSERT (result 1). The
 * builder, config path, validation action and cancel flag are static and shared by every instance,
 * so Initialize or UpdateSchema must run before the first data call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ixvivel.Common.FormsEx;
using Ixvivel.Common.SystemEx;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;
using Ixvivel.RdpManager.Resources.Mui;

namespace Ixvivel.RdpManager.Db.SqLite
{
    /// <summary>
    /// Every public override opens and disposes its own connection, so no connection outlives a
    /// call; apart from the static fields below, the class keeps no state of its own between calls.
    /// </summary>
    public class SqLiteDb : BaseDb
    {
        /// <summary>
        /// Set by Initialize and read only when GetConnection first builds the builder.
        /// UpdateSchema builds its builder from its own configPath argument and leaves this field
        /// unchanged.
        /// </summary>
        private static string _configPath;
        /// <summary>
        /// Starts as CreateNew and is overwritten by each UpdateSchema call. CheckTable reads it to
        /// decide whether to prompt; only Validate prompts.
        /// </summary>
        private static ValidationActions _validationAction = ValidationActions.CreateNew;
        /// <summary>
        /// Set to true when the user cancels a table prompt or when RestoreTable fails. Nothing in
        /// this class sets it back to false, so after a cancel every later CheckTable call in the
        /// process returns at its first field.
        /// </summary>
        private static bool _cancelCheck = false;
        /// <summary>
        /// Null until the first GetConnection or UpdateSchema call. Being static, it is shared by
        /// all instances, and whichever of those two methods sets it first decides the data source
        /// for later connections.
        /// </summary>
        private static SQLiteConnectionStringBuilder _csb;

        /// <summary>
        /// Returns a new, unopened connection on each call; callers open it and dispose it through
        /// using. Without a prior Initialize or UpdateSchema, _configPath is null and Path.Combine
        /// throws ArgumentNullException.
        /// </summary>
        private static SQLiteConnection GetConnection()
        {
            // The builder is built only once. A later Initialize with a different configPath
            // therefore does not move connections to a new folder unless UpdateSchema replaces the
            // builder.
            if (_csb == null)
            {
                _csb = new SQLiteConnectionStringBuilder();
                _csb.DataSource = Path.Combine(_configPath, "SqLiteDatabase.db3");
                // With FailIfMissing true, Open throws when the file is absent instead of silently
                // creating an empty database. UpdateSchema turns this off when it needs a new file
                // created.
                _csb.FailIfMissing = true;
                // Write-ahead logging keeps changes in a separate log file next to the database
                // until they are checkpointed, so readers and a writer can use the file at the
                // same time.
                _csb.JournalMode = SQLiteJournalModeEnum.Wal;
            }

            // Only the connection string is shared. Each caller gets its own connection object, so
            // nested calls (for example a SaveOrUpdate that calls a Get...ById) use separate
            // connections.
            return new SQLiteConnection(_csb.ConnectionString);
        }

        /// <summary>
        /// Reports false, so this provider is described as single-user to the rest of the program.
        /// </summary>
        public override bool MultiUser
        {
            get { return false; }
        }

        /// <summary>
        /// A new list is built on each read, so a caller that changes the returned list does not
        /// change what later callers see. It holds two entries: no encryption and AES.
        /// </summary>
        public override List<EncryptionTypes> SupportetEncryptions
        {
            get
            {
                return new List<EncryptionTypes>
                {
                    EncryptionTypes.NoEncryption,
                    EncryptionTypes.Aes
                };
            }
        }
            

        public override string ProviderName
        {
            get { return "SQLite"; }
        }

        /// <summary>
        /// Stores the encryption choice and path, then, unless a schema update is pending, proves
        /// the file can be opened. Returns false only when that test open fails.
        /// </summary>
        public override bool Initialize(string configPath, EncryptionTypes encryptionType, string encryptionPassword, bool updateSchema)
        {
            // The encryption fields are set before the updateSchema shortcut, so they are in place
            // whichever branch returns.
            base.EncryptionPassword = encryptionPassword;
            base.EncryptionType = encryptionType;
            _configPath = configPath;

            // With updateSchema set, no test open is made, so a missing file does not fail here;
            // UpdateSchema can create it later. Without it, FailIfMissing makes a missing file
            // fail the open below.
            if (updateSchema)
            {
                return true;
            }

            try
			{
                // The connection is opened and closed at once; it only checks that the file exists
                // and can be opened with the cached builder's settings.
                using (SQLiteConnection conn = GetConnection())
				{
                    conn.Open();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged as fatal and not rethrown; the false return is the
                // caller's only signal that the database is unusable.
                LogDbError(DbMessageType.Fatal, "Datenbankverbindung fehlgeschlagen!", ex, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Nothing to release here, since no connection is kept between calls.
        /// </summary>
        public override void Shutdown()
        {
        }

		/// <summary>
		/// Either runs a whole-file action (Repair or Shrink) and returns, or validates every table
		/// in validationObj and then writes its DbVersion. It returns nothing; every outcome is
		/// reported through validation messages or dialogs.
		/// </summary>
		public override void UpdateSchema(ValidationObject validationObj, ValidationActions action, string configPath)
		{
			// This replaces the cached builder from GetConnection, so every later connection in
			// this process uses these options. With CreateNew, FailIfMissing is false so the
			// first Open creates a missing file; other actions require the file to exist, except
			// that a schema update that finds no file turns FailIfMissing off below.
			_csb = new SQLiteConnectionStringBuilder();
			_csb.DataSource = Path.Combine(configPath, "SqLiteDatabase.db3");
			_csb.FailIfMissing = action.Equals(ValidationActions.CreateNew) ? false : true;
			_csb.JournalMode = SQLiteJournalModeEnum.Wal;

			// CheckTable reads this static to decide whether to ask the user before dropping or
			// filling tables. Only Validate shows dialogs; any other action proceeds as if Yes
			// was chosen.
			_validationAction = action;

			// Repair and Shrink work on the file as a whole and skip table validation and the
			// version update.
			if (action == ValidationActions.Repair)
			{
				RepairDatabase();
				return;
			}

            if (action == ValidationActions.Shrink)
            {
                ShrinkDatabase();
                return;
            }

			//Create a new database file if one doesn't exist
			if (!File.Exists(Path.Combine(configPath, "SqLiteDatabase.db3")))
			{
				// SQLite can create the database file on the first open, but not folders that are
				// missing on the path, so the folder is created first.
				if (!Directory.Exists(configPath))
				{
					Directory.CreateDirectory(configPath);
				}
				_csb.FailIfMissing = false;
				// This only reports the missing file. The file itself comes into being at the
				// first Open that CheckTable makes through CheckField, now that FailIfMissing is
				// false.
				WriteDbValidationMessage(DbMessageType.Warn, "Keine Datenbank gefunden! Neue Datei wird angelegt...");
			}

			//Validate and repair all tables
			foreach (TableValidation tbl in validationObj.Tables)
			{
				// Tables are checked in the order they appear in validationObj.Tables. Once
				// _cancelCheck is set, each remaining table returns at its first field, but
				// UpdateDatabaseVersion still runs after the loop.
				CheckTable(tbl);
			}

			//update the database version
			UpdateDatabaseVersion(validationObj);
		}

        /// <summary>
        /// Rebuilds the database by piping a text dump of the current file into a new file with the
        /// sqlite3 command-line tool. If that works, it swaps the new file in and keeps the old one
        /// as a backup. It then reports the result in a dialog and, on failure, offers a help link.
        /// </summary>
        private void RepairDatabase()
		{
            // Assigned on both failure paths and read after the try block. The success path
            // returns before reaching that read, so the help link is offered only after a failure.
            DialogResult result;
            try
			{
                // Repair rewrites the database file on disk, so it refuses to start while any
                // process of the program (Consts.RdpManagerExeName) is running; Retry checks again
                // and Cancel leaves the file untouched.
                while (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Consts.RdpManagerExeName)).Length != 0)
                {
                    // Retry goes around the loop and checks the process list again; Cancel returns
                    // before the file is touched. The process name is matched without its
                    // extension, which is how GetProcessesByName expects it.
                    if (MessageBoxEx.Show(MainLng.msgBoxDbRepairExitAppInstruction, MainLng.msgBoxDbRepairExitAppTitle, MainLng.msgBoxDbRepairExitAppContent, MessageBoxButtons.RetryCancel, MessageBoxExIcon.UacWindow) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // Uses _csb.DataSource, which UpdateSchema rebuilt from its configPath just before
                // calling this method.
                FileInfo CurrentDb = new FileInfo(_csb.DataSource);
                // The tool is looked up in the process's current working directory, which is not
                // necessarily the folder the program was started from.
                string sqliteExePath = Path.Combine(Environment.CurrentDirectory, "sqlite3.exe");

                LogDbError(DbMessageType.Info, "Datenbankreparatur gestartet -> " + _csb.DataSource);

                ProcessStartInfo MyProcessStartInfo = new ProcessStartInfo();
                MyProcessStartInfo.FileName = "cmd.exe";
                MyProcessStartInfo.WorkingDirectory = CurrentDb.DirectoryName;
                // With the tool at <dir>\sqlite3.exe this yields: /C ""<dir>\sqlite3.exe"
                // SqLiteDatabase.db3 ".dump" | "<dir>\sqlite3.exe" tempDB.db3". The doubled outer
                // quote lets cmd strip one pair and keep the quoted tool paths. The file name
                // needs no quotes because it is always SqLiteDatabase.db3.
                MyProcessStartInfo.Arguments = "/C \"\"" + sqliteExePath + "\" " + CurrentDb.Name + " \".dump\" | \"" + sqliteExePath + "\" tempDB.db3\"";

                Process MyProcess = new Process();
                MyProcess.StartInfo = MyProcessStartInfo;
                MyProcess.Start();

                // WaitForExit blocks the calling thread until cmd and both sides of the pipe have
                // ended; the 5000 ms sleep below adds a further five seconds before the result
                // file is checked.
                MyProcess.WaitForExit();

                Thread.Sleep(5000);

                // Only the presence of tempDB.db3 is checked, not its content or size.
                if(File.Exists(Path.Combine(CurrentDb.DirectoryName, "tempDB.db3")))
                {
                    // The backup keeps the full old file name and adds a timestamp, giving a name
                    // such as SqLiteDatabase.db3_<timestamp>_.bak in the same folder.
                    String NewDbName = CurrentDb.FullName + "_" + ConvertEx.Date2TimeStamp().ToString() + "_.bak";

                    // The old file is moved aside first because FileInfo.MoveTo throws when the
                    // destination already exists; the rebuilt file can only take the original name
                    // once that name is free.
                    File.Move(CurrentDb.FullName, NewDbName);

                    FileInfo TempDb = new FileInfo(Path.Combine(CurrentDb.DirectoryName, "tempDB.db3"));
                    TempDb.MoveTo(CurrentDb.FullName);

                    MessageBoxEx.Show(MainLng.msgBoxRepairDbOkInstruction, Consts.strRdpManagerTitle, MainLng.msgBoxRepairDbOkContent, MessageBoxButtons.OK, MessageBoxExIcon.Security);

                    return;
                }
                else
                {
                    // Yes on this dialog opens the repair help link after the try block; No simply
                    // ends the method.
                    result = MessageBoxEx.Show(MainLng.msgBoxRepairDbCreateFailed_Instruction, Consts.strRdpManagerTitle, MainLng.msgBoxRepairDbCreateFailed_Content, MessageBoxButtons.YesNo, MessageBoxExIcon.Warning);
                    LogDbError(DbMessageType.Info, "Die neue Datenbank konnte nicht angelegt werden! -> " + _csb.DataSource);
                }
            }
            catch(Exception ex)
            {
				// Any exception from the process start or the file moves lands here. The user is
				// asked whether to open the help link, and the exception is logged as Info
				// together with the data source.
				result = MessageBoxEx.Show(MainLng.msgBoxRepairDbFailed_Instruction, Consts.strRdpManagerTitle, string.Format(MainLng.msgBoxRepairDbFailed_Content, ex.Message), MessageBoxButtons.YesNo, MessageBoxExIcon.Warning);
                LogDbError(DbMessageType.Info, "Die Reparatur ist fehlgeschlagen! -> " + _csb.DataSource, ex);
            }

            // Process.Start with a link hands it to the shell, which opens it in the default
            // handler.
            if (result == DialogResult.Yes)
            {
                Process.Start(Consts.linkSqliteRepairHelp);
            }
        }

        /// <summary>
        /// Compacts the database with VACUUM on a fresh connection and reports the result in a
        /// dialog. Failures are shown and logged as validation messages, not rethrown.
        /// </summary>
        private void ShrinkDatabase()
        {
            try
            {
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    // VACUUM rebuilds the whole file and drops unused pages, so the file can
                    // shrink. It needs exclusive use of the database for the duration and cannot
                    // run inside a transaction.
                    new SQLiteCommand("VACUUM", conn).ExecuteNonQuery();

                    WriteDbValidationMessage(DbMessageType.Info, "Datenbank erfolgreich komprimiert");
                    MessageBoxEx.Show(MainLng.msgBoxDbCompressOk_Instruction, Consts.strRdpManagerTitle, MainLng.msgBoxDbCompressOk_Content, MessageBoxButtons.OK, MessageBoxExIcon.Security);
                }
            }
            catch(Exception ex)
            {
                WriteDbValidationMessage(DbMessageType.Error, "Fehler beim komprimieren der Datenbank: " + ex.Message);
				MessageBoxEx.Show(MainLng.msgBoxDbCompressFailed_Instruction, Consts.strRdpManagerTitle, ex.Message, MessageBoxButtons.OK, MessageBoxExIcon.Security);
            }
        }

		/// <summary>
		/// Reads the stored DatabaseVersion from AppSettings and writes validation.DbVersion when
		/// no version is stored or the stored one is not newer. Example: stored 3, target 5 gives
		/// an UPDATE to 5; stored 7, target 5 leaves the row untouched.
		/// </summary>
		private void UpdateDatabaseVersion(ValidationObject validation)
		{
			try
			{
                int currentVer = 0;
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    // Looks for the single row keyed DatabaseVersion; the value is read as text
                    // and parsed below.
                    SQLiteDataReader dr = new SQLiteCommand("SELECT Value FROM AppSettings WHERE Key = 'DatabaseVersion'", conn).ExecuteReader();

                    if (dr.HasRows)
                    {
                        dr.Read();
                        // A value that is not a whole number leaves currentVer at 0, so it is
                        // handled like a missing version and takes the INSERT path.
                        int.TryParse(dr.GetString(0), out currentVer);
                    }

                    // Zero means no version is known, so a new AppSettings row is inserted; the
                    // message is written only when a row was actually added.
                    if (currentVer == 0)
                    {
                        if (new SQLiteCommand("INSERT INTO AppSettings (Key, Value) VALUES ('DatabaseVersion', '" + validation.DbVersion.ToString() + "')", conn).ExecuteNonQuery() > 0)
                        {
                            WriteDbValidationMessage(DbMessageType.Info, "Datenbankversion angelegt: " + validation.DbVersion.ToString());
                        }
                    }
                    else if (currentVer <= validation.DbVersion)
                    {
                        // Runs for equal versions too, so a file that is already current still
                        // gets an UPDATE and a message.
                        if (new SQLiteCommand("UPDATE AppSettings SET Value =  " + validation.DbVersion.ToString() + " WHERE Key = 'DatabaseVersion'", conn).ExecuteNonQuery() > 0)
                        {
                            WriteDbValidationMessage(DbMessageType.Info, "Datenbankversion angepasst: " + validation.DbVersion.ToString());
                        }
                    }
                }
            }
			catch (Exception ex)
			{
				// Any failure, such as a missing AppSettings table, ends up only as an error
				// validation message.
				WriteDbValidationMessage(DbMessageType.Error, "Datenbankversion konnte nicht angepasst werden: " + ex.Message);
			}
		}

		/// <summary>
		/// Validates a table one field at a time. A missing optional column is added and rechecked.
		/// A failing mandatory column leads, after an optional prompt, to a rebuild through
		/// RestoreTable. An empty table that should have rows can be filled with its required data.
		/// At the end, counts of found and fixed optional-column errors are reported.
		/// </summary>
		private void CheckTable(TableValidation table)
		{
			// errorsFound counts only optional fields that failed their first check, and
			// errorsFixed those that passed the recheck. Mandatory-field failures and table
			// rebuilds are not counted.
			int errorsFound = 0;
			int errorsFixed = 0;
			// Set when the user answers No to the empty-table prompt, so that prompt is not shown
			// again for the remaining fields of this table.
			bool blockTableContent = false;

			WriteDbValidationMessage(DbMessageType.Info, string.Format("{0}: '{1}'", "Prüfe Tabelle", table.Name));

			foreach (FieldValidation fld in table.Fields)
			{
				// Returning here also skips the summary messages at the end, so a cancelled table
				// produces no summary line.
				if (_cancelCheck) return;

				//check each field, if the result is 2(Error) and the field is not mandatory, try to repair
				ValidationReturnCode result = CheckField(fld, table.Name);

				// A SqlError on an optional field usually means the column is missing, so it is
				// added with ALTER TABLE instead of rebuilding the table.
				if (result.Equals(ValidationReturnCode.SqlError) && !fld.Mandatory)
				{
					errorsFound++;
					// RepairField logs its own failures and returns nothing; the recheck below is
					// what decides whether the fix counts.
					RepairField(fld, table.Name);
					//repair was done, test the field again
					result = CheckField(fld, table.Name);
					//if returncode is still one of the OK result codes, repair was successful
					if (result.Equals(ValidationReturnCode.NoError) || result.Equals(ValidationReturnCode.NoErrorHasRows))
					{
                        WriteDbValidationMessage(DbMessageType.Info, string.Format("{0}: '{1}'", "Spalte angelegt", fld.Name));
						errorsFixed++;
					}
				}
				else if (result.Equals(ValidationReturnCode.SqlError))
				{
					// Defaults to Yes, so in any action other than Validate a broken mandatory
					// field rebuilds the table without asking.
					DialogResult msgRes = DialogResult.Yes;
					if(_validationAction.Equals(ValidationActions.Validate))
					{
						msgRes = MessageBoxEx.Show(MainLng.msgBoxTableDefect_Instruction, MainLng.msgBoxTableDefect_Title, MainLng.msgBoxTableDefect_Content, MessageBoxButtons.YesNoCancel, MessageBoxExIcon.Warning);
					}

					// No leaves the table as it is and goes on to the next field; only Cancel
					// stops the whole check.
					if (!msgRes.Equals(DialogResult.Cancel))
					{
						if (msgRes.Equals(DialogResult.Yes))
						{
							//test restore table
							_cancelCheck = !RestoreTable(table);
						}
					}
					else
					{
						// Cancel stops this table at its next field and, since the flag is static,
						// every table checked after it.
						_cancelCheck = true;
					}
				}
				else if (result.Equals(ValidationReturnCode.NoError) && table.HasRows && !blockTableContent)
				{
					// Reached when the column exists, the table is empty and table.HasRows asks
					// for content. Outside Validate the default Yes inserts the required data
					// without asking.
					DialogResult msgRes = DialogResult.Yes;
					if (_validationAction.Equals(ValidationActions.Validate))
					{
						msgRes = MessageBoxEx.Show(MainLng.msgBoxTableEmpty_Instruction, MainLng.msgBoxTableEmpty_Title, MainLng.msgBoxTableEmpty_Content, MessageBoxButtons.YesNoCancel, MessageBoxExIcon.Warning);
					}
					switch (msgRes)
					{
						case DialogResult.Cancel:
							_cancelCheck = true;
							break;

						case DialogResult.No:
							//tell the field check to not show the messagebox again
							blockTableContent = true;
							break;

						case DialogResult.Yes:
							// After a successful insert, the next field's CheckField sees rows and
							// returns NoErrorHasRows, so this branch does not insert the data a
							// second time.
							InsertData(table);
							break;
					}
				}
			}

			//write repaired field/table count to messages
			WriteDbValidationMessage(DbMessageType.Info, string.Format("{0}: '{1}'. {2} {3}. {4} {5}", "Überprüfung der Tabelle abgeschlossen", table.Name, errorsFound, "Fehler gefunden", errorsFixed, "Fehler behoben"));
			// A separator line that closes this table's block of validation messages.
			WriteDbValidationMessage(DbMessageType.Info, "--------------------------------------------------");

		}

		/// <summary>
		/// Drops the table, recreates it from table.Fields and refills it from table.DataContainer.
		/// Existing rows are lost and replaced only by the container data. Returns false when
		/// CREATE or the data insert fails; a failed DROP is tolerated.
		/// </summary>
		private bool RestoreTable(TableValidation table)
		{
            using (SQLiteConnection conn = GetConnection()){
                conn.Open();

                StringBuilder sb = new StringBuilder();

                //first drop the existing table
                sb.Append("DROP TABLE ");
                // The table name is placed into the SQL text directly, so it must be a valid
                // SQLite identifier.
                sb.Append(table.Name);
                try
                {
                    WriteDbValidationMessage(DbMessageType.Warn, string.Format("{0}: '{1}'", "Entferne Tabelle", table.Name));
                    new SQLiteCommand(sb.ToString(), conn).ExecuteNonQuery();
                    WriteDbValidationMessage(DbMessageType.Info, "Tabelle entfernt!");
                }
                catch (Exception ex)
                {
                    // A failed DROP, such as for a table that does not exist, is logged as a
                    // warning and the rebuild goes on.
                    WriteDbValidationMessage(DbMessageType.Warn, string.Format("Tabelle konnte nicht entfernt werden! Eventuell nicht vorhanden: {0}", ex.Message));
                }

                // Counts fields from 1 so the last field can be recognised by comparing with
                // table.Fields.Count.
                int count = 0;
                //regenerate the table
                sb = new StringBuilder();
                sb.Append("CREATE TABLE ");
                sb.Append(table.Name);
                sb.Append("(");
                foreach (FieldValidation fld in table.Fields)
                {
                    count++;
                    sb.Append(fld.Name);
                    sb.Append(" ");
                    // For an Int32 autoincrement field the type is INTEGER, because SQLite accepts
                    // AUTOINCREMENT only on a column declared INTEGER PRIMARY KEY.
                    sb.Append(DbTypeToString(fld.Type, fld.Length, fld.Autoincrement));
                    sb.Append(" ");

                    //Primary and autoincrement fields
                    if (fld.Primary)
                    {
                        sb.Append("PRIMARY KEY");
                        sb.Append(" ");
                    }

                    if (fld.Autoincrement)
                    {
                        sb.Append("AUTOINCREMENT");
                        sb.Append(" ");
                    }

                    if (fld.Unique)
                    {
                        sb.Append("UNIQUE");
                        sb.Append(" ");
                    }

                    // The default is copied into the SQL text as is, so a text default must carry
                    // its own quotes; a Default of 0 becomes DEFAULT 0.
                    if (!string.IsNullOrEmpty(fld.Default))
                    {
                        sb.Append("DEFAULT ");
                        sb.Append(fld.Default);
                        sb.Append(" ");
                    }

                    //Nullable fields
                    sb.Append(Nullable(fld.NotNull));
                    sb.Append(" ");

                    // Every column, numeric ones included, gets case-insensitive text comparison;
                    // this is what lets lookups match uppercase and lowercase Guid strings.
                    sb.Append("COLLATE NOCASE");

                    // The comma goes after each field but the last, so the list has no trailing
                    // separator.
                    if (count != table.Fields.Count)
                    {
                        //not the last field, add a separator
                        sb.Append(",");
                    }
                }
                // For fields Id (Int32, primary, autoincrement, not null) and Name (String) this
                // yields: CREATE TABLE T(Id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL COLLATE
                // NOCASE,Name TEXT NULL COLLATE NOCASE);
                sb.Append(");");

                try
                {
                    new SQLiteCommand(sb.ToString(), conn).ExecuteNonQuery();
                    WriteDbValidationMessage(DbMessageType.Info, "Tabelle erzeugt");

                    // The table's success then depends on InsertData, so a failed insert makes
                    // RestoreTable return false and sets _cancelCheck in CheckTable.
                    if (table.DataContainer.Count > 0)
                    {
                        return InsertData(table);
                    }
                    else
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    WriteDbValidationMessage(DbMessageType.Fatal, string.Format("Die Tabelle konnte nicht angelegt werden: {0}", ex.Message));
                    return false;
                }
            }
        }

		/// <summary>
		/// Inserts one row per TableDataContainer, each with its own command and its own connection
		/// and no enclosing transaction. Returns false at the first failing row; rows inserted
		/// before it stay in the table.
		/// </summary>
		private bool InsertData(TableValidation table)
		{
			foreach (TableDataContainer cont in table.DataContainer)
			{
				StringBuilder sb = new StringBuilder();
				SQLiteCommand insertCmd = new SQLiteCommand();
				sb.Append("INSERT INTO ");
				sb.Append(table.Name);
				sb.Append(" ( ");
				int indexer = 0;

				foreach (TableData data in cont.Data)
				{
					indexer++;

					// Each field name is wrapped in single quotes; SQLite accepts a quoted name in
					// the column list of an INSERT.
					sb.Append("'");
					sb.Append(data.FieldName);
					sb.Append("'");
					if (indexer != cont.Data.Count)
					{
						sb.Append(",");
					}
				}
				sb.Append(" ) VALUES ( ");

				indexer = 0;
				foreach (TableData data in cont.Data)
				{
					indexer++;
					sb.Append("@Value" + indexer);
					// Values are bound by parameter, not placed in the SQL text, and string.Concat
					// turns null into an empty string and other objects into their ToString text.
					// For two fields the statement reads INSERT INTO T ( 'A','B' ) VALUES (
					// @Value1,@Value2);
					insertCmd.Parameters.Add("@Value" + indexer, DbType.String).Value = string.Concat(data.FieldValue, string.Empty);
					if (indexer != cont.Data.Count)
					{
						sb.Append(",");
					}
				}
				sb.Append(");");
				try
				{
                    // The command was built before the connection exists, so the connection is
                    // attached to it only after Open.
                    using (SQLiteConnection conn = GetConnection()){
					    conn.Open();
					    insertCmd.CommandText = sb.ToString();
					    insertCmd.Connection = conn;
					    insertCmd.ExecuteNonQuery();
					    WriteDbValidationMessage(DbMessageType.Info, "Erforderliche Daten eingefügt");
                    }
                }
                catch (Exception ex)
				{
					WriteDbValidationMessage(DbMessageType.Error, string.Format("Erforderliche Daten konnten nicht angelegt werden: {0}", ex.Message));
					// Later containers are not tried after a failure.
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Adds one column with the ALTER TABLE text from QueryBuilder. Errors are logged and
		/// swallowed; CheckTable finds out whether it worked by checking the field again.
		/// </summary>
		private void RepairField(FieldValidation field, string table)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    WriteDbValidationMessage(DbMessageType.Warn, string.Format("{0}: '{1}'", "Spalte wird neu angelegt", field.Name));
                    new SQLiteCommand(QueryBuilder(field, table), conn).ExecuteNonQuery();
                }
            }
            catch (Exception ex)
			{
				WriteDbValidationMessage(DbMessageType.Error, string.Format("Spalte konnte nicht angelegt werden: {0}", ex.Message));
			}
		}

		/// <summary>
		/// Selecting one row of a single column tells three cases apart: SqlError when SQLite rejects
		/// the query (missing table or column), NoError when the table is empty, and NoErrorHasRows when it
		/// has at least one row.
		/// </summary>
		private ValidationReturnCode CheckField(FieldValidation field, string table)
		{
			WriteDbValidationMessage(DbMessageType.Info, string.Format("{0}: '{1}'", "Prüfe Spalte", field.Name));
			// Field and table names are placed into the SQL text directly. LIMIT 1 keeps the probe
			// to at most one row however large the table is.
			SQLiteCommand cmd = new SQLiteCommand("Select " + field.Name + " from " + table + " LIMIT 1");
			try
			{
                SQLiteDataReader dr;
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    cmd.Connection = conn;
                    // HasRows tells an empty table from a filled one without reading any row.
                    dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        return ValidationReturnCode.NoErrorHasRows;
                    }
                    else
                    {
                        return ValidationReturnCode.NoError;
                    }
				}
			}
			catch (SQLiteException ex)
			{
				// Any SQLite failure, such as a missing table, missing column or unreadable file,
				// is reported as SqlError and leads CheckTable into its repair paths.
				WriteDbValidationMessage(DbMessageType.Error, string.Format("Fehler beim überpüfen der Spalte: {0}", ex.Message));
				return ValidationReturnCode.SqlError;
			}
			catch (Exception ex)
			{
				// Other exceptions become CommonError, which none of CheckTable's branches acts
				// on, so the field is skipped.
				WriteDbValidationMessage(DbMessageType.Error, string.Format("Allgemeiner Fehler: {0}", ex.Message));
				return ValidationReturnCode.CommonError;
			}
		}

		/// <summary>
		/// Builds ALTER TABLE ... ADD COLUMN for one field. Example: table T, field Flag (Boolean,
		/// not null, default 0) gives ALTER TABLE T ADD COLUMN Flag BOOLEAN NOT NULL COLLATE NOCASE
		/// DEFAULT 0; PRIMARY KEY, UNIQUE and AUTOINCREMENT are left out, and SQLite does not allow
		/// PRIMARY KEY or UNIQUE on an added column anyway.
		/// </summary>
		private static string QueryBuilder(FieldValidation field, string table)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("ALTER TABLE ");
			sb.Append(table);
			sb.Append(" ADD COLUMN ");
			sb.Append(field.Name);
			sb.Append(" ");
			sb.Append(DbTypeToString(field.Type, field.Length, field.Autoincrement));
			sb.Append(" ");
			sb.Append(Nullable(field.NotNull));
			sb.Append(" ");

			sb.Append("COLLATE NOCASE");
			// SQLite refuses to add a NOT NULL column without a non-null default, so a
			// mandatory-looking optional field needs a Default to be added here.
			if (!string.IsNullOrEmpty(field.Default))
			{
				sb.Append(" DEFAULT ");
				sb.Append(field.Default);
			}

			sb.Append(";");

			return sb.ToString();
		}

		/// <summary>
		/// Maps the NotNull flag to the column constraint text used by both statement builders.
		/// </summary>
		private static string Nullable(bool notnull)
		{
			return notnull ? "NOT NULL" : "NULL";
		}

		/// <summary>
		/// Maps a DbType to the SQLite column type text. length matters only for StringFixedLength,
		/// and autoincrement only for Int32.
		/// </summary>
		private static string DbTypeToString(DbType type, int length, bool autoincrement)
		{
			switch (type)
			{
				case DbType.String:
					return "TEXT";
				case DbType.Boolean:
					return "BOOLEAN";
				case DbType.Int32:
					// INTEGER, not INT, is what lets the column become the table's autoincrement
					// primary key.
					if (autoincrement)
					{
						return "INTEGER";
					}

					return "INT";

				case DbType.DateTime:
					return "DATETIME";
				case DbType.StringFixedLength:
					// A length of 50 gives VARCHAR(50); SQLite stores such a column as text and
					// does not enforce the length.
					return "VARCHAR(" + length + ")";
				case DbType.Binary:
					return "BLOB";
				default:
					// Other types fall back to the enum name, so DbType.Double becomes Double,
					// which SQLite accepts as a type name.
					return type.ToString();
			}
		}

		//**************************************************************************************************

		public override bool CloseDatabase()
		{
            // No connection is held between calls, so there is nothing to close. A garbage
            // collection is forced and true is reported.
            GC.Collect();
            return true;
        }

		//**************************************************************************************************

		public override SettingsBase GetSettingsById(Guid settingId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    // COLLATE NOCASE makes the Id match regardless of the letter case the Guid
				    // text was stored in.
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Settings WHERE Id = @Id COLLATE NOCASE");
				    cmd.Connection = conn;
				    // The Guid itself is bound as the parameter value; the provider converts it to
				    // text for the string comparison.
				    cmd.Parameters.Add("@Id", DbType.String).Value = settingId;

				    SQLiteDataReader dr = cmd.ExecuteReader();
				    SettingsList ret = DbToObjSettings(ref dr);

				    if (ret.Count > 0)
				    {
				        return ret[0];
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetSettingsById"), ex);
			}

			return null;
		}

		/// <summary>
		/// Builds one settings object per row through SettingTypes.GetByType for the row's Type.
		/// Rows whose type yields null are skipped without a log entry.
		/// </summary>
		private SettingsList DbToObjSettings(ref SQLiteDataReader dr)
		{
			var settList = new SettingsList();

			while (dr.Read())
			{
				// The stored type text is uppercased before parsing; parsing fails with
				// FormatException on text that is not a Guid, which ends the whole read in the
				// caller's catch.
				Guid type = new Guid(dr["Type"].ToString().ToUpper());
                SettingsBase sett = SettingTypes.GetByType(type, true);

				if (sett != null)
				{
					sett.Id = new Guid(dr["Id"].ToString());
					sett.Name = dr["Name"].ToString();
					// bool.Parse accepts only True or False text, in any letter case; the provider
					// returns a BOOLEAN column as a bool whose ToString gives that form.
					sett.Group = bool.Parse(dr["IsGroup"].ToString());
					if (dr["BinVal"] != DBNull.Value)
					{
						sett.SetBinSettings((byte[])dr["BinVal"]);
					}

					settList.Add(sett);
				}
			}

			return settList;
		}

		/// <summary>
		/// Binds every Settings column, including the serialized settings from GetBinSettings; the
		/// Type is written in uppercase to match GetSettingsByType's uppercased parameter.
		/// </summary>
		private static void AddParamsSettings(SettingsBase settingsInfo, ref SQLiteCommand cmd)
		{
			cmd.Parameters.Add("@Id", DbType.String).Value = settingsInfo.Id;
			cmd.Parameters.Add("@Name", DbType.String).Value = settingsInfo.Name;
			cmd.Parameters.Add("@IsGroup", DbType.Boolean).Value = settingsInfo.Group;
			cmd.Parameters.Add("@BinVal", DbType.Binary).Value = settingsInfo.GetBinSettings();
			cmd.Parameters.Add("@Type", DbType.String).Value = settingsInfo.SettingType.ToString().ToUpper();
		}

		/// <summary>
		/// Returns 2 after an update, 1 after an insert and -1 on any error.
		/// </summary>
		public override int SaveOrUpdateSettings(SettingsBase settInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    int result = -1;
                    const string cmdInsert = "INSERT INTO Settings (Id, Name, IsGroup, BinVal, Type) VALUES (@Id, @Name, @IsGroup, @BinVal, @Type)";
                    const string cmdUpdate = "UPDATE Settings SET Name = @Name, IsGroup = @IsGroup, BinVal = @BinVal, Type = @Type WHERE Id = @Id";
                    SQLiteCommand cmd;

                    // The existence check opens its own second connection while this one is open.
                    // Because GetSettingsById also returns null on an error, a failed lookup leads
                    // to an INSERT.
                    if (GetSettingsById(settInfo.Id) != null)
                    {
                        cmd = new SQLiteCommand(cmdUpdate);
                        result = 2;
                    }
                    else
                    {
                        cmd = new SQLiteCommand(cmdInsert);
                        result = 1;
                    }

                    cmd.Connection = conn;
                    AddParamsSettings(settInfo, ref cmd);
                    cmd.ExecuteNonQuery();
                    return result;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveOrUpdateSettings"), ex);
			}

			return -1;
		}

		/// <summary>
		/// Returns the settings of one type sorted by name, optionally only groups, or an empty
		/// list on error.
		/// </summary>
		public override SettingsList GetSettingsByType(Guid type, bool groupOnly)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Settings WHERE Type = @Type");

				    if (groupOnly)
				        cmd.CommandText += " AND IsGroup = 1";

				    cmd.CommandText += " COLLATE NOCASE";
				    cmd.CommandText += " ORDER BY Name ASC";

				    cmd.Connection = conn;
				    // Uppercased to match the form AddParamsSettings writes into the Type column.
				    cmd.Parameters.Add("@Type", DbType.String).Value = type.ToString().ToUpper();

				    SQLiteDataReader dr = cmd.ExecuteReader();

				    return DbToObjSettings(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetSettingsByType"), ex);
			}

			return new SettingsList();
		}

		/// <summary>
		/// Returns true whenever the DELETE runs, even when no row matched; false only on an
		/// exception.
		/// </summary>
		public override bool RemoveSettingById(Guid settId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    const string cmdStr = "DELETE FROM Settings WHERE ID = @Id";
                    SQLiteCommand cmd = new SQLiteCommand(cmdStr);
                    cmd.Connection = conn;
                    cmd.Parameters.Add("@Id", DbType.String).Value = settId;
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "RemoveSettingById"), ex);
				return false;
			}
		}

		/// <summary>
		/// With groupOnly the groups come sorted by name. Without it no ORDER BY is given, so the
		/// row order is whatever SQLite returns.
		/// </summary>
		public override SettingsList GetAllSettings(bool groupOnly)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd;

				    if (groupOnly)
				    {
				        cmd = new SQLiteCommand("SELECT * FROM Settings WHERE IsGroup = 1 COLLATE NOCASE ORDER BY Name ASC");
				    }
				    else
				    {
				        cmd = new SQLiteCommand("SELECT * FROM Settings");
				    }

				    cmd.Connection = conn;
				    SQLiteDataReader dr = cmd.ExecuteReader();

				    return DbToObjSettings(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetAllSettings"), ex);
			}

			return new SettingsList();
		}

	    /// <summary>
	    /// Same as the two-argument overload with forceUpdate false, so the method checks for an
	    /// existing row first.
	    /// </summary>
	    public override int SaveOrUpdateCredentials(CredentialBase credInfo)
	    {
	        return SaveOrUpdateCredentials(credInfo, false);
	    }

	    /// <summary>
	    /// Returns 2 for the update path, 1 for insert and -1 on error.
	    /// </summary>
	    public override int SaveOrUpdateCredentials(CredentialBase credInfo, bool forceUpdate)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    int result;
                    const string cmdInsert = "INSERT INTO Credentials (Id, Name, IsGroup, Username, Password, Domain, BinVal, Type) VALUES (@Id, @Name, @IsGroup, @Username, @Password, @Domain, @BinVal, @Type)";
                    const string cmdUpdate = "UPDATE Credentials SET Name = @Name, IsGroup = @IsGroup, Username = @Username, Password = @Password, Domain = @Domain, BinVal = @BinVal, Type = @Type WHERE Id = @Id";

                    SQLiteCommand cmd;
                    // Without forceUpdate, GetCredentialsById decides between UPDATE and INSERT,
                    // on a second connection.
                    if (!forceUpdate)
                    {
                        if (GetCredentialsById(credInfo.Id) != null)
                        {
                            cmd = new SQLiteCommand(cmdUpdate);
                            result = 2;
                        }
                        else
                        {
                            cmd = new SQLiteCommand(cmdInsert);
                            result = 1;
                        }
                    }
                    else
                    {
                        // With forceUpdate the lookup is skipped and an UPDATE is run in every
                        // case. If no row has this Id, nothing changes and 2 is still returned.
                        cmd = new SQLiteCommand(cmdUpdate);
                        result = 2;
                    }

                    cmd.Connection = conn;
				    AddParamsCredential(credInfo, ref cmd);
				    cmd.ExecuteNonQuery();
				    return result;
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveOrUpdateCredentials"), ex);
			}

			return -1;
		}

		public override bool RemoveCredentialById(Guid credId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    const string cmdStr = "DELETE FROM Credentials WHERE ID = @Id";
                    SQLiteCommand cmd = new SQLiteCommand(cmdStr);
                    cmd.Connection = conn;
                    // Uppercased to match the Id form that AddParamsCredential stores.
                    cmd.Parameters.Add("@Id", DbType.String).Value = credId.ToString().ToUpper();
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "RemoveCredentialById"), ex);
				return false;
			}
		}

		/// <summary>
		/// Returns the credentials of one type sorted by name, optionally only groups; the type is
		/// uppercased for the comparison.
		/// </summary>
		public override CredentialList GetCredentialsByType(Guid credType, bool groupOnly)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Credentials WHERE Type = @Type");

				    if (groupOnly)
				        cmd.CommandText += " AND IsGroup = 1";

				    cmd.CommandText += " ORDER BY Name ASC";

				    cmd.Connection = conn;
				    cmd.Parameters.Add("@Type", DbType.String).Value = credType.ToString().ToUpper();
				    SQLiteDataReader dr = cmd.ExecuteReader();

				    return DbToObjCredentials(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetCredentialsByType"), ex);
			}

			return new CredentialList();
		}

		/// <summary>
		/// Groups are sorted by name; the full list has no ORDER BY.
		/// </summary>
		public override CredentialList GetAllCredentials(bool groupOnly)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd;
				    if (groupOnly)
				        cmd = new SQLiteCommand("SELECT * FROM Credentials WHERE IsGroup = 1 COLLATE NOCASE ORDER BY Name ASC");
				    else
				        cmd = new SQLiteCommand("SELECT * FROM Credentials");

				    cmd.Connection = conn;
				    SQLiteDataReader dr = cmd.ExecuteReader();

				    return DbToObjCredentials(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetAllCredentials"), ex);
			}

			return new CredentialList();
		}

		/// <summary>
		/// Returns the first matching credential, or null when none matches or the query fails.
		/// </summary>
		public override CredentialBase GetCredentialsById(Guid credId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Credentials WHERE Id = @Id");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@Id", DbType.String).Value = credId;

				    SQLiteDataReader dr = cmd.ExecuteReader();
				    CredentialList ret = DbToObjCredentials(ref dr);

				    if (ret.Count > 0)
				    {
				        return ret[0];
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetCredentialsById"), ex);
			}

			return null;
		}

		/// <summary>
		/// Maps rows to credential objects built by CredentialTypes.GetByType. Rows with an empty
		/// type Guid are skipped without a message, and rows with an unknown type are logged and
		/// skipped.
		/// </summary>
		private CredentialList DbToObjCredentials(ref SQLiteDataReader dr)
		{
			var credList = new CredentialList();

			// The early return only skips the loop; an empty reader would yield the same empty
			// list.
			if (!dr.HasRows) return credList;

			while (dr.Read())
			{
				Guid type = new Guid(dr["Type"].ToString());

                // Guid.Empty rows are left out of the result.
                if (type != Guid.Empty)
                {
                    CredentialBase cred = CredentialTypes.GetByType(type, true);

                    if (cred == null)
                    {
                        // continue keeps the rest of the list loading even when one row has a type
                        // no CredentialType object exists for.
                        LogDbError(DbMessageType.Error, string.Format("Credential Type not found -> {0}", type), null, true);
                        continue;
                    }

                    cred.Id = new Guid(dr["Id"].ToString().ToUpper());
                    cred.Name = dr["Name"].ToString();
                    cred.Group = bool.Parse(dr["IsGroup"].ToString());
                    cred.Username = dr["Username"].ToString();
                    cred.Domain = dr["Domain"].ToString();
                    // The stored password text goes through DecryptData, the counterpart of the
                    // EncryptData call in AddParamsCredential.
                    cred.Password = DecryptData(dr["Password"].ToString());
                    if (dr["BinVal"] != DBNull.Value)
                    {
                        cred.SetBinCredentials((byte[])dr["BinVal"]);
                    }

                    credList.Add(cred);
                } 
            }

			return credList;
		}

		/// <summary>
		/// Binds every Credentials column. It also changes credInfo: an empty or null Name is
		/// replaced with the Id text, and the caller sees that new name afterwards.
		/// </summary>
		private void AddParamsCredential(CredentialBase credInfo, ref SQLiteCommand cmd)
		{
			cmd.Parameters.Add("@Id", DbType.String).Value = credInfo.Id.ToString().ToUpper();

		    // Guid.ToString gives lowercase hex with hyphens, so an unnamed credential ends up
		    // named like 0f8fad5b-d9cb-469f-a165-70867728950e.
		    if (string.IsNullOrEmpty(credInfo.Name))
		    {
		        credInfo.Name = credInfo.Id.ToString();
            }
            cmd.Parameters.Add("@Name", DbType.String).Value = credInfo.Name;
            cmd.Parameters.Add("@IsGroup", DbType.Boolean).Value = credInfo.Group;
            cmd.Parameters.Add("@Username", DbType.String).Value = credInfo.Username;
            cmd.Parameters.Add("@Domain", DbType.String).Value = credInfo.Domain;
            // Only the result of EncryptData is written; the plain password held in
            // credInfo.Password is not changed.
            cmd.Parameters.Add("@Password", DbType.String).Value = EncryptData(credInfo.Password);
            cmd.Parameters.Add("@BinVal", DbType.Binary).Value = credInfo.GetBinCredentials();
			cmd.Parameters.Add("@Type", DbType.String).Value = credInfo.CredentialType;
		}

		//**************************************************************************************************
		public override ConnectionList GetAllConnections(DbEntryState state)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand();

				    // The state picks the WHERE clause. Normal returns rows with Deleted 0,
				    // Deleted returns rows with Deleted 1, and All returns both; each list is
				    // sorted by Sorting.
				    switch (state)
				    {
				        case DbEntryState.Normal:
				            cmd.CommandText = "SELECT * FROM Connections WHERE Deleted = 0 ORDER BY Sorting ASC";
				            break;
				        case DbEntryState.Deleted:
				            cmd.CommandText = "SELECT * FROM Connections WHERE Deleted = 1 ORDER BY Sorting ASC";
				            break;
				        case DbEntryState.All:
				            cmd.CommandText = "SELECT * FROM Connections ORDER BY Sorting ASC";
				            break;
				    }

				    cmd.Connection = conn;
				    SQLiteDataReader dr = cmd.ExecuteReader();

				    // DbToObjConnections runs further queries for each row while this reader is
				    // still open.
				    return DbToObjConnections(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetAllConnections"), ex);
			}

			return new ConnectionList();
		}

		/// <summary>
		/// Returns the first connection with this name in Sorting order, filtered by state, or
		/// null.
		/// </summary>
		public override ConnectionBase GetConnectionByName(string name, DbEntryState state)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    SQLiteCommand cmd = new SQLiteCommand();

				    // The parameter can be bound before CommandText is chosen; it applies to
				    // whichever query the switch selects.
				    cmd.Parameters.Add("@Name", DbType.String).Value = name;
				    cmd.Connection = conn;

				    switch (state)
				    {
				        case DbEntryState.Normal:
				            cmd.CommandText = "SELECT * FROM Connections WHERE Name = @Name AND Deleted = 0 ORDER BY Sorting ASC";
                            break;
				        case DbEntryState.Deleted:
				            cmd.CommandText = "SELECT * FROM Connections WHERE Name = @Name AND Deleted = 1 ORDER BY Sorting ASC";
				            break;
				        case DbEntryState.All:
				            cmd.CommandText = "SELECT * FROM Connections WHERE Name = @Name ORDER BY Sorting ASC";
				            break;
                    }
				    
				    SQLiteDataReader dr = cmd.ExecuteReader();
				    ConnectionList ret = DbToObjConnections(ref dr);

				    if (ret.Count > 0)
				    {
				        return ret[0];
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetConnectionByName"), ex);
			}

			return null;
		}

		/// <summary>
		/// Returns the child connections of one parent in Sorting order, filtered by state, or an
		/// empty list on error.
		/// </summary>
		public override ConnectionList GetConnectionByParent(Guid parentId, DbEntryState state)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand();
				    cmd.Parameters.Add("@Parent", DbType.String).Value = parentId;
				    switch (state)
				    {
				        case DbEntryState.Normal:
				            cmd.CommandText = "SELECT * FROM Connections WHERE Parent = @Parent AND Deleted = 0 ORDER BY Sorting ASC";
				            break;
				        case DbEntryState.Deleted:
				            cmd.CommandText = "SELECT * FROM Connections WHERE Parent = @Parent AND Deleted = 1 ORDER BY Sorting ASC";
				            break;
				        case DbEntryState.All:
				            cmd.CommandText = "SELECT * FROM Connections WHERE Parent = @Parent ORDER BY Sorting ASC";
				            break;
				    }
				    cmd.Connection = conn;
				    SQLiteDataReader dr = cmd.ExecuteReader();

				    return DbToObjConnections(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetConnectionByParent"), ex);
			}

			return new ConnectionList();
		}

		/// <summary>
		/// Turns each row into a ConnectionBase created by ConnectionTypes.GetByType and fills
		/// every column. For each connection it also loads its before and after app lists, which
		/// costs two more queries per row plus one GetExternalAppById per linked app.
		/// </summary>
		private ConnectionList DbToObjConnections(ref SQLiteDataReader dr)
		{
			var connList = new ConnectionList();

			while (dr.Read())
			{
				ConnectionBase conn;

				Guid type = new Guid(dr["Type"].ToString());
                // Rows with an empty type Guid are dropped without a message.
                if (type != Guid.Empty)
                {
                    conn = ConnectionTypes.GetByType(type);

                    // Unknown types are logged and skipped so the other rows still load.
                    if (conn == null)
                    {
                        LogDbError(DbMessageType.Error, string.Format("Connection Type not found -> {0}", type), null, true);
                        continue;
                    }

                    conn.Id = new Guid(dr["Id"].ToString());
                    conn.Name = dr["Name"].ToString();
                    conn.Target = dr["Target"].ToString();

                    conn.Description = dr["Description"].ToString();
                    conn.DescriptionEx = dr["DescriptionEx"].ToString();

                    // The Icon column holds Guid text; a value that is not a Guid throws, and the
                    // caller's catch then returns an empty list.
                    conn.ConnIcon = new Guid(dr["Icon"].ToString());

                    int sort;
                    // A non-numeric Sorting keeps whatever value the new connection object started
                    // with.
                    if (int.TryParse(dr["Sorting"].ToString(), out sort))
                    {
                        conn.Sorting = sort;
                    }

                    // Color is stored as a signed ARGB int, so opaque colors are negative; for
                    // example opaque white is -1. No color (Color.Empty) is stored as 0 and read
                    // back as no color, not as transparent black.
                    var color = int.Parse(dr["Color"].ToString());
                    conn.ConnColor = color == 0 ? Color.Empty : Color.FromArgb(color);
                    conn.Parent = new Guid(dr["Parent"].ToString());
                    // Setting and Credential are stored in uppercase by AddParamsConnection; Guid
                    // parsing accepts either case.
                    conn.SettingsId = new Guid(dr["Setting"].ToString().ToUpper());
                    conn.CredentialsId = new Guid(dr["Credential"].ToString().ToUpper());

                    DateTime lastConnection = DateTime.Now;
                    // On a parse failure TryParse sets the out value to DateTime.MinValue, so an
                    // unreadable date becomes MinValue, not the current time the variable started
                    // with.
                    DateTime.TryParse(dr["LastConnection"].ToString(), out lastConnection);
                    conn.LastConnection = lastConnection;

                    //TimeSpan is stored as string, we must convert to int(32) and back
                    try
                    {
                        int tempTimer = 0;
                        String timer = dr["LastConTime"].ToString();
                        // The column holds whole seconds. "3600" becomes one hour; text that is
                        // not an integer, such as "12.5", fails TryParse and leaves LastConTime as
                        // it was.
                        if (int.TryParse(timer, out tempTimer))
                        {
                            conn.LastConTime = new TimeSpan(0, 0, 0, tempTimer);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached when the column cannot be read at all, such as when it is
                        // missing; the value falls back to zero and the failure is logged.
                        conn.LastConTime = new TimeSpan(0);
                        LogDbError(DbMessageType.Error, "Read LastConTime failed", ex, true);
                    }

                    try
                    {
                        int tempTimer = 0;
                        String timer = dr["ConTime"].ToString();
                        if (int.TryParse(timer, out tempTimer))
                        {
                            conn.ConTime = new TimeSpan(0, 0, 0, tempTimer);
                        }
                    }
                    catch (Exception ex)
                    {
                        conn.ConTime = new TimeSpan(0);
                        LogDbError(DbMessageType.Error, "Read ConTime failed", ex, true);
                    }

                    conn.LastUser = dr["LastUser"].ToString();
                    // Both flags must read back as True or False text, or bool.Parse throws and
                    // the whole list is lost to the caller's catch.
                    conn.Deleted = bool.Parse(dr["Deleted"].ToString());
                    conn.JumpList = bool.Parse(dr["JumpList"].ToString());
                    conn.Mac = dr["MAC"].ToString();

                    if (dr["Additional"] != DBNull.Value)
                    {
                        conn.SetBinAdditional((byte[])dr["Additional"]);
                    }

                    // A NULL DefaultAdditional still gives an empty list, so code reading
                    // DefaultAdditional later never meets a null there.
                    if (dr["DefaultAdditional"] != DBNull.Value)
                    {
                        conn.SetDefaultAdditional((byte[])dr["DefaultAdditional"]);
                    }
                    else
                    {
                        //no value => create object for later use
                        conn.DefaultAdditional = new DefaultAdditionalList();
                    }

                    // Each call opens its own connection while the outer reader is still open.
                    conn.StartAppBefore = GetConnectionAppsBefore(conn);
                    conn.StartAppAfter = GetConnectionAppsAfter(conn);

                    connList.Add(conn);
                }
            }

			return connList;
		}

		/// <summary>
		/// The Id is uppercased to match the form written by AddParamsConnection. Returns the
		/// single match or null.
		/// </summary>
		public override ConnectionBase GetConnectionById(Guid connId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Connections WHERE Id = @Id ORDER BY Sorting ASC");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@Id", DbType.String).Value = connId.ToString().ToUpper();

				    SQLiteDataReader dr = cmd.ExecuteReader();
				    ConnectionList ret = DbToObjConnections(ref dr);

				    if (ret.Count > 0)
				    {
				        return ret[0];
				    }
                }
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetConnectionById"), ex);
			}

			return null;
		}

		/// <summary>
		/// Clears the usage history of every connection: date 1970-01-01, both times 0 and an empty
		/// last user. Returns false only on an error.
		/// </summary>
		public override bool ResetConnectionLog()
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    const string cmdStr =
				        "UPDATE Connections SET LastConnection = @emptyDate, LastConTime = 0, ConTime = 0, LastUser = @emptyString";
                    SQLiteCommand cmd = new SQLiteCommand(cmdStr);
                    cmd.Connection = conn;
                    // This is the same date that DbToObjLog uses as its starting value;
                    // DbToObjConnections reads it back as an ordinary date.
                    cmd.Parameters.Add("@emptyDate", DbType.DateTime).Value = new DateTime(1970, 1, 1);
                    cmd.Parameters.Add("@emptyString", DbType.String).Value = string.Empty;
                    cmd.ExecuteNonQuery();

                    return true;
                }
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "ResetConnectionLog"), ex);
			}

			return false;
		}

		/// <summary>
		/// Updates only the four usage columns of one connection, matched by its uppercase Id.
		/// Returns true when the statement runs, even if no row matched.
		/// </summary>
		public override bool UpdateConnectionLog(Guid connId, DateTime lastConDate, double lastConTime, double conTime, string lastUser)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
					conn.Open();
					const string cmdStr =
                        "UPDATE Connections SET LastConnection = @lastConDate, LastConTime = @lastConTime, ConTime = @conTime, LastUser = @lastUser WHERE Id = @Id";
                    SQLiteCommand cmd = new SQLiteCommand(cmdStr);

                    cmd.Connection = conn;
                    cmd.Parameters.Add("@lastConDate", DbType.DateTime).Value = lastConDate;
                    // The double values are bound as Int64; DbToObjConnections reads these columns
                    // back as whole seconds.
                    cmd.Parameters.Add("@lastConTime", DbType.Int64).Value = lastConTime;
                    cmd.Parameters.Add("@conTime", DbType.Int64).Value = conTime;
                    cmd.Parameters.Add("@lastUser", DbType.String).Value = lastUser;
                    cmd.Parameters.Add("@Id", DbType.String).Value = connId.ToString().ToUpper();

                    cmd.ExecuteNonQuery();
                    return true;
                }
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "UpdateConnectionLog"), ex);
			}

			return false;
		}

		/// <summary>
		/// Binds every Connections column. Guids that serve as keys are uppercased, times are
		/// written as seconds, and the additional data is serialized to binary.
		/// </summary>
		private static void AddParamsConnection(ConnectionBase connInfo, ref SQLiteCommand cmd)
		{
			cmd.Parameters.Add("@Id", DbType.String).Value = connInfo.Id.ToString().ToUpper();
			cmd.Parameters.Add("@Name", DbType.String).Value = connInfo.Name;
			cmd.Parameters.Add("@Target", DbType.String).Value = connInfo.Target;
			cmd.Parameters.Add("@Description", DbType.String).Value = connInfo.Description;
            cmd.Parameters.Add("@DescriptionEx", DbType.String).Value = connInfo.DescriptionEx;
			cmd.Parameters.Add("@Credential", DbType.String).Value = connInfo.CredentialsId.ToString().ToUpper();
			cmd.Parameters.Add("@Setting", DbType.String).Value = connInfo.SettingsId.ToString().ToUpper();
			cmd.Parameters.Add("@Icon", DbType.String).Value = connInfo.ConnIcon;
			cmd.Parameters.Add("@Sorting", DbType.Int32).Value = connInfo.Sorting;
			cmd.Parameters.Add("@Parent", DbType.String).Value = connInfo.Parent.ToString().ToUpper();
			// Color.Empty.ToArgb() is 0, which DbToObjConnections reads back as no color; an
			// opaque color gives a negative number.
			cmd.Parameters.Add("@Color", DbType.Int32).Value = connInfo.ConnColor.ToArgb();
			cmd.Parameters.Add("@Type", DbType.String).Value = connInfo.ConnectionType.ToString().ToUpper();
			cmd.Parameters.Add("@LastConnection", DbType.DateTime).Value = connInfo.LastConnection;
			// TotalSeconds turns 1 hour 30 seconds into 3630, the unit DbToObjConnections expects
			// when it reads the value back.
			cmd.Parameters.Add("@LastConTime", DbType.Int32).Value = connInfo.LastConTime.TotalSeconds;
			cmd.Parameters.Add("@ConTime", DbType.Int32).Value = connInfo.ConTime.TotalSeconds;
			cmd.Parameters.Add("@LastUser", DbType.String).Value = connInfo.LastUser;
			cmd.Parameters.Add("@Additional", DbType.Binary).Value = connInfo.GetBinAdditional();
			cmd.Parameters.Add("@DefaultAdditional", DbType.Binary).Value = connInfo.GetBinDefaultAdditional();
			cmd.Parameters.Add("@Deleted", DbType.Boolean).Value = connInfo.Deleted;
			cmd.Parameters.Add("@JumpList", DbType.Boolean).Value = connInfo.JumpList;
			cmd.Parameters.Add("@Mac", DbType.String).Value = connInfo.Mac;
		}

		/// <summary>
		/// Writes the app link tables first and the connection row after them. Returns 1 for an
		/// insert and 2 for an update, -2 when saving the before-apps failed, -3 when saving the
		/// after-apps failed (this wins when both fail), and -1 on an error.
		/// </summary>
		public override int SaveOrUpdateConnection(ConnectionBase connInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    int result = -1;
                    const string cmdInsert = "INSERT INTO Connections (Id, Name, Target, Icon, Color, Parent, Setting, Credential, Type, LastConnection, LastConTime, ConTime, Additional, LastUser, DefaultAdditional, Deleted, Sorting, Description, JumpList, MAC, DescriptionEx) VALUES (@Id, @Name, @Target, @Icon, @Color, @Parent, @Setting, @Credential, @Type, @LastConnection, @LastConTime, @ConTime, @Additional, @LastUser, @DefaultAdditional, @Deleted, @Sorting, @Description, @JumpList, @Mac, @DescriptionEx)";
                    const string cmdUpdate = "UPDATE Connections SET Name = @Name, Target = @Target, Icon = @Icon, Color = @Color, Parent = @Parent, Setting = @Setting, Credential = @Credential, Type = @Type, LastConnection = @LastConnection, LastConTime = @LastConTime, ConTime = @ConTime, Additional = @Additional, LastUser = @LastUser, DefaultAdditional = @DefaultAdditional, Deleted = @Deleted, Sorting = @Sorting, Description = @Description, JumpList = @JumpList, MAC = @Mac, DescriptionEx = @DescriptionEx WHERE Id = @Id";
                    SQLiteCommand cmd;

                    // The lookup runs on its own connection and also rebuilds the app lists, so it
                    // costs several queries.
                    if (GetConnectionById(connInfo.Id) != null)
                    {
                        cmd = new SQLiteCommand(cmdUpdate);
                        result = 2;
                    }
                    else
                    {
                        cmd = new SQLiteCommand(cmdInsert);
                        result = 1;
                    }

                    // The link rows are written even for a new connection whose main row is not
                    // inserted yet; nothing in the link tables requires that row to exist first.
                    if (!SaveConnectionAppsBefore(connInfo))
                    {
                        result = -2;
                    }

                    // -3 overwrites -2, and the connection row below is still written after either
                    // failure.
                    if (!SaveConnectionAppsAfter(connInfo))
                    {
                        result = -3;
                    }

                    cmd.Connection = conn;
                    AddParamsConnection(connInfo, ref cmd);
                    // An exception here goes to the catch and returns -1, even though the link
                    // tables are already saved.
                    cmd.ExecuteNonQuery();
                    return result;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveOrUpdateConnection"), ex);
			}

			return -1;
		}

		/// <summary>
		/// Returns the number of rows changed: 1 when the Id matched, 0 when it did not, -1 on an
		/// error.
		/// </summary>
		public override int SaveConnectionSorting(Guid connId, int sorting)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("UPDATE Connections SET Sorting = @Sorting WHERE Id = @Id", conn);
				    cmd.Parameters.Add("@Sorting", DbType.Int32).Value = sorting;
				    cmd.Parameters.Add("@Id", DbType.String).Value = connId;
				    // ExecuteNonQuery's row count is the return value itself.
				    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveConnectionSorting"), ex);
			}

			return -1;
		}

		/// <summary>
		/// Deletes only the Connections row; true means the statement ran, not that a row was
		/// found.
		/// </summary>
		public override bool RemoveConnectionById(Guid connId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Connections WHERE Id = @Id");
				    cmd.Parameters.Add("@Id", DbType.String).Value = connId;
                    cmd.Connection = conn;
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "RemoveConnectionById"), ex);
			}

			return false;
		}

		/// <summary>
		/// Replaces the connection's before-app links: deletes them all, then inserts one row per
		/// non-null app. There is no transaction, so an exception after the delete leaves only the
		/// rows inserted up to that point. Returns false on any error.
		/// </summary>
		private bool SaveConnectionAppsBefore(ConnectionBase connInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    // The one command is reused for every statement, so @ConnectionId stays bound
				    // for the inserts.
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM ConnectionAppsBefore WHERE ConnectionId = @ConnectionId", conn);
				    cmd.Parameters.Add("@ConnectionId", DbType.String).Value = connInfo.Id;
				    cmd.ExecuteNonQuery();

				    cmd.CommandText = "INSERT INTO ConnectionAppsBefore (ConnectionId, AppId) VALUES (@ConnectionId, @AppId)";
				    // @AppId is added once and only its value changes on each pass.
				    cmd.Parameters.Add("@AppId", DbType.Int32);

				    foreach (ExternalApp app in connInfo.StartAppBefore)
				    {
				        // Null entries, which GetConnectionAppsBefore can produce for missing
				        // apps, are not written.
				        if (app == null)
				            continue;

				        cmd.Parameters["@AppId"].Value = app.Id;
				        cmd.ExecuteNonQuery();
				    }

				    return true;
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveConnectionAppsBefore"), ex);
				return false;
			}
		}

		/// <summary>
		/// Same delete-then-insert pattern as SaveConnectionAppsBefore, for the apps started after
		/// the connection.
		/// </summary>
		private bool SaveConnectionAppsAfter(ConnectionBase connInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM ConnectionAppsAfter WHERE ConnectionId = @ConnectionId", conn);
				    cmd.Parameters.Add("@ConnectionId", DbType.String).Value = connInfo.Id;
				    cmd.ExecuteNonQuery();

				    cmd.CommandText = "INSERT INTO ConnectionAppsAfter (ConnectionId, AppId) VALUES (@ConnectionId, @AppId)";
				    cmd.Parameters.Add("@AppId", DbType.Int32);

				    foreach (ExternalApp app in connInfo.StartAppAfter)
				    {
				        if (app == null)
				            continue;

				        cmd.Parameters["@AppId"].Value = app.Id;
				        cmd.ExecuteNonQuery();
				    }

				    return true;
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveConnectionAppsAfter"), ex);
				return false;
			}
		}

		/// <summary>
		/// Loads each linked app through GetExternalAppById, each on a separate connection. On an
		/// error it returns the apps loaded so far.
		/// </summary>
		private ExternalAppList GetConnectionAppsBefore(ConnectionBase connInfo)
		{
			ExternalAppList appIds = new ExternalAppList();

			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();

				    SQLiteCommand cmd = new SQLiteCommand("SELECT AppId FROM ConnectionAppsBefore WHERE ConnectionId = @Id");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@Id", DbType.String).Value = connInfo.Id;

				    SQLiteDataReader dr = cmd.ExecuteReader();

				    while (dr.Read())
				    {
				        var appId = int.Parse(dr["AppId"].ToString());
				        // An AppId with no matching Apps row adds null to the list; the save
				        // methods skip such entries.
				        appIds.Add(GetExternalAppById(appId));
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetConnectionAppsBefore"), ex);
			}

			return appIds;
		}

		/// <summary>
		/// Mirror of GetConnectionAppsBefore for the ConnectionAppsAfter table, with the same null
		/// entries for missing apps.
		/// </summary>
		private ExternalAppList GetConnectionAppsAfter(ConnectionBase connInfo)
		{
			ExternalAppList appIds = new ExternalAppList();

			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();

				    SQLiteCommand cmd = new SQLiteCommand("SELECT AppId FROM ConnectionAppsAfter WHERE ConnectionId = @Id");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@Id", DbType.String).Value = connInfo.Id;

				    SQLiteDataReader dr = cmd.ExecuteReader();

				    while (dr.Read())
				    {
				        var appId = int.Parse(dr["AppId"].ToString());
				        appIds.Add(GetExternalAppById(appId));
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetConnectionAppsAfter"), ex);
			}

			return appIds;
		}

		//**************************************************************************************************
		//Folder Funktions
		public override int SaveOrUpdateFolder(Folder folderInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    int result = -1;
				    const string cmdInsert = "INSERT INTO Folders (Id, Name, Icon, Parent, Color, Expandet, Deleted, Sorting, Description, DefaultAdditional, DescriptionEx) VALUES (@Id, @Name, @Icon, @Parent, @Color, @Expandet, @Deleted, @Sorting, @Description, @DefaultAdditional, @DescriptionEx)";
				    const string cmdUpdate = "UPDATE Folders SET Name = @Name, Icon = @Icon, Parent = @Parent, Color = @Color, Expandet = @Expandet, Deleted = @Deleted, Sorting = @Sorting, Description = @Description, DefaultAdditional = @DefaultAdditional, DescriptionEx = @DescriptionEx WHERE Id = @Id";
				    SQLiteCommand cmd;

					// Unlike SaveOrUpdateConnection, the folder row is written first and the four
					// link tables after it.
					if (GetFolderById(folderInfo.Id) != null)
					{
						cmd = new SQLiteCommand(cmdUpdate);
						result = 2;
					}
					else
					{
						cmd = new SQLiteCommand(cmdInsert);
						result = 1;
					}

					cmd.Connection = conn;
				    AddParamsFolder(folderInfo, ref cmd);
				    cmd.ExecuteNonQuery();

				    // The link saves stop at the first failure: -2 for credentials, -3 settings,
				    // -4 before-apps, -5 after-apps. Links after the failing step are not saved.
				    if (!SaveFolderCredentials(folderInfo))
				    {
				        return -2;
					}

				    if (!SaveFolderSettings(folderInfo))
				    {
				        return -3;
					}

				    if (!SaveFolderAppsBefore(folderInfo))
				    {
				        return -4;
				    }

				    if (!SaveFolderAppsAfter(folderInfo))
				    {
				        return -5;
				    }

                    return result;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveOrUpdateFolder"), ex);
			}

			return -1;
		}

		/// <summary>
		/// Returns the changed row count, or -1 on an error; errors are logged under the name
		/// SaveSorting.
		/// </summary>
		public override int SaveFolderSorting(Guid folderId, int sorting)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("UPDATE Folders SET Sorting = @Sorting WHERE Id = @Id", conn);
				    cmd.Parameters.Add("@Sorting", DbType.Int32).Value = sorting;
				    cmd.Parameters.Add("@Id", DbType.String).Value = folderId;
				    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveSorting"), ex);
			}

			return -1;
		}

		/// <summary>
		/// Returns the child folders of one parent in Sorting order, filtered by state as in
		/// GetAllConnections.
		/// </summary>
		public override FolderList GetFoldersByParent(Guid parentId, DbEntryState state)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand();
				    cmd.Parameters.Add("@Parent", DbType.String).Value = parentId;

				    switch (state)
				    {
				        case DbEntryState.Normal:
				            cmd.CommandText = "SELECT * FROM Folders WHERE Parent = @Parent AND Deleted = 0 ORDER BY Sorting ASC";
				            break;
				        case DbEntryState.Deleted:
				            cmd.CommandText = "SELECT * FROM Folders WHERE Parent = @Parent AND Deleted = 1 ORDER BY Sorting ASC";
				            break;
				        case DbEntryState.All:
				            cmd.CommandText = "SELECT * FROM Folders WHERE Parent = @Parent ORDER BY Sorting ASC";
				            break;
				    }
				    cmd.Connection = conn;
				    SQLiteDataReader dr = cmd.ExecuteReader();

				    return DbToObjFolders(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetFoldersByParent"), ex);
			}

			return new FolderList();
		}

		/// <summary>
		/// Deletes only the Folders row; the folder's link rows are not touched here.
		/// </summary>
		public override bool RemoveFolderById(Guid folderId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Folders WHERE Id = @Id");
				    cmd.Parameters.Add("@Id", DbType.String).Value = folderId;
                    cmd.Connection = conn;
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "RemoveFolderById"), ex);
			}

			return false;
		}

		/// <summary>
		/// Returns the folder with this Id, or null.
		/// </summary>
		public override Folder GetFolderById(Guid folderId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Folders WHERE Id = @Id COLLATE NOCASE ORDER BY Sorting ASC");
				    cmd.Connection = conn;
				    // A throwaway Folder carrying only the Id is passed to AddParamsFolder, which
				    // binds @Id in uppercase; NOCASE in the query also matches lowercase stored
				    // ids.
				    AddParamsFolder(new Folder() { Id = folderId }, ref cmd);

				    SQLiteDataReader dr = cmd.ExecuteReader();
				    FolderList folders = DbToObjFolders(ref dr);

				    if (folders.Count > 0)
				    {
				        return folders[0];
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetFolderById"), ex);
			}

			return null;
		}

		/// <summary>
		/// Returns all folders in Sorting order, filtered by the state value.
		/// </summary>
		public override FolderList GetAllFolders(DbEntryState state)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand();
				    switch (state)
				    {
				        case DbEntryState.Normal:
				            cmd.CommandText = "SELECT * FROM Folders WHERE Deleted = 0 ORDER BY Sorting ASC";
				            break;
				        case DbEntryState.Deleted:
				            cmd.CommandText = "SELECT * FROM Folders WHERE Deleted = 1 ORDER BY Sorting ASC";
				            break;
				        case DbEntryState.All:
				            cmd.CommandText = "SELECT * FROM Folders ORDER BY Sorting ASC";
				            break;
				    }
				    cmd.Connection = conn;
				    SQLiteDataReader dr = cmd.ExecuteReader();

				    return DbToObjFolders(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetAllFolders"), ex);
			}

			return new FolderList();
		}

		/// <summary>
		/// Builds each folder and loads its credentials, settings and both app lists, each through
		/// its own query and connection. Null DefaultAdditional becomes an empty list.
		/// </summary>
		private FolderList DbToObjFolders(ref SQLiteDataReader dr)
		{
			var folders = new FolderList();

			while (dr.Read())
			{
				// The Id and Icon columns must hold Guid text; other text throws and empties the
				// caller's result through its catch.
				var folder = new Folder(new Guid(dr["Id"].ToString()))
				{
					Name = dr["Name"].ToString(),
					Description = dr["Description"].ToString(),
                    DescriptionEx = dr["DescriptionEx"].ToString(),
					FolderIcon = new Guid(dr["Icon"].ToString())
				};
				int sort;
				if (int.TryParse(dr["Sorting"].ToString(), out sort))
				{
					folder.Sorting = sort;
				}
				// No color (Color.Empty) is stored as 0 and read back as no color.
				var color = int.Parse(dr["Color"].ToString());
				folder.TextColor = color == 0 ? Color.Empty : Color.FromArgb(color);
				folder.Deleted = bool.Parse(dr["Deleted"].ToString());
				folder.Parent = new Guid(dr["Parent"].ToString());
				folder.Expandet = bool.Parse(dr["Expandet"].ToString());

				// The loaded lists may contain null where a linked credential, setting or app no
				// longer exists.
				folder.Credentials = GetFolderCredentials(folder);
				folder.Settings = GetFolderSettings(folder);
				folder.StartAppBefore = GetFolderAppsBefore(folder);
				folder.StartAppAfter = GetFolderAppsAfter(folder);

				if (dr["DefaultAdditional"] != DBNull.Value)
				{
					folder.SetDefaultAdditional((byte[])dr["DefaultAdditional"]);
				}
				else
				{
					//no value => create object for later use
					folder.DefaultAdditional = new DefaultAdditionalList();
				}

				folders.Add(folder);
			}

			return folders;
		}

		/// <summary>
		/// Binds every Folders column; Id and Parent are uppercased and the color is stored the
		/// same way as for connections.
		/// </summary>
		private static void AddParamsFolder(Folder folderInfo, ref SQLiteCommand cmd)
		{
			cmd.Parameters.Add("@Id", DbType.String).Value = folderInfo.Id.ToString().ToUpper();
			cmd.Parameters.Add("@Name", DbType.String).Value = folderInfo.Name;
			cmd.Parameters.Add("@Description", DbType.String).Value = folderInfo.Description;
			cmd.Parameters.Add("@Icon", DbType.String).Value = folderInfo.FolderIcon;
			cmd.Parameters.Add("@Sorting", DbType.Int32).Value = folderInfo.Sorting;
			cmd.Parameters.Add("@Parent", DbType.String).Value = folderInfo.Parent.ToString().ToUpper();
			// An empty color becomes 0, which DbToObjFolders reads back as Color.Empty.
			cmd.Parameters.Add("@Color", DbType.Int32).Value = folderInfo.TextColor.ToArgb();
			cmd.Parameters.Add("@Expandet", DbType.Boolean).Value = folderInfo.Expandet;
			cmd.Parameters.Add("@Deleted", DbType.Boolean).Value = folderInfo.Deleted;
			cmd.Parameters.Add("@DefaultAdditional", DbType.Binary).Value = folderInfo.GetBinDefaultAdditional();
            cmd.Parameters.Add("@DescriptionEx", DbType.String).Value = folderInfo.DescriptionEx;
        }

        /// <summary>
        /// Loads the folder's credentials through GetCredentialsById, one lookup per link row; an
        /// Id with no matching credential adds null.
        /// </summary>
        private CredentialList GetFolderCredentials(Folder folderInfo)
		{
			CredentialList credIds = new CredentialList();

			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();

				    // NOCASE makes the FolderId match whatever letter case the link rows were
				    // written in.
				    SQLiteCommand cmd = new SQLiteCommand("SELECT CredentialId FROM FolderCredential WHERE FolderId = @Id COLLATE NOCASE");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@Id", DbType.String).Value = folderInfo.Id;

				    SQLiteDataReader dr = cmd.ExecuteReader();

				    while (dr.Read())
				    {
				        var credId = new Guid(dr["CredentialId"].ToString());
				        credIds.Add(GetCredentialsById(credId));
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetFolderCredentials"), ex);
			}

			return credIds;
		}

		/// <summary>
		/// Loads linked settings through GetSettingsById; missing settings become null entries.
		/// </summary>
		private SettingsList GetFolderSettings(Folder folderInfo)
		{
			SettingsList settIds = new SettingsList();

			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();

				    SQLiteCommand cmd = new SQLiteCommand("SELECT SettingId FROM FolderSetting WHERE FolderId = @Id");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@Id", DbType.String).Value = folderInfo.Id;

				    SQLiteDataReader dr = cmd.ExecuteReader();

				    while (dr.Read())
				    {
				        var settId = new Guid(dr["SettingId"].ToString());
				        settIds.Add(GetSettingsById(settId));
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetFolderSettings"), ex);
			}

			return settIds;
		}

		/// <summary>
		/// Loads the folder's before-apps through GetExternalAppById; missing apps become null
		/// entries.
		/// </summary>
		private ExternalAppList GetFolderAppsBefore(Folder folderInfo)
		{
			ExternalAppList appIds = new ExternalAppList();

			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

				    SQLiteCommand cmd = new SQLiteCommand("SELECT AppId FROM FolderAppsBefore WHERE FolderId = @Id");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@Id", DbType.String).Value = folderInfo.Id;

				    SQLiteDataReader dr = cmd.ExecuteReader();

				    while (dr.Read())
				    {
				        var appId = int.Parse(dr["AppId"].ToString());
				        appIds.Add(GetExternalAppById(appId));
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetFolderAppsBefore"), ex);
			}

			return appIds;
		}

		/// <summary>
		/// Same as GetFolderAppsBefore for the FolderAppsAfter table.
		/// </summary>
		private ExternalAppList GetFolderAppsAfter(Folder folderInfo)
		{
			ExternalAppList appIds = new ExternalAppList();

			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();

				    SQLiteCommand cmd = new SQLiteCommand("SELECT AppId FROM FolderAppsAfter WHERE FolderId = @Id");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@Id", DbType.String).Value = folderInfo.Id;

				    SQLiteDataReader dr = cmd.ExecuteReader();

				    while (dr.Read())
				    {
				        var appId = int.Parse(dr["AppId"].ToString());
				        appIds.Add(GetExternalAppById(appId));
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetFolderAppsAfter"), ex);
			}

			return appIds;
		}

		/// <summary>
		/// Returns true when the links were rewritten and false on any error; SaveOrUpdateFolder
		/// turns false into -2.
		/// </summary>
		private bool SaveFolderCredentials(Folder folderInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();

				    // Same delete-then-insert pattern as the connection app links. Null entries
				    // in Credentials are skipped.
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM FolderCredential WHERE FolderId = @FolderId COLLATE NOCASE", conn);
				    cmd.Parameters.Add("@FolderId", DbType.String).Value = folderInfo.Id;
				    cmd.ExecuteNonQuery();

				    cmd.CommandText = "INSERT INTO FolderCredential (FolderId, CredentialId) VALUES (@FolderId, @CredentialId)";
				    cmd.Parameters.Add("@CredentialId", DbType.String);

				    foreach (CredentialBase cred in folderInfo.Credentials)
				    {
				        if (cred == null)
				            continue;

				        cmd.Parameters["@CredentialId"].Value = cred.Id;
				        cmd.ExecuteNonQuery();
				    }

				    return true;
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveFolderCredentials"), ex);
				return false;
			}
		}

		/// <summary>
		/// Replaces the folder's setting links the same way, skipping nulls; false here becomes -3
		/// in SaveOrUpdateFolder.
		/// </summary>
		private bool SaveFolderSettings(Folder folderInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM FolderSetting WHERE FolderId = @FolderId", conn);
				    cmd.Parameters.Add("@FolderId", DbType.String).Value = folderInfo.Id;
				    cmd.ExecuteNonQuery();

				    cmd.CommandText = "INSERT INTO FolderSetting (FolderId, SettingId) VALUES (@FolderId, @SettingId)";
				    cmd.Parameters.Add("@SettingId", DbType.String);

				    foreach (SettingsBase sett in folderInfo.Settings)
				    {
				        if (sett == null)
				            continue;

				        cmd.Parameters["@SettingId"].Value = sett.Id;
				        cmd.ExecuteNonQuery();
				    }

				    return true;
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveFolderSettings"), ex);
				return false;
			}
		}

		/// <summary>
		/// Replaces the folder's before-app links: delete all, then insert one row per app. No
		/// transaction is used, so a failure leaves only the rows inserted up to that point.
		/// </summary>
		private bool SaveFolderAppsBefore(Folder folderInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM FolderAppsBefore WHERE FolderId = @FolderId", conn);
				    cmd.Parameters.Add("@FolderId", DbType.String).Value = folderInfo.Id;
				    cmd.ExecuteNonQuery();

				    cmd.CommandText = "INSERT INTO FolderAppsBefore (FolderId, AppId) VALUES (@FolderId, @AppId)";
				    cmd.Parameters.Add("@AppId", DbType.Int32);

				    foreach (ExternalApp app in folderInfo.StartAppBefore)
				    {
				        // There is no null check here: a null entry throws NullReferenceException,
				        // the method returns false, and SaveOrUpdateFolder returns -4.
				        cmd.Parameters["@AppId"].Value = app.Id;
				        cmd.ExecuteNonQuery();
				    }

				    return true;
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveFolderAppsBefore"), ex);
				return false;
			}
		}

		/// <summary>
		/// Same as SaveFolderAppsBefore for the after-apps; a null entry gives false and then -5 in
		/// SaveOrUpdateFolder.
		/// </summary>
		private bool SaveFolderAppsAfter(Folder folderInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM FolderAppsAfter WHERE FolderId = @FolderId", conn);
				    cmd.Parameters.Add("@FolderId", DbType.String).Value = folderInfo.Id;
				    cmd.ExecuteNonQuery();

				    cmd.CommandText = "INSERT INTO FolderAppsAfter (FolderId, AppId) VALUES (@FolderId, @AppId)";
				    cmd.Parameters.Add("@AppId", DbType.Int32);

				    foreach (ExternalApp app in folderInfo.StartAppAfter)
				    {
				        cmd.Parameters["@AppId"].Value = app.Id;
				        cmd.ExecuteNonQuery();
				    }

				    return true;
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveFolderAppsAfter"), ex);
				return false;
			}
		}

		//**************************************************************************************************
		//Icon Funktions
		public override int SaveOrUpdateIcon(IconBase iconInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    int result = -1;
				    SQLiteCommand cmd;

					// GetIconById picks UPDATE or INSERT; the result is 2 for an update, 1 for an
					// insert, -1 on error.
					if (GetIconById(iconInfo.Id) != null)
					{
						cmd = new SQLiteCommand("UPDATE Icons SET Value = @Value, System = @System, Name = @Name WHERE Id = @Id");
						result = 2;
					}
					else
					{
						cmd = new SQLiteCommand("INSERT INTO Icons (Id, Value, System, Name) VALUES (@Id, @Value, @System, @Name)");
						result = 1;
					}

					cmd.Connection = conn;
				    AddParamsIcon(iconInfo, ref cmd);
				    cmd.ExecuteNonQuery();
				    return result;
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveOrUpdateIcon"), ex);
			}

			return -1;
		}

		/// <summary>
		/// Returns every icon with its image decoded, in no set order.
		/// </summary>
		public override IconList GetAllIcons()
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Icons");
				    cmd.Connection = conn;

				    SQLiteDataReader dr = cmd.ExecuteReader();

				    return DbToObjIcons(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetAllIcons"), ex);
			}

			return new IconList();
		}

		/// <summary>
		/// true means the DELETE ran, whether or not an icon had this Id.
		/// </summary>
		public override bool RemoveIconById(Guid iconId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Icons WHERE Id = @Id");
                    cmd.Connection = conn;

				    cmd.Parameters.Add("@Id", DbType.String).Value = iconId;
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "RemoveIconById"), ex);
			}

			return false;
		}

		/// <summary>
		/// Returns the icon with this Id, or null when none matches or the query fails.
		/// </summary>
		public override IconBase GetIconById(Guid iconId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Icons WHERE Id = @Id");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@Id", DbType.String).Value = iconId;

				    SQLiteDataReader dr = cmd.ExecuteReader();
				    IconList ret = DbToObjIcons(ref dr);

				    if (ret.Count > 0)
				    {
				        return ret[0];
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetIconById"), ex);
			}

			return null;
		}

		/// <summary>
		/// Binds the Icons columns; the image is converted to bytes with ImageToByteArray only when
		/// one is present.
		/// </summary>
		private static void AddParamsIcon(IconBase iconInfo, ref SQLiteCommand cmd)
		{
			cmd.Parameters.Add("@Id", DbType.String).Value = iconInfo.Id.ToString().ToUpper();
			cmd.Parameters.Add("@System", DbType.Boolean).Value = iconInfo.System;
			cmd.Parameters.Add("@Value", DbType.Binary);
			// @Value is always added, so both statements still find the parameter even when the
			// icon has no image.
			if (iconInfo.Value != null) cmd.Parameters["@Value"].Value = iconInfo.Value.ImageToByteArray();

			cmd.Parameters.Add("@Name", DbType.String).Value = iconInfo.Name;
		}

		/// <summary>
		/// Decodes each row into an IconBase; System must read back as True or False text for
		/// bool.Parse.
		/// </summary>
		private static IconList DbToObjIcons(ref SQLiteDataReader dr)
		{
			var iconList = new IconList();

			while (dr.Read())
			{
				var icon = new IconBase
				{
					Id = new Guid(dr["Id"].ToString()),
					System = bool.Parse(dr["System"].ToString())
				};

			    // A NULL Value leaves the icon without an image.
			    if (dr["Value"] != DBNull.Value)
			    {
			        var bytearr = (byte[]) dr["Value"];
				    icon.Value = bytearr.ByteArrayToImage();
			    }
				icon.Name = dr["Name"].ToString();
				iconList.Add(icon);
			}

			return iconList;
		}

		//**************************************************************************************************
		//External Apps Funktions
		public override ExternalApp GetExternalAppById(int appId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Apps WHERE Id = @Id");
				    cmd.Connection = conn;
				    // Apps are keyed by an integer Id, unlike the Guid keys of the other tables.
				    cmd.Parameters.Add("@Id", DbType.Int32).Value = appId;

				    SQLiteDataReader dr = cmd.ExecuteReader();
				    ExternalAppList ret = DbToObjExternalApps(ref dr);

				    if (ret.Count > 0)
				    {
				        return ret[0];
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetExternalAppById"), ex);
			}

			return null;
		}

		/// <summary>
		/// Returns all external apps, or an empty list on an error.
		/// </summary>
		public override ExternalAppList GetAllExternalApps()
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Apps");
				    cmd.Connection = conn;

				    SQLiteDataReader dr = cmd.ExecuteReader();

				    return DbToObjExternalApps(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetAllExternalApps"), ex);
			}

			return new ExternalAppList();
		}

		public override int SaveOrUpdateExternalApp(ExternalApp appInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    int result = -1;
				    SQLiteCommand cmd;

					// An Id with no Apps row, for example 0 on a new app, leads to an INSERT.
					if (GetExternalAppById(appInfo.Id) != null)
					{
						cmd =
							new SQLiteCommand(
								"UPDATE Apps SET Name = @Name, Path = @Path, Args = @Args, UseCreds = @UseCreds, WorkingDir = @WorkingDir, Integrate = @Integrate, MinWaitTime = @MinWaitTime, MaxWaitTime = @MaxWaitTime, WaitForExit = @WaitForExit, MaxExitWaitTime = @MaxExitWaitTime, ShowInContext = @ShowInContext WHERE Id = @Id");
						result = 2;
					}
					else
					{
						// The INSERT leaves Id out, so the database assigns it, and appInfo.Id is
						// not updated with that new value here.
						cmd =
							new SQLiteCommand(
								"INSERT INTO Apps (Name, Path, Args, UseCreds, WorkingDir, Integrate, MinWaitTime, MaxWaitTime, WaitForExit, MaxExitWaitTime, ShowInContext) VALUES (@Name, @Path, @Args, @UseCreds, @WorkingDir, @Integrate, @MinWaitTime, @MaxWaitTime, @WaitForExit, @MaxExitWaitTime, @ShowInContext)");
						result = 1;
					}

					cmd.Connection = conn;
				    AddParamsExternalApp(appInfo, ref cmd);
				    cmd.ExecuteNonQuery();
				    return result;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveOrUpdateExternalApp"), ex);
			}

			return -1;
		}

		private static ExternalAppList DbToObjExternalApps(ref SQLiteDataReader dr)
		{
			var appList = new ExternalAppList();

			while (dr.Read())
			{
				// Column and property names differ in two places: MaxExitWaitTime fills
				// MaxEndWaitTime and ShowInContext fills ShowInContextmenu. Every numeric and flag
				// column must parse, or the whole list is lost to the caller's catch.
				ExternalApp app = new ExternalApp
				{
					Id = int.Parse(dr["Id"].ToString()),
					Name = dr["Name"].ToString(),
					Path = dr["Path"].ToString(),
					Args = dr["Args"].ToString(),
					UseCreds = bool.Parse(dr["UseCreds"].ToString()),
					WorkingDir = dr["WorkingDir"].ToString(),
					Integrate = bool.Parse(dr["Integrate"].ToString()),
					MinWaitTime = int.Parse(dr["MinWaitTime"].ToString()),
					MaxWaitTime = int.Parse(dr["MaxWaitTime"].ToString()),
					WaitForExit = bool.Parse(dr["WaitForExit"].ToString()),
					MaxEndWaitTime = int.Parse(dr["MaxExitWaitTime"].ToString()),
					ShowInContextmenu = bool.Parse(dr["ShowInContext"].ToString())
				};

			    appList.Add(app);
			}

			return appList;
		}

		/// <summary>
		/// Binds every Apps column, with the same name differences as the reader for MaxEndWaitTime
		/// and ShowInContextmenu.
		/// </summary>
		private static void AddParamsExternalApp(ExternalApp appInfo, ref SQLiteCommand cmd)
		{
			cmd.Parameters.Add("@Id", DbType.Int32).Value = appInfo.Id;
			cmd.Parameters.Add("@Name", DbType.String).Value = appInfo.Name;
			cmd.Parameters.Add("@Path", DbType.String).Value = appInfo.Path;
			cmd.Parameters.Add("@Args", DbType.String).Value = appInfo.Args;
			cmd.Parameters.Add("@UseCreds", DbType.Boolean).Value = appInfo.UseCreds;
			cmd.Parameters.Add("@WorkingDir", DbType.String).Value = appInfo.WorkingDir;
			cmd.Parameters.Add("@Integrate", DbType.Boolean).Value = appInfo.Integrate;
			cmd.Parameters.Add("@MinWaitTime", DbType.Int32).Value = appInfo.MinWaitTime;
			cmd.Parameters.Add("@MaxWaitTime", DbType.Int32).Value = appInfo.MaxWaitTime;
			cmd.Parameters.Add("@WaitForExit", DbType.Boolean).Value = appInfo.WaitForExit;
			cmd.Parameters.Add("@MaxExitWaitTime", DbType.Int32).Value = appInfo.MaxEndWaitTime;
			cmd.Parameters.Add("@ShowInContext", DbType.Boolean).Value = appInfo.ShowInContextmenu;
		}

		/// <summary>
		/// Empties the Apps table only. Link rows that still name these apps then load as null
		/// entries in the connection and folder app lists.
		/// </summary>
		public override bool RemoveAllExternalApps()
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Apps");
                    cmd.Connection = conn;
                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "RemoveAllExternalApps"), ex);
				return false;
			}
		}

		public override bool RemoveExternalApp(ExternalApp appInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Apps WHERE Id = @Id");

				    cmd.Parameters.Add("@Id", DbType.Int32).Value = appInfo.Id;
                    cmd.Connection = conn;
                    cmd.ExecuteNonQuery();

				    // Each link table is cleared in turn. No transaction is used, so an exception
				    // part way leaves the earlier deletes in place and returns false.
				    cmd.CommandText = "DELETE FROM ConnectionAppsAfter WHERE AppId = @Id";
				    cmd.ExecuteNonQuery();

				    cmd.CommandText = "DELETE FROM ConnectionAppsBefore WHERE AppId = @Id";
				    cmd.ExecuteNonQuery();

				    cmd.CommandText = "DELETE FROM FolderAppsAfter WHERE AppId = @Id";
				    cmd.ExecuteNonQuery();

				    cmd.CommandText = "DELETE FROM FolderAppsBefore WHERE AppId = @Id";
				    cmd.ExecuteNonQuery();
				    return true;
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "RemoveExternalApp"), ex);
			}

			return false;
		}

		//**************************************************************************************************
		//Plugin Funktions
		public override int SaveOrUpdatePlugin(string fileName)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

				    int result = -1;
				    SQLiteCommand cmd;
				    // GetPluginByName returns 0 for no match and -1 on an error; both are not
				    // above 0, so they take the INSERT path.
				    int id = GetPluginByName(fileName);

				    // For an existing plugin, the UPDATE writes back the same file name it was
				    // found by.
				    if (id > 0)
				    {
				        cmd = new SQLiteCommand("UPDATE Plugins SET File = @File WHERE Id = @Id");
				        cmd.Parameters.Add("@Id", DbType.Int32).Value = id;
				        result = 2;
				    }
				    else
				    {
				        cmd = new SQLiteCommand("INSERT INTO Plugins (File) VALUES (@File)");
				        result = 1;
				    }

					cmd.Connection = conn;
				    cmd.Parameters.Add("@File", DbType.String).Value = fileName;
				    cmd.ExecuteNonQuery();
				    return result;
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveOrUpdatePlugin"), ex);
			}

			return -1;
		}

		/// <summary>
		/// Returns the Id of the first plugin row with this file name, 0 when there is none, or -1
		/// on an error.
		/// </summary>
		public override int GetPluginByName(string fileName)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Plugins WHERE File = @File");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@File", DbType.String).Value = fileName;
				    SQLiteDataReader dr = cmd.ExecuteReader();

				    // Checked before Read so an empty result returns 0 instead of throwing on
				    // reading a missing row.
				    if (!dr.HasRows)
				        return 0;

				    dr.Read();
				    return int.Parse(dr["Id"].ToString());
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetPluginByName"), ex);
			}

			return -1;
		}

		/// <summary>
		/// Deletes every plugin row with this file name; true means only that the statement ran.
		/// </summary>
		public override bool RemovePlugin(string fileName)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Plugins WHERE File = @File");
                    cmd.Connection = conn;
                    cmd.Parameters.Add("@File", DbType.String).Value = fileName;
                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "RemovePlugin"), ex);
			}

			return false;
		}

		//**************************************************************************************************
		//Log Funktions
		public override bool WriteLog(LogEntry entry)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    // Inserts one log row; errors are passed to LogDbError and give false.
				    SQLiteCommand cmd = new SQLiteCommand("INSERT INTO Log (Class, Message, Date, Target) VALUES (@Class, @Message, @Date, @Target)");
				    cmd.Parameters.Add("@Class", DbType.String).Value = entry.Class;
				    cmd.Parameters.Add("@Message", DbType.String).Value = entry.Message;
				    cmd.Parameters.Add("@Date", DbType.DateTime).Value = entry.Date;
				    cmd.Parameters.Add("@Target", DbType.String).Value = entry.Target;
				    cmd.Connection = conn;
                    cmd.ExecuteNonQuery();
                    return true;
                }
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "WriteLog"), ex);
			}

			return false;
		}

		/// <summary>
		/// Returns the entries in the given range, or an empty list on error.
		/// </summary>
		public override LogList GetLogEntrys(DateTime start, DateTime end)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				    // Both bounds are exclusive: an entry stamped exactly at start or exactly at
				    // end is not returned.
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Log WHERE Date > @DateStart AND Date < @DateEnd");
				    cmd.Connection = conn;
				    cmd.Parameters.Add("@DateStart", DbType.DateTime).Value = start;
				    cmd.Parameters.Add("@DateEnd", DbType.DateTime).Value = end;

				    SQLiteDataReader dr = cmd.ExecuteReader();

				    return DbToObjLog(ref dr);
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetLogEntrys"), ex);
			}

			return new LogList();
		}

        /// <summary>
        /// Deletes entries strictly between start and end, with the same exclusive bounds as
        /// GetLogEntrys.
        /// </summary>
        public override bool DeleteLog(DateTime start, DateTime end)
        {
            try
            {
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Log WHERE Date > @DateStart AND Date < @DateEnd");
                    cmd.Connection = conn;
                    cmd.Parameters.Add("@DateStart", DbType.DateTime).Value = start;
                    cmd.Parameters.Add("@DateEnd", DbType.DateTime).Value = end;
                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "DeleteLog"), ex);
            }

        return false;
    }

        /// <summary>
        /// Deletes entries strictly older than end; an entry stamped exactly at end is kept.
        /// </summary>
        public override bool DeleteLog(DateTime end)
        {
            try
            {
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
                    SQLiteCommand cmd =
                        new SQLiteCommand("DELETE FROM Log WHERE Date < @DateEnd");
                    cmd.Connection = conn;
                    cmd.Parameters.Add("@DateEnd", DbType.DateTime).Value = end;
                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "DeleteLog"), ex);
            }

            return false;
        }

        /// <summary>
        /// Builds a LogEntry per row; Id must parse as an integer or the caller's catch returns an
        /// empty list.
        /// </summary>
        private static LogList DbToObjLog(ref SQLiteDataReader dr)
		{
			var logList = new LogList();

			while (dr.Read())
			{
				var entry = new LogEntry
				{
					Id = int.Parse(dr["Id"].ToString()), Class = dr["Class"].ToString(), Message = dr["Message"].ToString()
				};
				DateTime temp = new DateTime(1970, 1, 1);
				// TryParse overwrites temp even when it fails, so an unreadable date yields
				// DateTime.MinValue rather than the 1970 value set above.
				DateTime.TryParse(dr["Date"].ToString(), out temp);
				entry.Date = temp;
				entry.Target = dr["Target"].ToString();
				logList.Add(entry);
			}

			return logList;
		}

		//**************************************************************************************************
		//AppSettings Funktions
		public override Dictionary<string, string> ReadAppSettings()
		{
			// Created before the try, so the entries read before an error are still returned.
			Dictionary<string, string> ret = new Dictionary<string, string>();

			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				
				    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM AppSettings");
				    cmd.Connection = conn;

				    SQLiteDataReader dr = cmd.ExecuteReader();
				    while (dr.Read())
				    {
				        // Columns are read by position: the first is the key and the second the
				        // value. A duplicate key makes Dictionary.Add throw, and the result stops
				        // at the entries read so far.
				        ret.Add(dr[0].ToString(), dr[1].ToString());
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "ReadAppSettings"), ex);
			}

			return ret;
		}

		/// <summary>
		/// Replaces the whole AppSettings table with the dictionary. The DatabaseVersion row
		/// written by UpdateDatabaseVersion lives in this table, so it survives only if the
		/// dictionary contains it.
		/// </summary>
		public override bool WriteAppSettings(Dictionary<string, string> appSettings)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
				    conn.Open();
				
				    // Everything is deleted first, without a transaction; an error during the
				    // inserts leaves only the rows written so far and returns false.
				    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM AppSettings");
				    cmd.Connection = conn;
				    cmd.ExecuteNonQuery();

				    cmd.CommandText = "INSERT INTO AppSettings (Key, Value) VALUES (@Key, @Value)";
				    cmd.Parameters.Add("@Key", DbType.String);
				    cmd.Parameters.Add("@Value", DbType.String);

				    foreach (KeyValuePair<string, string> setting in appSettings)
				    {
				        cmd.Parameters["@Key"].Value = setting.Key;
				        cmd.Parameters["@Value"].Value = setting.Value;
				        cmd.ExecuteNonQuery();
				    }
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "WriteAppSettings"), ex);
				return false;
			}

			return true;
		}

		//************************************************************************************************
		//AutoKeySequence Funktions
		public override KeySequence GetKeySequenceById(Guid sequenceId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
					conn.Open();
					// The Guid is bound as the parameter; returns the first match or null.
					SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM KeySequences WHERE Id = @Id");
                    cmd.Connection = conn;
                    cmd.Parameters.Add("@Id", DbType.String).Value = sequenceId;

                    SQLiteDataReader dr = cmd.ExecuteReader();
                    var ret = DbToObjKeySequence(ref dr);

                    if (ret.Count > 0)
                    {
                        return ret[0];
                    }
                }
            }
            catch (Exception ex)
            {
                LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetKeySequenceById"), ex);
            }

            return null;
        }

        /// <summary>
        /// Returns all key sequences in no set order, or an empty list on error.
        /// </summary>
        public override KeySequenceList GetAllKeySequences()
        {
            try
            {
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM KeySequences");
                    cmd.Connection = conn;

                    SQLiteDataReader dr = cmd.ExecuteReader();

                    return DbToObjKeySequence(ref dr);
                }
            }
            catch (Exception ex)
            {
                LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetAllKeySequences"), ex);
            }

            return new KeySequenceList();
        }

        /// <summary>
        /// GetKeySequenceById picks UPDATE (2) or INSERT (1); -1 means an error was logged.
        /// </summary>
        public override int SaveOrUpdateKeySequence(KeySequence sequenceInfo)
        {
            try
            {
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

					int result = -1;
                    SQLiteCommand cmd;

					// The lookup opens a second connection while this one is open.
					if (GetKeySequenceById(sequenceInfo.Id) != null)
					{
						cmd = new SQLiteCommand("UPDATE KeySequences SET Name = @Name, Description = @Description, Sequence = @Sequence, ConnectionTypeId = @ConnectionTypeId WHERE Id = @Id");
						result = 2;
					}
					else
					{
						cmd = new SQLiteCommand("INSERT INTO KeySequences (Id, Name, Description, Sequence, ConnectionTypeId) VALUES (@Id, @Name, @Description, @Sequence, @ConnectionTypeId)");
						result = 1;
					}

					cmd.Connection = conn;
                    AddParamsKeySequence(sequenceInfo, ref cmd);
                    cmd.ExecuteNonQuery();
                    return result;
                }
            }
            catch (Exception ex)
            {
                LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveOrUpdateKeySequence"), ex);
            }

            return -1;
        }

        /// <summary>
        /// Guid.Parse throws on Id or ConnectionTypeId text that is not a Guid, which empties the
        /// caller's result through its catch.
        /// </summary>
        private static KeySequenceList DbToObjKeySequence(ref SQLiteDataReader dr)
        {
            var keySequenceList = new KeySequenceList();

            while (dr.Read())
            {
                var seq = new KeySequence();
                seq.Id = Guid.Parse(dr["Id"].ToString());
                seq.Name = dr["Name"].ToString();
                seq.Description = dr["Description"].ToString();
                seq.Sequence = dr["Sequence"].ToString();
                seq.ConnectionType = Guid.Parse(dr["ConnectionTypeId"].ToString());

                keySequenceList.Add(seq);
            }

            return keySequenceList;
        }

        /// <summary>
        /// Binds the Guid values directly, without the uppercasing used for connections and
        /// folders.
        /// </summary>
        private static void AddParamsKeySequence(KeySequence sequenceInfo, ref SQLiteCommand cmd)
        {
            cmd.Parameters.Add("@Id", DbType.String).Value = sequenceInfo.Id;
            cmd.Parameters.Add("@Name", DbType.String).Value = sequenceInfo.Name;
            cmd.Parameters.Add("@Description", DbType.String).Value = sequenceInfo.Description;
            cmd.Parameters.Add("@Sequence", DbType.String).Value = sequenceInfo.Sequence;
            cmd.Parameters.Add("@ConnectionTypeId", DbType.String).Value = sequenceInfo.ConnectionType;
        }

        /// <summary>
        /// Empties the KeySequences table; true means the statement ran.
        /// </summary>
        public override bool RemoveAllKeySequences()
        {
            try
            {
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM KeySequences");
                    cmd.Connection = conn;
                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "RemoveAllKeySequences"), ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes the sequence with this Id; true even if no row matched.
        /// </summary>
        public override bool RemoveKeySequence(KeySequence sequenceInfo)
        {
            try
            {
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM KeySequences WHERE Id = @Id");

                    cmd.Parameters.Add("@Id", DbType.String).Value = sequenceInfo.Id;
                    cmd.Connection = conn;
                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "RemoveKeySequence"), ex);
            }

            return false;
        }

		/// <summary>
		/// Configurations hold one row per configuration type, keyed by the type Guid; returns that
		/// row's object or null.
		/// </summary>
		public override ConfigurationBase GetConfigurationById(Guid typeId)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();
					// NOCASE lets the bound Guid match the stored Id whatever its letter case.
					SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Configurations WHERE Id = @Id COLLATE NOCASE");
					cmd.Connection = conn;
					cmd.Parameters.Add("@Id", DbType.String).Value = typeId;

					SQLiteDataReader dr = cmd.ExecuteReader();
					var ret = DbToObjConfiguration(ref dr);

					if (ret.Count > 0)
					{
						return ret[0];
					}
				}
			}
			catch (Exception ex)
			{
				LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetConfigurationById"), ex);
			}

			return null;
		}

		/// <summary>
		/// For each row, ConfigTypes.GetByType builds the object from the Id, then the stored bytes
		/// are applied. Rows whose type yields null are left out without a message.
		/// </summary>
		private ConfigurationList DbToObjConfiguration(ref SQLiteDataReader dr)
		{
			var configList = new ConfigurationList();

			while (dr.Read())
			{
				// The Id column is the configuration type itself, not a separate record id.
				Guid type = new Guid(dr["Id"].ToString().ToUpper());
				ConfigurationBase config = ConfigTypes.GetByType(type, true);

				if (config != null)
				{
					if (dr["BinVal"] != DBNull.Value)
					{
						config.SetBinSettings((byte[])dr["BinVal"]);
					}

					configList.Add(config);
				}
			}

			return configList;
		}

		private static void AddParamsSettings(ConfigurationBase settingsInfo, ref SQLiteCommand cmd)
		{
			cmd.Parameters.Add("@Id", DbType.String).Value = settingsInfo.ConfigurationType;
			cmd.Parameters.Add("@BinVal", DbType.Binary).Value = settingsInfo.GetBinSettings();
		}

		/// <summary>
		/// Inserts or updates the row for configInfo's type; returns 1, 2 or -1 like the other save
		/// methods.
		/// </summary>
		public override int SaveOrUpdateConfiguration(ConfigurationBase configInfo)
		{
			try
			{
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    int result = -1;
                    const string cmdInsert = "INSERT INTO Configurations (Id, BinVal) VALUES (@Id, @BinVal)";
                    const string cmdUpdate = "UPDATE Configurations SET BinVal = @BinVal WHERE Id = @Id";
                    SQLiteCommand cmd;

                    // The type Guid serves as the row key, so each configuration type has at most
                    // one row through this method.
                    if (GetConfigurationById(configInfo.ConfigurationType) != null)
                    {
                        cmd = new SQLiteCommand(cmdUpdate);
                        result = 2;
                    }
                    else
                    {
                        cmd = new SQLiteCommand(cmdInsert);
                        result = 1;
                    }

                    cmd.Connection = conn;

                    AddParamsSettings(configInfo, ref cmd);
                    cmd.ExecuteNonQuery();
                    return result;
                }
            }
            catch (Exception ex)
            {
                LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "SaveOrUpdateConfiguration"), ex);
            }

            return -1;
        }

        /// <summary>
        /// Returns all stored configurations whose type ConfigTypes knows, or an empty list on
        /// error.
        /// </summary>
        public override ConfigurationList GetAllConfigurations()
        {
            try
            {
                using (SQLiteConnection conn = GetConnection()){
                    conn.Open();

                    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Configurations");
                    cmd.Connection = conn;
                    SQLiteDataReader dr = cmd.ExecuteReader();

                    return DbToObjConfiguration(ref dr);
                }
            }
            catch (Exception ex)
            {
                LogDbError(DbMessageType.Error, string.Format(DbProvider.strFunctionError, "GetAllConfigurations"), ex);
            }

            return new ConfigurationList();
        }
    }
}
