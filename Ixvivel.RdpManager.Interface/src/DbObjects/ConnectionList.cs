using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
	[Serializable()]
	public class ConnectionList :List<ConnectionBase>, ITypedList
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

		/// <summary>
		/// A list control bound to the list reads the members of ConnectionBase, so entries of different protocols
		/// bind alike; without it Mono takes the members of the first entry's type and fails on the others.
		/// </summary>
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return TypeDescriptor.GetProperties(typeof(ConnectionBase));
		}

		public string GetListName(PropertyDescriptor[] listAccessors)
		{
			return GetType().Name;
		}
	}
}
