/*
 * Manages duck broiler dead-bird daily input records under the "duck/deadbirds" resource type, on
 * top of BaseProductionDailyInputModelManager. Its own work is naming the plugin and resource
 * types and listing the property objects that describe a record's fields. These run from counts by
 * cause to computed sums, location, move-in link and timestamps.
 */
namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds
{
    using System.Collections.Generic;
    using global::MOB.Common.DB;
    using Property;
    using Property.Common;
    using Sync;
    using Settings;
    using Helper;
    using Productions.Common.Inputs.Raw.DeadBirds.Properties;

    using Shared.Plugins.DuckMgmt.Web;
    using Shared.Production.DeadBird;
    using Shared.Core.Enums;

    /// <summary>
    /// 鴨予肉雞死亡項目管理
    /// </summary>
    public class DuckBroilerDeadBirdManager : BaseProductionDailyInputModelManager<DuckBroilerDeadBird>
    {
        /// <summary>
        /// The base constructor takes the database service before the sync service, the reverse of
        /// the order DuckBroilerVaccinationManager uses for its base.
        /// </summary>
        public DuckBroilerDeadBirdManager(IDatabaseService dbService, ISyncService dataSyncService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper) : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";

            ResourceType = "duck/deadbirds";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // tempModel is a DuckDeadBirdObjectInfo. Its DeathCount member is passed to the
            // general, selected and every per-cause count property, while its LocationId, MoveInId
            // and ActivityTick members go to their matching properties.
            var tempModel = new DuckDeadBirdObjectInfo();

            // The three Calculated properties and the gender, source type and dead-reason value
            // list properties take no argument. ByReasonProperty is created with true, and both
            // timestamps take the farm time-zone helper. The list is built fresh on each call.
            var props = new List<IObjProperty>()
            {
                new IdProperty<DuckBroilerDeadBird>(),
                new ActivityTickProperty<DuckBroilerDeadBird>(mFarmTimeZoneHelper, tempModel.ActivityTick),
                new GenderProperty<DuckBroilerDeadBird>(),
                new GeneralDeathProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new GeneralSelectedProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new CalculatedSumOfDeadProperty<DuckBroilerDeadBird>(),
                new CalculatedSumOfSelectedProperty<DuckBroilerDeadBird>(),
                new CalculatedTotalProperty<DuckBroilerDeadBird>(),
                new ByReasonProperty<DuckBroilerDeadBird>(true),
                new DeadProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new CardiacDeathProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new SuffocationProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new CrushedProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new PredatorProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new AbnormalProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new SmallProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new EmaciatedProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new CannibalismProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new LegProblemProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new DiarrheaProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new RespiratoryDiseasesProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new OtherDiseasesProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new OtherReasonsProperty<DuckBroilerDeadBird>(tempModel.DeathCount),
                new LocationIdProperty<DuckBroilerDeadBird>(tempModel.LocationId),
                new MoveInIdProperty<DuckBroilerDeadBird>(tempModel.MoveInId),
                new ModifiedTimeProperty<DuckBroilerDeadBird>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<DuckBroilerDeadBird>(mFarmTimeZoneHelper),

                new DeadReasonValueListProperty<DuckBroilerDeadBird>(),
                new SourceTypeProperty<DuckBroilerDeadBird>(),
            };

            return props;
        }
    }
}
