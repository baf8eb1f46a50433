/*
 * Sets plugin and UI plugin identifiers and the resource type in the constructor, and passes the
 * sync and database services straight to the base model manager, which this file does not show.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Data.Version;
using SQLite;
using MOB.Common;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Versions.ClientVersions
{
    /// <summary>
    /// Model manager for the stored client version rows under the "versions/clients" resource.
    /// </summary>
    public class ClientVersionManager : BaseModelManager<ClientVersion>
    {
        public ClientVersionManager(ISyncService dataSyncService, IDatabaseService dbService)
			: base(dataSyncService, dbService)
		{
			// Both plugin fields are set to the same identifier, so client version rows share one
			// plugin type for data and UI.
			this.PluginType = "MainCore";
			this.UiPluginType = "MainCore";

			this.ResourceType = "versions/clients";
        }

		public ClientVersion GetClientVersion(DatabaseUnitOfWork readableDb, string os)
        {
            return null;
		}

		public override List<IObjProperty> GetPropertyList()
        {
            return null;
        }
    }
}
