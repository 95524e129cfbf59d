/*
 * List of credentials with lookups by type and by Id that skip null entries, and that can return a
 * fresh default instance of the matching concrete class instead of the stored one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
	[Serializable()]
	public class CredentialList :List<CredentialBase>
	{
		public CredentialBase GetByType(Guid typeId, Boolean newInstance = false)
		{
			foreach (var credential in this)
			{
				
				if (credential == null || !credential.CredentialType.Equals(typeId))
					continue;
				// newInstance gives an empty object of the same class, not a copy of the stored
				// values.
				if (newInstance)
					return (CredentialBase)Activator.CreateInstance(credential.GetType());
				return credential;
			}
			return null;
		}

		public CredentialList GetAllByType(Guid typeId, Boolean newInstance)
		{
			var newCL = new CredentialList();
			foreach (var credential in this)
			{

				if (!credential.CredentialType.Equals(typeId))
					continue;
				if (newInstance)
					newCL.Add((CredentialBase) Activator.CreateInstance(credential.GetType()));
				else
					newCL.Add(credential);
			}
			return newCL;
		}

		public CredentialBase GetById(Guid credId, Boolean newInstance)
		{
			foreach (var credential in this)
			{
				if (credential == null)
					continue;
				if (!credential.Id.Equals(credId))
					continue;
				
				if (newInstance)
					return (CredentialBase)Activator.CreateInstance(credential.GetType());
				return credential;
			}
			return null;
		}

		public bool RemoveById(Guid credId)
		{
			foreach (var credential in this)
			{
			    if (credential == null)
			    {
			        Remove(credential);
			        // Removing inside foreach invalidates the enumerator, so after dropping a null
			        // entry the search starts over on the changed list.
			        return RemoveById(credId);
			    }
		        if (!credential.Id.Equals(credId))
					continue;
		        Remove(credential);
				return true;
			}
			return false;
		}
	}
}
