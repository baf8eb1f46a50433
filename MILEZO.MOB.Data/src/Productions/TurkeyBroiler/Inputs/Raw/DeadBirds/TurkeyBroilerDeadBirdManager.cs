/*
 * Declares which properties a turkey-broiler dead-bird daily input exposes, under the same
 * resource path that the dead-bird API manager syncs. Unlike the vaccination manager, it takes no
 * lookup managers. Its property list combines overall dead and selected counts, calculated sums
 * and per-reason counts with the serialized reason list that the request and response extensions
 * read and write.
 */
using System.Collections.Generic;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds
{
    public class TurkeyBroilerDeadBirdManager : BaseProductionDailyInputModelManager<TurkeyBroilerDeadBird>
    {
        public TurkeyBroilerDeadBirdManager(IDatabaseService dbService, ISyncService dataSyncService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper) : 
            base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";

            // This is the same path string that TurkeyBroilerDeadBirdApiManager passes to its
            // base.
            ResourceType = "turkey/deadbirds";
        }

        /// <summary>
        /// Each call builds a new object info and a new list. The general dead and selected
        /// properties and every per-reason property are all built from the same
        /// objectInfo.DeathCount value.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objectInfo = new TurkeyDeadBirdObjectInfo();
            var propertyList = new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerDeadBird>(),
                new ActivityTickProperty<TurkeyBroilerDeadBird>(mFarmTimeZoneHelper, objectInfo.ActivityTick),
                new GenderProperty<TurkeyBroilerDeadBird>(),
                new GeneralDeathProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new GeneralSelectedProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new CalculatedSumOfDeadProperty<TurkeyBroilerDeadBird>(),
                new CalculatedSumOfSelectedProperty<TurkeyBroilerDeadBird>(),
                new CalculatedTotalProperty<TurkeyBroilerDeadBird>(),
                new ByReasonProperty<TurkeyBroilerDeadBird>(true),
                new DeadProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new CardiacDeathProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new SuffocationProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new CrushedProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new PredatorProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new AbnormalProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new SmallProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new EmaciatedProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new CannibalismProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new LegProblemProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new DiarrheaProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new RespiratoryDiseasesProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new OtherDiseasesProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new OtherReasonsProperty<TurkeyBroilerDeadBird>(objectInfo.DeathCount),
                new LocationIdProperty<TurkeyBroilerDeadBird>(objectInfo.LocationId),
                new MoveInIdProperty<TurkeyBroilerDeadBird>(objectInfo.MoveInId),
                new ModifiedTimeProperty<TurkeyBroilerDeadBird>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<TurkeyBroilerDeadBird>(mFarmTimeZoneHelper),
                new DeadReasonValueListProperty<TurkeyBroilerDeadBird>(),
                new SourceTypeProperty<TurkeyBroilerDeadBird>()
            };
            return propertyList;
        }
    }
}
