using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Ixvivel.Common.SystemEx
{
    /// <summary>
    /// Snapshot of the Allow and Deny rules on one file or folder that apply to the current Windows
    /// user, matched by the user's SID or one of the user's group SIDs. Flags are worked out when
    /// the object is built or Path is set, and are not re-read from disk afterwards.
    /// </summary>
    public class UserAccessRights
    {
        private FileInfo _pFileInfo;

        private readonly Dictionary<string, AccessRight> _pRights;

        private readonly WindowsIdentity _pUser;

        public UserAccessRights(string path)
        {
            // A missing path with no extension is reported as a folder and anything else as a
            // file. Neither exception carries the path.
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                if (string.IsNullOrEmpty(System.IO.Path.GetExtension(path)))
                {
                    throw new DirectoryNotFoundException();
                }
                throw new FileNotFoundException();
            }
            _pFileInfo = new FileInfo(path);
            _pUser = WindowsIdentity.GetCurrent();

            _pRights = new Dictionary<string, AccessRight>();
            // There is one slot per enum name, not per value. Alias pairs such as
            // ReadData/ListDirectory, WriteData/CreateFiles, AppendData/CreateDirectories and
            // ExecuteFile/Traverse become separate keys. Contains always sets both keys of a pair
            // together, so whichever alias name ToString returns finds the same state.
            foreach (string right in Enum.GetNames(typeof(FileSystemRights)))
            {
                _pRights.Add(right, new AccessRight());
            }
            // This must run after every key exists, because InitializeRights indexes the
            // dictionary without checking.
            InitializeRights();
        }

        /// <summary>Gets a value that indicates whether the current user has the specified FileSystemRights.AppendData permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanAppendData
        {
            get
            {
                // A matching Deny rule wins over any Allow rule, whatever the order of the rules.
                // Every Can property below follows the same rule.
                if (_pRights[FileSystemRights.AppendData.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.AppendData.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified FileSystemRights.ChangePermissions permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanChangePermissions
        {
            get
            {
                if (_pRights[FileSystemRights.ChangePermissions.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.ChangePermissions.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified FileSystemRights.AppendData permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanCreateDirectories
        {
            get
            {
                // CreateDirectories has the same enum value as AppendData, so this check gives the
                // same answer as checking CreateDirectories.
                if (_pRights[FileSystemRights.AppendData.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.AppendData.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified FileSystemRights.WriteData permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanCreateFiles
        {
            get
            {
                // CreateFiles has the same enum value as WriteData.
                if (_pRights[FileSystemRights.WriteData.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.WriteData.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified FileSystemRights.Delete permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanDelete
        {
            get
            {
                if (_pRights[FileSystemRights.Delete.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.Delete.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified FileSystemRights.DeleteSubdirectoriesAndFiles permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanDeleteSubdirectoriesAndFiles
        {
            get
            {
                if (_pRights[FileSystemRights.DeleteSubdirectoriesAndFiles.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.DeleteSubdirectoriesAndFiles.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.ExecuteFile"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanExecuteFile
        {
            get
            {
                if (_pRights[FileSystemRights.ExecuteFile.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.ExecuteFile.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.FullControl"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanFullControl
        {
            get
            {
                // True only if a single rule carries every FullControl bit. Several rules that
                // cover all the bits between them do not count.
                if (_pRights[FileSystemRights.FullControl.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.FullControl.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.ReadData"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanListDirectory
        {
            get
            {
                // ListDirectory has the same enum value as ReadData.
                if (_pRights[FileSystemRights.ReadData.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.ReadData.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.Modify"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanModify
        {
            get
            {
                if (_pRights[FileSystemRights.Modify.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.Modify.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.Read"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanRead
        {
            get
            {
                // Read is a combination of rights. A rule granting only ReadData leaves this false
                // while CanReadData is true.
                if (_pRights[FileSystemRights.Read.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.Read.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.ReadAndExecute"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanReadAndExecute
        {
            get
            {
                if (_pRights[FileSystemRights.ReadAndExecute.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.ReadAndExecute.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.ReadAttributes"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanReadAttributes
        {
            get
            {
                if (_pRights[FileSystemRights.ReadAttributes.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.ReadAttributes.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.ReadData"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanReadData
        {
            get
            {
                if (_pRights[FileSystemRights.ReadData.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.ReadData.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.ReadExtendedAttributes"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanReadExtendedAttributes
        {
            get
            {
                if (_pRights[FileSystemRights.ReadExtendedAttributes.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.ReadExtendedAttributes.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.ReadPermissions"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanReadPermissions
        {
            get
            {
                if (_pRights[FileSystemRights.ReadPermissions.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.ReadPermissions.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.Synchronize"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanSynchronize
        {
            get
            {
                if (_pRights[FileSystemRights.Synchronize.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.Synchronize.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.TakeOwnership"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanTakeOwnership
        {
            get
            {
                if (_pRights[FileSystemRights.TakeOwnership.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.TakeOwnership.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.ExecuteFile"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanTraverse
        {
            get
            {
                // Traverse has the same enum value as ExecuteFile.
                if (_pRights[FileSystemRights.ExecuteFile.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.ExecuteFile.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified FileSystemRights.Write permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanWrite
        {
            get
            {
                if (_pRights[FileSystemRights.Write.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.Write.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified FileSystemRights.WriteAttributes permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanWriteAttributes
        {
            get
            {
                if (_pRights[FileSystemRights.WriteAttributes.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.WriteAttributes.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified <see cref="FileSystemRights.WriteData"/> permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanWriteData
        {
            get
            {
                if (_pRights[FileSystemRights.WriteData.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.WriteData.ToString()].Allow;
            }
        }

        /// <summary>Gets a value that indicates whether the current user has the specified FileSystemRights.WriteExtendedAttributes permission.</summary>
        /// <returns>true if the user has the specified file system rights; otherwise, false.</returns>
        public bool CanWriteExtendedAttributes
        {
            get
            {
                if (_pRights[FileSystemRights.WriteExtendedAttributes.ToString()].Deny)
                {
                    return false;
                }
                return _pRights[FileSystemRights.WriteExtendedAttributes.ToString()].Allow;
            }
        }

        public string Path
        {
            get
            {
                return _pFileInfo.FullName;
            }
            set
            {
                _pFileInfo = new FileInfo(value);
                // Unlike the constructor, the setter does not check that the path exists before
                // reading its access rules.
                ResetRights();
                InitializeRights();
            }
        }
        private static bool Contains(string right, FileSystemAccessRule rule)
        {
            // The name always comes from Enum.GetNames, so Parse cannot fail here.
            FileSystemRights checkRight = (FileSystemRights)Enum.Parse(typeof(FileSystemRights), right);
            // For an Allow rule, all bits of the right must be present in this one rule. For
            // example, Read needs ReadData, ReadAttributes, ReadExtendedAttributes and
            // ReadPermissions together. A Deny rule on any bit of the right denies the right.
            if (AccessControlType.Deny == rule.AccessControlType)
            {
                return (checkRight & rule.FileSystemRights) != 0;
            }
            return (checkRight & rule.FileSystemRights) == checkRight;
        }

        public string GetAllowedRights()
        {
            return GetRights(true);
        }

        public string GetDeniedRights()
        {
            return GetRights(false);
        }

        /// <summary>
        /// Returns the Can properties whose value equals rightState, without the "Can" prefix and
        /// separated by "; ", for example "Read; ReadData". Alias properties such as ListDirectory
        /// and ReadData are both listed. Returns an empty string when none match.
        /// </summary>
        private string GetRights(bool rightState)
        {
            System.Text.StringBuilder rights = new System.Text.StringBuilder();
            // Every public property whose name starts with "Can" is picked up, so a new Can
            // property is listed without further changes. Path is left out by the prefix.
            foreach (System.Reflection.PropertyInfo info in GetType().GetProperties())
            {
                if (info.Name.StartsWith("Can") && info.CanRead)
                {
                    bool value;
                    // A bool getter yields "True" or "False", which TryParse reads back.
                    if (bool.TryParse(info.GetValue(this, null).ToString(), out value) && value == rightState)
                    {
                        rights.Append(info.Name.Substring(3) + "; ");
                    }
                }
            }
            // Drops the trailing "; ". The length check keeps an empty result as "".
            if (rights.Length > 2)
            {
                rights.Remove(rights.Length - 2, 2);
            }
            return rights.ToString();
        }

        private void InitializeRights()
        {
            // Without a user SID nothing can be matched, so every Can property stays false after
            // construction.
            if (_pUser.User == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(Path))
            {
                ResetRights();
                return;
            }

            // Reads both explicit and inherited rules. Identities come back as SecurityIdentifier
            // so they can be compared with the SIDs from WindowsIdentity.User and Groups.
            AuthorizationRuleCollection rules = _pFileInfo.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
            for (int i = 0; i <= rules.Count - 1; i++)
            {
                FileSystemAccessRule rule = (FileSystemAccessRule)(object)rules[i];
                if (rule == null)
                {
                    return;
                }

                // This first pass matches rules for the user; the group pass below writes to the
                // same flags. A Deny given to any of the user's groups therefore overrides an
                // Allow given to the user, and the other way round.
                if (_pUser.User.Equals(rule.IdentityReference))
                {
                    foreach (string right in Enum.GetNames(typeof(FileSystemRights)))
                    {
                        if (Contains(right, rule))
                        {
                            // Allow and Deny are recorded separately. The Can getters apply the
                            // precedence, so rule order does not matter.
                            if (AccessControlType.Deny == rule.AccessControlType)
                            {
                                _pRights[right].Deny = true;
                            }
                            else
                            {
                                _pRights[right].Allow = true;
                            }
                        }
                    }
                }
            }

            IdentityReferenceCollection groups = _pUser.Groups;
            if (groups == null)
            {
                return;
            }
            for (int groupIndex = 0; groupIndex <= groups.Count - 1; groupIndex++)
            {
                for (int ruleIndex = 0; ruleIndex <= rules.Count - 1; ruleIndex++)
                {
                    FileSystemAccessRule rule = (FileSystemAccessRule)(object)rules[ruleIndex];
                    if (rule == null)
                    {
                        return;
                    }

                    if (groups[groupIndex].Equals(rule.IdentityReference))
                    {
                        foreach (string right in Enum.GetNames(typeof(FileSystemRights)))
                        {
                            if (Contains(right, rule))
                            {
                                if (AccessControlType.Deny == rule.AccessControlType)
                                {
                                    _pRights[right].Deny = true;
                                }
                                else
                                {
                                    _pRights[right].Allow = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears both flags for every key. It is called when Path is set and when Path is empty.
        /// </summary>
        private void ResetRights()
        {
            foreach (KeyValuePair<string, AccessRight> pair in _pRights)
            {
                AccessRight right = pair.Value;
                right.Allow = false;
                right.Deny = false;
            }
        }

        /// <summary>
        /// Holds the Allow and Deny state of one right. When both are true, the getters treat the
        /// right as denied.
        /// </summary>
        private class AccessRight
        {
            private bool _pAllow;

            private bool _pDeny;

            public bool Deny
            {
                get
                {
                    return _pDeny;
                }
                set
                {
                    _pDeny = value;
                }
            }

            public bool Allow
            {
                get
                {
                    return _pAllow;
                }
                set
                {
                    _pAllow = value;
                }
            }
        }
    }
}
