/*
 * SQLite row for one recorded local change: its object, resource type, context, sub type, status,
 * retry count, timestamps, old and new values as JSON, and the last sync error. The static methods
 * build raw SELECT text by appending clauses to a base query, and each narrower query calls the
 * broader one it extends. String arguments pass through EscapeValue before being put inside single
 * quotes. Status lists are turned into text by DbQueryHelper.BuildArguments and placed inside IN
 * (...).
 */
using MILEZO.MOB.Data.Helper;
using MOB.Common.DB.Tables;
using SQLite;
using System;

namespace MILEZO.MOB.Data.Sync.Model.Table
{
    public class MasterChangeInfo : IUpgradableTable
    {
        /// <summary>
        /// Changes Id
        /// </summary>
        [PrimaryKey]
        public string Id { get; set; }

        public string PluginType { get; set; }

        public string UIPluginType { get; set; }

        public string ResourceType { get; set; }

        /// <summary>
        /// Holds a ChangesSubType value as an int, which the sync controller casts back to pick
        /// create, update or delete.
        /// </summary>
        public int SubType { get; set; }

        /// <summary>
        /// Matched by GetQueryForTypeWithStatusByContext.
        /// </summary>
        public string ContextId { get; set; }

        /// <summary>
        /// Sync entity's objId, won't be able to sync changes without it
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// Change log will be failed after some retries
        /// </summary>
        public int RetryCount { get; set; }

        /// <summary>
        /// Holds a ChangesStatus value as an int. The query builders filter on it and the
        /// controller checks it for Cancelled.
        /// </summary>
        public int Status { get; set; }

        ///timestamp
        public long CreatedTicks { get; set; }
        /// <summary>
        /// Sorts GetQueryForStatus results, and is sent to the server as the modification time on
        /// create and update, and as the timestamp on delete.
        /// </summary>
        public long LastUpdateTicks { get; set; }
        public long LastExecuteTicks { get; set; }

        //Store the objects property exactly value as columns, format:JSON
        public string OldValue { get; set; }
        public string NewValue { get; set; }

        //Sync result of sync event that update for this log
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }

        public bool IsRead { get; set; }

        public MasterChangeInfo()
        {
            IsRead = false;
            RetryCount = 0;
        }

        private static string EscapeValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example O'Brien becomes O''Brien. Null passes through as null.
            return value?.Replace("'", "''");
        }

        public static string GetQueryForAll()
        {
            // Every appended clause refers to the table through the alias mc.
            string query = $"SELECT * FROM {nameof(MasterChangeInfo)} mc";
            return query;
        }

        public static string GetQueryForPluginType(string pluginType)
        {
            // This adds the WHERE clause, and the builders that extend it append AND. Any new
            // builder must start from a query that already has WHERE before appending AND.
            string query = GetQueryForAll() + $" WHERE mc.PluginType = '{EscapeValue(pluginType)}'";
            return query;
        }

        public static string GetQueryForType(string pluginType, string resourceType)
        {
            // Both plugin type and resource type must match, since this builds on the plugin-type
            // query.
            string query = GetQueryForPluginType(pluginType) + $" AND mc.ResourceType = '{EscapeValue(resourceType)}'";
            return query;
        }

        public static string GetQueryForTypeOfAnObject(string pluginType, string resourceType, string objectId)
        {
            string query = GetQueryForType(pluginType, resourceType) + $" AND mc.ObjectId = '{EscapeValue(objectId)}'";
            return query;
        }

        public static string GetQueryForAnObject(string objectId)
        {
            string query = GetQueryForAll() + $" WHERE mc.ObjectId = '{EscapeValue(objectId)}'";
            return query;
        }

        public static string GetQueryByChangeId(string changeId)
        {
            string query = GetQueryForAll() + $" WHERE mc.Id = '{EscapeValue(changeId)}'";
            return query;
        }

        //status is made by enum ChangesStatus
        // i.e new object[] { ChangesStatus.Success, ChangesStatus.Cancelled }
        public static string GetQueryForAnObjectWithStatus(string objectId, params object[] status)
        {
            // The doubled braces leave a literal {0} in the interpolated text, which string.Format
            // then fills with the status list.
            string query = GetQueryForAnObject(objectId) + $" AND mc.Status IN ({{0}})";
            string statusArg = DbQueryHelper.BuildArguments(status);
            return string.Format(query, statusArg);
        }

        public static string GetQueryForTypeWithStatus(string pluginType, string resourceType, params object[] status)
        {
            string query = GetQueryForType(pluginType, resourceType) + $" AND mc.Status IN ({{0}})";
            string statusArg = DbQueryHelper.BuildArguments(status);
            return string.Format(query, statusArg);
        }

        public static string GetQueryForTypeWithStatusByContext(string pluginType, string resourceType, string contextId, params object[] status)
        {
            // Here {0} sits inside quotes for the escaped context id and {1} takes the status
            // list, both filled by the string.Format below.
            string query = GetQueryForType(pluginType, resourceType) + $" AND mc.ContextId = '{{0}}' AND mc.Status IN ({{1}})";
            string statusArg = DbQueryHelper.BuildArguments(status);
            return string.Format(query, EscapeValue(contextId), statusArg);
        }

        public static string GetQueryForStatus(ChangesStatus status, bool sortAscending = true)
        {
            string query = GetQueryForAll();
            // Results are ordered by LastUpdateTicks, ascending by default. For example,
            // sortAscending false makes the query end with "ORDER BY mc.LastUpdateTicks DESC".
            query += $" WHERE mc.Status = '{{0}}' ORDER BY mc.LastUpdateTicks";
            if (!sortAscending)
            {
                query += " DESC";
            }
            // The enum is cast to int so that its number, not its name, goes into the query.
            return string.Format(query, (int)status);
        }

        /// <summary>
        /// The table is at version 1, and both upgrade hooks are empty.
        /// </summary>
        public int GetTableVersion()
        {
            return 1;
        }

        public string GetTableVersionKey()
        {
            return GetType().Name;
        }

        public void ExecutePreUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {

        }

        public void ExecutePostUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {

        }
    }
}
