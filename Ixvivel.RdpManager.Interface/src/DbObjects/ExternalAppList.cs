/*
 * Serializable list of external application entries with an associated target connection; entries
 * are found and removed by their int Id.
 */
using System;
using System.Collections.Generic;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    [Serializable]
    public class ExternalAppList : List<ExternalApp>
    {
        public ConnectionBase Target { get; set; }

        public bool Execute(int id)
        {
            return true;
        }

        /// <summary>
        /// Skips null entries and returns the first entry with the given Id, or null.
        /// </summary>
        public ExternalApp GetById(int id)
        {
            foreach (var item in this)
            {
                if (item == null) continue;

                if (item.Id.Equals(id))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns immediately after Remove, so only the first match is removed and the foreach
        /// never resumes over the changed list.
        /// </summary>
        public bool RemoveById(int appId)
        {
            foreach (var item in this)
            {
                if (item.Id.Equals(appId))
                {
                    Remove(item);
                    return true;
                }
            }

            return false;
        }
    }
}
