/*
 * Holds the registered views and finds them by view type or connection. GetByType returns a new
 * instance of the first matching view's class, not the stored object. GetByConnectionId skips
 * disposed views and, unless uniqueId is Guid.Empty, also matches UniqueID. RemoveById removes
 * only the first match and returns right away, since changing the list inside foreach would throw
 * on the next step.
 */
using System;
using System.Collections.Generic;

namespace Ixvivel.RdpManager.Interface.AppObjects
{
    public class ViewList : List<ViewBase>
    {
        public ViewBase GetByType(Guid typeId)
        {
            foreach (var item in this)
            {
                if (item.ViewType.Equals(typeId))
                {
                    return (ViewBase) Activator.CreateInstance(item.GetType());
                }
            }

            return null;
        }

        public ViewBase GetByConnectionId(Guid connId, Guid uniqueId = default(Guid))
        {
            foreach (var item in this)
            {
                if (!item.ConnInfo.Id.Equals(connId))
                    continue;

                if (item.IsDisposed)
                    continue;

                if (!item.UniqueID.Equals(uniqueId) && !uniqueId.Equals(Guid.Empty))
                    continue;

                return item;
            }

            return null;
        }

        public bool RemoveById(Guid connId)
        {
            foreach (var item in this)
            {
                if (!item.ConnInfo.Id.Equals(connId))
                    continue;

                Remove(item);

                return true;
            }

            return false;
        }
    }
}
