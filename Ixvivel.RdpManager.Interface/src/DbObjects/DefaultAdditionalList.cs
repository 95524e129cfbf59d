/*
 * Name/value list kept with each connection, searchable by text in either field.
 */
using System;
using System.Collections.Generic;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
	[Serializable()]
	public class DefaultAdditionalList : List<DefaultAdditionalObj>
	{
		public bool DoSearch(string searchTerm)
		{
			// Both sides are upper-cased for a case-insensitive match, so "web" finds the Name
			// "WebServer"; an empty term matches any entry with a non-null Name or Value.
			searchTerm = searchTerm.ToUpper();
			foreach (var a in this)
			{
				if (a != null && a.Name !=null && a.Name.ToUpper().Contains(searchTerm))
					return true;
				if (a != null && a.Value != null && a.Value.ToUpper().Contains(searchTerm))
					return true;
			}
			return false;
		}
	}

	[Serializable()]
	public class DefaultAdditionalObj
	{
		public string Name { get; set; }
		public string Value { get; set; }
	}
}
