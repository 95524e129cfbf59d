/*
 * Serializable list of configuration objects, with lookups keyed by each item's ConfigurationType
 * Guid. GetByType and GetById run the same comparison, so both return the first item whose
 * ConfigurationType equals the argument, or null when none does. With newInstance set, a lookup
 * returns a fresh default-constructed object of the matched item's runtime type instead of the
 * stored item.
 */
using System;
using System.Collections.Generic;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    [Serializable]
    public class ConfigurationList : List<ConfigurationBase>
    {
        public ConfigurationBase GetByType(Guid typeId, bool newInstance)
        {
            foreach (var item in this)
            {
                if (item == null) continue;

                if (item.ConfigurationType.Equals(typeId))
                {
                    if (newInstance)
                    {
                        // Activator.CreateInstance needs a public parameterless constructor on the
                        // concrete type, and the new object is not populated from the stored item.
                        return (ConfigurationBase) Activator.CreateInstance(item.GetType());
                    }
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Collects every match in list order and returns an empty list when nothing matches.
        /// </summary>
        public ConfigurationList GetAllByType(Guid typeId, bool newInstance)
        {
            var list = new ConfigurationList();
            foreach (var item in this)
            {
                if (item.ConfigurationType.Equals(typeId))
                {
                    if (newInstance)
                    {
                        list.Add((ConfigurationBase) Activator.CreateInstance(item.GetType()));
                    }
                    else list.Add(item);
                }
            }

            return list;
        }

        public ConfigurationBase GetById(Guid settId, bool newInstance)
        {
            foreach (var item in this)
            {
                if (item == null) continue;

                if (item.ConfigurationType.Equals(settId))
                {
                    if (newInstance)
                    {
                        return (ConfigurationBase)Activator.CreateInstance(item.GetType());
                    }
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Returning right after Remove ends the foreach before the enumerator can see the changed
        /// list; only the first match is removed.
        /// </summary>
        public bool RemoveById(Guid settId)
        {
            foreach (var item in this)
            {
                if (item.ConfigurationType.Equals(settId))
                {
                    Remove(item);
                    return true;
                }
            }

            return false;
        }
    }
}
