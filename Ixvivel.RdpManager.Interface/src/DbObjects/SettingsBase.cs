/*
 * Provides an abstract base for named settings records whose kind is identified by a Guid, and a
 * list type that finds and removes records by that kind or by Id. It also provides an empty
 * abstract base for the binary payload each record carries. A record keeps its payload as an
 * object and converts it to and from bytes through Helper's methods. New copies made through
 * CreateEmpty or Copy get a fresh Id.
 */
using System;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    #region Settings

    [Serializable]
    public abstract class SettingsBase
    {
        #region Properties

        public static Guid InheritId = new Guid("{E338AF54-19FB-4875-B752-8B6F035764D6}");

        public Guid Id { get; set; }

        public string Name { get; set; }

        public bool Group { get; set; }

        public BinarySettingsBase BinarySettings { get; set; }

        public abstract Guid SettingType { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates an object of the runtime subclass through its parameterless constructor, so
        /// every subclass needs one. The new object gets a new Id, and its other properties keep
        /// whatever that constructor sets.
        /// </summary>
        public SettingsBase CreateEmpty()
        {
            var  settings = (SettingsBase)Activator.CreateInstance(GetType());
            settings.Id = Guid.NewGuid();
            return settings;
        }

        /// <summary>
        /// Copies Name and Group by value. BinarySettings is assigned by reference, so the copy and
        /// the source share one payload object, and changes to that object show in both.
        /// </summary>
        public virtual SettingsBase Copy()
        {
            var settings = CreateEmpty();
            settings.Id = Guid.NewGuid();
            settings.Name = Name;
            settings.Group = Group;
            settings.BinarySettings = BinarySettings;
            return settings;
        }

        public byte[] GetBinSettings()
        {
            return Helper.GetByteArray(BinarySettings);
        }

        /// <summary>
        /// A null buffer leaves the current payload in place. If the bytes turn into an object that
        /// is not a BinarySettingsBase, the cast throws.
        /// </summary>
        public void SetBinSettings(byte[] buffer)
        {
            if (buffer == null) return;
            BinarySettings = (BinarySettingsBase)Helper.GetClassFromByteArray(buffer);
        }

        #endregion

        #region CTOR DTOR

        protected SettingsBase()
        {

        }

        #endregion
    }

    [Serializable]
    public class SettingsList : System.Collections.Generic.List<SettingsBase>
    {
        /// <summary>
        /// Returns the first non-null entry, in list order, whose SettingType matches, or null when
        /// none does. With newInstance it instead returns a new object of that entry's class, made
        /// by the parameterless constructor rather than by CreateEmpty, so no new Id is assigned
        /// here.
        /// </summary>
        public SettingsBase GetByType(Guid typeId, bool newInstance = false)
        {
            foreach (var setting in this)
            {
                if (setting == null) continue;

                if (setting.SettingType.Equals(typeId))
                {
                    if (newInstance)
                    {
                        return (SettingsBase)Activator.CreateInstance(setting.GetType());
                    }
                    return setting;
                }
            }
            return null;
        }

        public SettingsList GetAllByType(Guid typeId, bool newInstance)
        {
            var retList = new SettingsList();
            foreach (var setting in this)
            {
                if (setting == null) continue;

                if (setting.SettingType.Equals(typeId))
                {
                    // With newInstance, each match adds a fresh instance instead of the stored
                    // setting.
                    if (newInstance)
                    {
                        retList.Add((SettingsBase)Activator.CreateInstance(setting.GetType()));
                    }
                    else retList.Add(setting);
                }
            }
            return retList;
        }

        public SettingsBase GetById(Guid settId, bool newInstance)
        {

            foreach (var setting in this)
            {
                if (setting == null) continue;

                if (setting.Id.Equals(settId))
                {
                    if (newInstance)
                    {
                        return (SettingsBase)Activator.CreateInstance(setting.GetType());
                    }
                    return setting;
                }
            }
            return null;
        }

        /// <summary>
        /// A null entry is removed and the search restarts through recursion, because the list
        /// changed under the enumerator. Every null met before the match is removed this way. Only
        /// the first entry with a matching Id is removed, and the method returns right after
        /// Remove, so the enumerator is not advanced again.
        /// </summary>
        public bool RemoveById(Guid settId)
        {

            foreach (var setting in this)
            {
                if (setting == null)
                {
                    Remove(setting);
                    return RemoveById(settId);
                }

                if (setting.Id.Equals(settId))
                {
                    Remove(setting);
                    return true;
                }
            }
            return false;
        }
    }

    [Serializable]
    public abstract class BinarySettingsBase
    {
        protected BinarySettingsBase()
        {
            
        }
    }

    #endregion
}
