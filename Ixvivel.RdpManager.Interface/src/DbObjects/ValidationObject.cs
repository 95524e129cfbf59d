/*
 * Describes a database layout as plain data: a version number, then tables. Each table holds its
 * field definitions and its data entries, and each entry is a set of field name and value pairs.
 */
using System.Collections.Generic;
using System.Data;

namespace Ixvivel.RdpManager.Interface.DbObjects
{
    public class ValidationObject
    {
        public ValidationObject()
        {
            Tables = new List<TableValidation>();
        }

        public int DbVersion { get; set; }
        public List<TableValidation> Tables { get; set; }
    }

    public class TableValidation
    {
        public TableValidation()
        {
            // The constructors create empty lists so callers can add entries at once. The setters
            // can still replace those lists, including with null.
            Fields = new List<FieldValidation>();
            DataContainer = new List<TableDataContainer>();
        }

        public string Name { get; set; }
        public List<FieldValidation> Fields { get; set; }
        public List<TableDataContainer> DataContainer { get; set; }
        public bool HasRows { get; set; }
    }

    public class FieldValidation
    {
        public FieldValidation()
        {
            // Default starts as an empty string rather than null.
            Default = string.Empty;
        }

        public bool Mandatory { get; set; }
        public string Name { get; set; }
        public bool NotNull { get; set; }
        public string Default { get; set; }
        public int Length { get; set; }
        /// <summary>
        /// Uses System.Data.DbType, the provider-neutral type enumeration.
        /// </summary>
        public DbType Type { get; set; }
        public bool Unique { get; set; }
        public bool Primary { get; set; }
        public bool Autoincrement { get; set; }
    }

    public class TableDataContainer
    {
        public TableDataContainer()
        {
            Data = new List<TableData>();
        }

        public List<TableData> Data { get; set; }
    }

    public class TableData
    {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
    }
}
