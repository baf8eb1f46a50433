/*
 * Extension methods on a SQLite connection: a versioned create-or-upgrade routine for tables, a
 * sqlite_master check for whether a table exists, loops that save or delete collections item by
 * item, and generic wrappers that forward to the connection's own methods. InitializeOrUpgrade
 * keeps one DatabaseTableVersionInfo row per table, keyed by the table type's version key. It
 * compares that stored number with the number the type reports, and this decides whether the
 * type's pre- and post-upgrade hooks run around CreateTable. The whole sequence runs under a
 * savepoint, so a failure rolls back the hooks, the schema change and the version row together.
 */
using System;
using System.Collections.Generic;
using SQLite;
using System.Security.Cryptography;
using MOB.Common.DB.Tables;
using MOB.Common.Util;

namespace MOB.Common.DB
{
    public static class DatabaseExtensions
    {
        /// <summary>
        /// Returns the value CreateTable produced, cast to int, or 0 when any step throws. The
        /// hooks run only when the stored version is lower than the type's. On first run no row
        /// exists, so old equals new and neither hook runs. For example, stored 1 and type 2 gives
        /// PreUpgrade(1,2), then CreateTable, then PostUpgrade(1,2), and the row is saved as 2.
        /// </summary>
        public static int InitializeOrUpgrade<T>(this SQLiteConnection conn) where T : IUpgradableTable, new()
        {
            var numByteAffectedDuringTable = 0;
            string transactionPoint = null;
            // Read before the savepoint is taken, so the catch can tell whether this call owns the
            // whole transaction or only its own savepoint.
            var hadOuterTransaction = conn.IsInTransaction;
            try
            {
                transactionPoint = conn.SaveTransactionPoint();
                var newTableInstance = new T();

                var numNewTableVer = newTableInstance.GetTableVersion();
                var tblTableVersion = conn.Find<DatabaseTableVersionInfo>(newTableInstance.GetTableVersionKey());
                var numOldTableVer = numNewTableVer;
                if (tblTableVersion != null)
                    numOldTableVer = tblTableVersion.Version;
                else
                {
                    tblTableVersion = new DatabaseTableVersionInfo();
                    tblTableVersion.Name = newTableInstance.GetTableVersionKey();
                    tblTableVersion.Version = numNewTableVer;
                }
                if (numNewTableVer > numOldTableVer)
                {
                    newTableInstance.ExecutePreUpgrade(conn, numOldTableVer, numNewTableVer);
                }
                // CreateTable sits between the hooks, so PreUpgrade runs against the table as it
                // was and PostUpgrade runs after CreateTable has applied the type's current shape.
                numByteAffectedDuringTable = (int)conn.CreateTable<T>();
                if (numNewTableVer > numOldTableVer)
                {
                    newTableInstance.ExecutePostUpgrade(conn, numOldTableVer, numNewTableVer);
                }
                // Saved on every call, first run included, so the next call finds a row to compare
                // against.
                tblTableVersion.Version = numNewTableVer;
                conn.InsertOrReplace(tblTableVersion);
                conn.Release(transactionPoint);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the caller only sees the 0 return value.
                D.LogW(ex.ToString());
                System.Diagnostics.Debugger.Break();
                // With no outer transaction the whole transaction is rolled back; inside an outer
                // one, only the work since this savepoint is undone, and the caller's earlier work
                // is left alone.
                if (!hadOuterTransaction)
                    conn.Rollback();
                else if (transactionPoint != null)
                    conn.RollbackTo(transactionPoint);
            }

            return numByteAffectedDuringTable;
        }

        /// <summary>
        /// Counts sqlite_master rows of type 'table' with the given name, bound as a parameter; a
        /// view or index with that name does not count.
        /// </summary>
        public static bool HasTable(this SQLiteConnection conn, string table)
        {
            string sqlQuery = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ?";
            return conn.CreateCommand(sqlQuery, table).ExecuteScalar<int>() != 0;
        }

        /// <summary>
        /// Each item is written with its own InsertOrReplace call, so rows matching an existing
        /// primary key are overwritten.
        /// </summary>
        public static void SaveItems<T>(this SQLiteConnection conn, IEnumerable<T> items, bool isInsertOrReplace = true)
        {
            foreach (var item in items)
                conn.InsertOrReplace(item);
        }

        /// <summary>
        /// Adds up the row count each Delete reports, giving the total removed across all items; an
        /// empty sequence returns 0.
        /// </summary>
        public static int DeleteAll<T>(this SQLiteConnection conn, IEnumerable<T> items)
        {
            int numRecs = 0;
            foreach (var i in items)
                numRecs += conn.Delete(i);
            return numRecs;
        }

        public static T Find<T>(this SQLiteConnection conn, object pk) where T : new()
        {
            return conn.Find<T>(pk);
        }

        public static int Update<T>(this SQLiteConnection conn, T obj) where T : new()
        {
            return conn.Update((object)obj);
        }

        /// <summary>
        /// The true argument makes the connection run all the inserts inside a single transaction.
        /// </summary>
        public static int InsertAll<T>(this SQLiteConnection conn, IEnumerable<T> items)
        {
            return conn.InsertAll((System.Collections.IEnumerable)items, true);
        }

        public static List<T> Query<T>(this SQLiteConnection conn, string query, params object[] args) where T : new()
        {
            return conn.Query<T>(query, args);
        }

        public static TableQuery<T> Table<T>(this SQLiteConnection conn) where T : new()
        {
            return conn.Table<T>();
        }

        public static int DeleteAll<T>(this SQLiteConnection conn)
        {
            return conn.DeleteAll<T>();
        }
    }
}
