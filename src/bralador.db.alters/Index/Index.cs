/*
 * Holds one expected index by name and column; Exists records whether it was found, and
 * Table.HasAllIndexes reads that flag.
 */
using System;

namespace bralador.db.alters.Index
{
    public class Index
    {
        public Index(string indexName,string columnName)
        {
            this.IndexName = indexName;
            this.ColumnName = columnName;
        }

        public string IndexName { get; set; }

        public string ColumnName { get; set; }
        public bool Exists { get; set; }
    }
}
