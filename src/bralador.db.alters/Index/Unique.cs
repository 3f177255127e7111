/*
 * Holds one expected unique key by name and column; Exists records whether it was found, and
 * Table.HasAllUniques reads that flag.
 */
using System;

namespace bralador.db.alters.Index
{
    public class Unique
    {
        public Unique(string uniqueName, string columnName)
        {
            this.UniqueName = uniqueName;
            this.ColumnName = columnName;
        }

        public string UniqueName { get; set; }

        public string ColumnName { get; set; }
        public bool Exists { get; set; }
    }
}
