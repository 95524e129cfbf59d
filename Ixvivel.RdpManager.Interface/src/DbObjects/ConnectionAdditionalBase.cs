/*
 * Empty serializable base for a connection's extra data, with one concrete subclass that adds
 * nothing.
 */
using System;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
	[Serializable()]
    public abstract class ConnectionAdditionalBase
    {
    }

	[Serializable()]
	public class ConnectionAdditional : ConnectionAdditionalBase{

	}
}
