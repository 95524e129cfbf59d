using System;
using System.Collections.Generic;
using System.IO;
using Ixvivel.RdpManager.Interface.DbObjects;
using Ixvivel.RdpManager.Resources;

namespace Ixvivel.RdpManager.Controller
{
    /// <summary>
    /// One entry in the saved list of sessions to reopen; XmlSerializer persists every public
    /// read/write property.
    /// </summary>
    [Serializable]
    public class ReconnectInfo
    {
        #region public Properties

        public Guid ConnectionId { get; set; }

        /// <summary>
        /// Settings to use for quickconnect.
        /// </summary>
        public Guid SettingId { get; set; }

        /// <summary>
        /// Credential to use for quickconnect.
        /// </summary>
        public Guid CredentialId { get; set; }

        /// <summary>
        /// ConnectionInfo
        /// </summary>
        public ConnectionBase ConnInfo { get; set; }

        /// <summary>
        /// IsQuickConnect
        /// </summary>
        public bool IsQuickConnect { get; set; }

        /// <summary>
        /// Target to use for quickconnect.
        /// </summary>
        public string QuickConnectTarget { get; set; }

        /// <summary>
        /// Type of QuickConnect.
        /// </summary>
        public Guid QuickConnectType { get; set; }


        /// <summary>
        /// Get the name of the connection
        /// </summary>
        public string Name
        {
            // Read-only, so XmlSerializer never writes it; it is rebuilt from the other properties
            // after loading.
            get
            {
                // A quick-connect entry is named from its target even when ConnInfo is also set.
                if (IsQuickConnect)
                {
                    return "[QC] - " + QuickConnectTarget;
                }
                else if (ConnInfo != null)
                {
                    return ConnInfo.Name;
                }
                // Neither a quick-connect nor a connection object: the name is empty rather than
                // null.
                return String.Empty;
            }
        }

        #endregion public Properties
    }


    /// <summary>
    /// List of sessions to reopen, stored as one XML string.
    /// </summary>
    [Serializable]
    public class ReconnectInfos : List<ReconnectInfo>
    {
        /// <summary>
        /// Remove ReconnectInfo from List by connection Id
        /// </summary>
        /// <param name="connId">connection id</param>
        public void RemoveByConnId(Guid connId)
        {
            // Returning right after Remove matters: going on with the foreach after changing the
            // list would throw. Only the first entry with that id is removed.
            foreach (var info in this)
            {
                if (info.ConnectionId.Equals(connId))
                {
                    Remove(info);
                    return;
                }
            }
        }

        /// <summary>
        /// Deserialize class from xml
        /// </summary>
        /// <param name="xmlData">xml document</param>
        /// <returns>class</returns>
        public static ReconnectInfos LoadClassFromXml(string xmlData)
        {
            // The null guard lets the reader be built and closed in finally even when there is no
            // data.
            TextReader tr = new StringReader(xmlData ?? String.Empty);
            try
            {
                // Null or empty data skips deserializing and falls through to an empty list.
                if (!String.IsNullOrEmpty(xmlData))
                {
                    var s = new System.Xml.Serialization.XmlSerializer(typeof(ReconnectInfos));
                    // Malformed XML throws here; the empty catch turns that into an empty list, so
                    // a bad file loses the saved list without an error.
                    return ((ReconnectInfos)(s.Deserialize(tr)));
                }
            }
            catch (Exception) { }
            finally
            {
                tr.Close();
            }
            return new ReconnectInfos();
        }

        /// <summary>
        /// Serialize class to xml
        /// </summary>
        /// <returns>xml document</returns>
        public string SaveClassToXml()
        {
            try
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ReconnectInfos));
                using (StringWriter textWriter = new StringWriter())
                {
                    serializer.Serialize(textWriter, this);
                    return textWriter.ToString();
                }
            }
            catch (Exception)
            {
                // Failure gives an empty string, which LoadClassFromXml reads back as an empty
                // list.
                return String.Empty;
            }
        }
    }
}
