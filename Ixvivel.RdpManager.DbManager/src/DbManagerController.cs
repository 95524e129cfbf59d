/*
 * Run resets its result, loads the schema and the provider from the tool's folder, initializes the
 * provider on DbPath without encryption and has it apply Action. Messages from the static
 * BaseDb.OnDbValidationMessage, from the provider's OnDbError and from Run itself all pass through
 * WriteMessage. WriteMessage logs each one, counts errors, clears Succeeded on a fatal one and
 * raises OnMessage, and exceptions become fatal messages.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources.Mui;
using NLog;

namespace Ixvivel.RdpManager.DbManager
{
    /// <summary>
    /// Runs one ValidationActions step of a database provider with the schema of DbSchema.xml
    /// beside the tool, and hands on every message the provider reports.
    /// </summary>
    public class DbManagerController
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private const string SchemaFileName = "DbSchema.xml";

        /// <summary>
        /// The tool's own folder, which holds the schema and the providers.
        /// </summary>
        private static readonly string ToolDirectory = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Raised after the message is logged and counted, so handlers already see the updated
        /// ErrorCount and Succeeded.
        /// </summary>
        public event BaseDb.DbValidationMessage OnMessage;

        public DbManagerController()
        {
            Action = ValidationActions.Validate;
        }

        #region *** Properties ***
        /// <summary>
        /// A null value makes Path.Combine in LoadProvider throw, which Run turns into a fatal
        /// message.
        /// </summary>
        public string ProviderFile { get; set; }
        public ValidationActions Action { get; set; }
        public string DbPath { get; set; }
        public bool Succeeded { get; private set; }
        public int ErrorCount { get; private set; }
        #endregion

        #region *** Public methods ***
        public static ValidationObject LoadSchema()
        {
            using (var reader = File.OpenRead(Path.Combine(ToolDirectory, SchemaFileName)))
            {
                return (ValidationObject)new XmlSerializer(typeof(ValidationObject)).Deserialize(reader);
            }
        }

        /// <summary>
        /// The program's way: the first type of the provider assembly whose BaseType is BaseDb.
        /// </summary>
        public static BaseDb LoadProvider(string providerFile)
        {
            var dbAssembly = Assembly.LoadFile(Path.Combine(ToolDirectory, providerFile));

            foreach (var type in dbAssembly.GetTypes())
            {
                // Only a direct subclass matches; a type deriving from BaseDb through another
                // class is skipped, and the first match in GetTypes order wins.
                if (type.BaseType == typeof(BaseDb))
                    return (BaseDb)Activator.CreateInstance(type);
            }

            throw new ApplicationException(MainLng.errDbInterfaceNotFound);
        }

        /// <summary>
        /// Returns false when the schema or the provider is missing, the action throws or the
        /// provider reports a fatal error.
        /// </summary>
        public bool Run()
        {
            var watch = Stopwatch.StartNew();
            Succeeded = true;
            ErrorCount = 0;
            // The event is static, so the handler is removed in finally; otherwise this controller
            // would keep receiving messages from later runs.
            BaseDb.OnDbValidationMessage += WriteMessage;

            try
            {
                if (!File.Exists(Path.Combine(ToolDirectory, SchemaFileName)))
                {
                    WriteMessage(DbMessageType.Fatal, Tools.DbManagerLogValidatorNotFound);
                }
                else
                {
                    var db = LoadProvider(ProviderFile);
                    db.OnDbError += DbError;
                    db.Initialize(DbPath, EncryptionTypes.NoEncryption, string.Empty, true);
                    db.UpdateSchema(LoadSchema(), Action, DbPath);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                WriteMessage(DbMessageType.Fatal, string.Format(Tools.DbManagerLogCommonError, ex.Message));
            }
            finally
            {
                BaseDb.OnDbValidationMessage -= WriteMessage;
            }

            // These calls go straight to WriteMessage, so the summary lines still reach OnMessage
            // after the handler is removed, and the count covers every message before them.
            WriteMessage(DbMessageType.Info, string.Format(Tools.DbManagerLogErrorsFound, ErrorCount));
            // Seconds to one decimal, e.g. 2.34 s shows as 2.3.
            WriteMessage(DbMessageType.Info, string.Format(Tools.DbManagerLogDbCheckDone, Math.Round(watch.Elapsed.TotalSeconds, 1)));
            return Succeeded;
        }
        #endregion

        #region *** Private methods ***
        private void DbError(DbMessageType type, string message, Exception ex, bool suppressMessage)
        {
            if (ex != null)
                Log.Error(ex);

            // Provider messages at or above Error become Fatal and so fail the run; lower levels
            // pass through unchanged.
            WriteMessage(type >= DbMessageType.Error ? DbMessageType.Fatal : type, message);
        }

        private void WriteMessage(DbMessageType type, string message)
        {
            // The NLog level is found by the member's name, so each DbMessageType name must also
            // be an NLog level name.
            Log.Log(LogLevel.FromString(type.ToString()), message);

            if (type >= DbMessageType.Error)
                ErrorCount++;
            if (type == DbMessageType.Fatal)
                Succeeded = false;

            OnMessage?.Invoke(type, message);
        }
        #endregion
    }
}
