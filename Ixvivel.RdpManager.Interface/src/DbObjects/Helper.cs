/*
 * Turns an object into BinaryFormatter bytes and back, logging any failure and returning an empty
 * array or null instead of throwing, so a null object round-trips as an empty array and back to
 * null.
 */
using System;
using NLog;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
	/// <summary>
	/// Some Helper functions for binary serialization
	/// </summary>
	public static class Helper
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		public static byte[] GetByteArray(object obj)
		{
			if (obj == null)
				return new byte[0];

			var bf = new BinaryFormatter();
			MemoryStream ms = null;
			try
			{
				ms = new MemoryStream();
				bf.Serialize(ms, obj);
				// GetBuffer hands back the stream's whole internal buffer, which can be longer
				// than the bytes actually written.
				return ms.GetBuffer();
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Serialize Binary failed");
				return new byte[0];
			}
			finally{
				bf = null;
				ms = null;
			}
		}

		public static object GetClassFromByteArray(byte[] buffer)
		{
			var bf = new BinaryFormatter { Binder = new StoredTypesBinder() };
			var ms = new MemoryStream(buffer);

			try
			{
				// An empty buffer, such as GetByteArray produces for null or on failure, yields
				// null without calling Deserialize.
				if (ms.Length == 0)
					return null;
				return bf.Deserialize(ms);
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Deserialize Binary failed");
				return null;
			}
			finally{
				bf = null;
				ms = null;
			}
		}
	}
}
