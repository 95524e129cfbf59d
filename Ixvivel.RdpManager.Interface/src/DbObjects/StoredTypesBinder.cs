using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
	/// <summary>
	/// Lets BinaryFormatter read only the program's and its plugins' own types and the framework
	/// types that they hold, so bytes from a shared database or folder can't build other objects.
	/// </summary>
	public sealed class StoredTypesBinder : SerializationBinder
	{
		private static readonly string[] FrameworkTypes =
		{
			"System.String", "System.Guid", "System.DateTime", "System.TimeSpan", "System.Version",
			"System.Collections.Generic.List`1", "System.Drawing.Color", "System.Drawing.Bitmap"
		};

		public override Type BindToType(string assemblyName, string typeName)
		{
			// A generic name lists its arguments as [type, assembly, Version=..., ...]. Without the
			// brackets and the assembly details, the outer type is followed by type/assembly pairs.
			var names = typeName.Replace('[', ',').Replace(']', ',').Split(',').Select(n => n.Trim())
				.Where(n => n.Length > 0 && !n.Contains("=")).ToList();
			names.Insert(1, new AssemblyName(assemblyName).Name);

			for (var i = 0; i < names.Count; i += 2)
			{
				if (i + 1 == names.Count || !IsKnown(names[i], names[i + 1]))
					throw new SerializationException(string.Format("Type {0}, {1} is not read", typeName, assemblyName));
			}

			// Null keeps the formatter's own way of loading the type.
			return null;
		}

		private static bool IsKnown(string type, string assembly)
		{
			if (assembly.StartsWith("Ixvivel.") || assembly.StartsWith("RdpManager."))
				return true;
			return (assembly == "mscorlib" || assembly == "System.Drawing") && FrameworkTypes.Contains(type);
		}
	}
}
