/*
 * Defines a serializable icon record holding an id, an image, a name and a system flag, plus a
 * list type for such records. GetIcon turns the stored image into a Windows icon. A set of static
 * getters builds preset system records whose ids are parsed from string constants, and
 * GetDefaultIcons gathers most of those presets into one IconList. Every getter builds a new
 * object on each call, so changing one result never alters a later one.
 */
using System;
using System.Drawing;
using Ixvivel.RdpManager.Resources;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    [Serializable]
    public class IconBase
    {
        public Guid Id { get; set; }
        public Image Value { get; set; }
        /// <summary>
        /// The constructor sets this false, and each preset getter below sets it true.
        /// </summary>
        public bool System { get; set; }
        public string Name { get; set; }

        public IconBase()
        {
            System = false;
        }

        /// <summary>
        /// Returns null when Value is null. Otherwise Value is cast to Bitmap and its icon handle
        /// is wrapped in an Icon. Any exception falls back to the shared server icon from the
        /// resources, for example the InvalidCastException thrown when Value is an image that is
        /// not a Bitmap.
        /// </summary>
        public Icon GetIcon()
        {
            Icon retIcon;

            if (Value != null)
            {
                try
                {
                    retIcon = Icon.FromHandle(((Bitmap)Value).GetHicon());
                }
                catch (Exception)
                {
                    retIcon = Icons.server;
                }
            }
            else
            {
                return null;
            }

            return retIcon;
        }

        #region DefaultImages

        /// <summary>
        /// Each preset getter parses its id with new Guid from a constant string, which throws a
        /// FormatException if that string is not a valid GUID. Every preset gets the same Name, so
        /// only the Id tells presets apart.
        /// </summary>
        public static IconBase ConnectionIcon
        {
            get
            {
                return new IconBase
                {
                    System = true,
                    Id = new Guid(Consts.IconConnectionDefault),
                    Value = Images.server,
                    Name = "Systemicon"
                };
            }
        }

        public static IconBase FolderIcon
        {
            get
            {
                return new IconBase
                {
                    System = true,
                    Id = new Guid(Consts.IconFolderDefault),
                    Value = Images.folder,
                    Name = "Systemicon"
                };
            }
        }

        public static IconBase ActiveConnection
        {
            get
            {
                return new IconBase
                {
                    System = true,
                    Id = new Guid(Consts.IconConnectionActive),
                    Value = Images.server_lightning,
                    Name = "Systemicon"
                };
            }
        }

        public static IconBase ReconnectActive
        {
            get
            {
                return new IconBase
                {
                    System = true,
                    Id = new Guid(Consts.IconReconnectOn),
                    Value = Images.reconnectStart,
                    Name = "Systemicon"
                };
            }
        }

        public static IconBase TreeRoot
        {
            get
            {
                return new IconBase
                {
                    System = true,
                    Id = new Guid(Consts.IconRoot),
                    Value = Images.nodeMain,
                    Name = "Systemicon"
                };
            }
        }

        public static IconBase DeletedFolder
        {
            get
            {
                return new IconBase
                {
                    System = true,
                    Id = new Guid(Consts.IconFolderDeleted),
                    Value = Images.folder_delete,
                    Name = "Systemicon"
                };
            }
        }

        /// <summary>
        /// This preset is built like the others, but GetDefaultIcons does not include it.
        /// </summary>
        public static IconBase Overview
        {
            get
            {
                return new IconBase
                {
                    System = true,
                    Id = new Guid(Consts.IconTreeOverview),
                    Value = Images.tabOverview,
                    Name = "Systemicon"
                };
            }
        }

        public static IconBase DeletedConnection
        {
            get
            {
                return new IconBase
                {
                    System = true,
                    Id = new Guid(Consts.IconConnectionDeleted),
                    Value = Images.server_delete,
                    Name = "Systemicon"
                };
            }
        }

        public static IconBase FoundFolder
        {
            get
            {
                return new IconBase
                {
                    System = true,
                    Id = new Guid(Consts.IconFolderFound),
                    Value = Images.folder_explore_16,
                    Name = "Systemicon"
                };
            }
        }

        /// <summary>
        /// Returns a fresh list of eight presets in this order, with TreeRoot first. Overview is
        /// left out, so code that needs it must read that getter directly.
        /// </summary>
        public static IconList GetDefaultIcons()
        {
            return new IconList
            {
                IconBase.TreeRoot,
                IconBase.FolderIcon,
                IconBase.ConnectionIcon,
                IconBase.ActiveConnection,
                IconBase.ReconnectActive,
                IconBase.DeletedFolder,
                IconBase.DeletedConnection,
                IconBase.FoundFolder,
            };
        }

        #endregion
    }

    /// <summary>
    /// Marked serializable like IconBase, so a whole list can be serialized together with its
    /// items.
    /// </summary>
    [Serializable]
    public class IconList : System.Collections.Generic.List<IconBase>
    {
    }
}
