/*
 * Holds one row per table: the schema version last applied, keyed by the table's version key.
 */
using System;
using SQLite;

namespace MOB.Common.DB.Tables
{
    public class DatabaseTableVersionInfo
    {
        [PrimaryKey]
        public string Name {get; set;}
        public int Version { get; set; }
    }
}
