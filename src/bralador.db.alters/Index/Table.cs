/*
 * Describes one table being processed: its name, script file and content, a skip flag, a row
 * number, and lists of expected indexes and unique keys. Derived names append _old or _tmp to the
 * table name, e.g. orders gives orders_old. HasAllIndexes and HasAllUniques return false at the
 * first entry without Exists, and true for an empty list.
 */
using System;
using System.Collections.Generic;

namespace bralador.db.alters.Index
{
    public class Table
    {
        /// <summary>
        /// Both lists start empty so the Has checks work without setup; ColumnNames is left null.
        /// </summary>
        public Table() {
            indices = new List<Index>();
            uniques = new List<Unique>();
        }

        public override string ToString()
        {
            return String.Format("Tabla: {0}",this.TableName);
        }
        public string scriptFileName { get; set; }
           public string ScriptContent { get; set; }
        public bool Omitida { get; set; }
        public int RowNumber { get; set; }

        public string TableName { get; set; }
        public string OldNameTableName {
            get {
                return string.IsNullOrEmpty(this.TableName) ? string.Empty : this.TableName + "_old";
            } 
        }
        public string TemporalTableName {
            get {
                return string.IsNullOrEmpty(this.TableName) ? string.Empty : this.TableName + "_tmp";
            }
        }
        public List<Index> indices { get; set; }
        public List<string> ColumnNames { get; set; }
        public bool HasAllIndexes() {
            foreach (var indice in indices)
            {
                if(!indice.Exists)return false;
            }
            return true;
        }
        public List<Unique> uniques { get; set; }
        public bool HasAllUniques() {
            foreach (var unique in uniques)
            {
                if (!unique.Exists) return false;
            }
            return true;
        }
    }
}
