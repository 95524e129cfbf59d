/*
 * Empty serializable holder that ConnectionBase.SaveConfig and LoadConfig write and read per
 * protocol.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixvivel.RdpManager.Interface.DbObjects{
	[Serializable()]
	public class ProtocolConfig
	{
	}
}
