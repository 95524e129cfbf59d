using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
	[Serializable()]
	public class ConnectionList :List<ConnectionBase>
	{
		public ConnectionBase GetByType(Guid typeId)
		{
			foreach (var co in this)
			{
				if (!co.ConnectionType.Equals(typeId))
					continue;
				return (ConnectionBase)Activator.CreateInstance(co.GetType());
			}
			return null;
		}

		public bool RemoveById(ConnectionBase connInfo)
		{
			foreach (var co in this)
			{
			    if (co == null)
			    {
			        Remove(co);
			        return RemoveById(connInfo);
			    }
		        if (!co.Id.Equals(connInfo.Id))
					continue;
				Remove(co);
				return true;
			}
			return false;
		}
	}
}
