/*
 * Builds the names under which sync timestamps are stored, and reads those timestamps back. A
 * missing row reads as zero ticks. A name joins resource and context id with an underscore. The
 * global-farm name passes the empty Guid's string form as the context id.
 */
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using System;

namespace MILEZO.MOB.Data.Sync.Helper
{
    public static class LastUpdateTimeHelper
    {
        public static long GetLastUpdateTime(IDatabase readbleDb, string lastUpdatedTimeName)
        {
            long ticks = 0;

            LastUpdateTimestamp updateTick = readbleDb.Connection.Find<LastUpdateTimestamp>(lastUpdatedTimeName);
            if (updateTick != null)
            {
                ticks = updateTick.LastUpdateTicks;
            }

            return ticks;
        }

        public static long GetLastUpdateTime(IDatabase readbleDb, string contextId, string resource)
        {
            string name = GetName(contextId, resource);
            return GetLastUpdateTime(readbleDb, name);
        }

        public static string GetName(string contextId, string resource)
        {
            // Example: GetName("c1", "Crops") gives "Crops_c1", while a null or empty context id
            // gives just "Crops".
            if (!string.IsNullOrEmpty(contextId))
            {
                return resource + "_" + contextId;
            }

            return resource;
        }

        public static string GetGlobalFarmResource(string resource)
        {
            Guid globalFarmId = Guid.Empty;
            string globalTableName = GetName(globalFarmId.ToString(), resource);

            return globalTableName;
        }
    }
}
