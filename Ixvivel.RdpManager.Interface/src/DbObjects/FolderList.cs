/*
 * List of folders with a linear lookup: GetItemById returns the first folder whose Id matches, or
 * null when none does.
 */
using System;
using System.Collections.Generic;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    public class FolderList : List<Folder>
    {
        public Folder GetItemById(Guid id)
        {
            foreach (Folder item in this)
            {
                if (item.Id.Equals(id))
                {
                    return item;
                }
            }
            return null;
        }
    }
}
