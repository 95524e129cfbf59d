/*
 * Abstract base for stored credentials of every type. It holds name, user, password, domain and an
 * optional binary part, and it creates fresh or copied instances of the concrete type through
 * reflection.
 */
using System;
using System.Security;
using System.Text.RegularExpressions;
using Ixvivel.RdpManager.Interface;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
	[Serializable()]
    public abstract class CredentialBase
	{
		public static Guid InheritId = new Guid("{3338AF54-19FB-4875-B752-8B6F035764D6}");

		public abstract Guid CredentialType{ get; }

		/// <summary>
		/// Needs a public parameterless constructor on the concrete type; the new instance gets
		/// only a fresh Id.
		/// </summary>
		public CredentialBase CreateEmpty() {
			var instance = (CredentialBase)Activator.CreateInstance(GetType());
			instance.Id = Guid.NewGuid();
			return instance;
		}

        /// <summary>
        /// Create a Copy of the current instance
        /// </summary>
        /// <returns></returns>
        public virtual CredentialBase Copy()
        {
	        // The copy gets a new Id, while BinaryCredentials is the same object as in the source.
	        var c = CreateEmpty();
            c.Id = Guid.NewGuid();
            c.Name = this.Name;
            c.BinaryCredentials = this.BinaryCredentials;
            c.Domain = this.Domain;
            c.Group = this.Group;
            c.Password = this.Password;
            c.Username = this.Username;
            return c;
        }

        public string ConvertForSendKey(string input)
        {
            if (string.IsNullOrEmpty(input))
            return string.Empty;
            // Each of + ^ % ~ ( ) { } [ ] is wrapped in braces, the SendKeys escape form, so
            // "p+w{1}" becomes "p{+}w{{}1{}}". Null or empty input gives an empty string.
            input = Regex.Replace(input, @"[+^%~(){}\[\]]", @"{$0}");
            return input;
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
		
		public bool Group { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public BinaryCredentialBase BinaryCredentials { get; set; }

		public byte[] GetBinCredentials()
		{
			return Helper.GetByteArray(BinaryCredentials);
		}

		public void SetBinCredentials(byte[] buffer)
		{
			// A null buffer leaves the current BinaryCredentials in place.
			if (buffer == null) return;
			BinaryCredentials = (BinaryCredentialBase)Helper.GetClassFromByteArray(buffer);
		}
    }

	[Serializable()]
	public abstract class BinaryCredentialBase {
	}
}
