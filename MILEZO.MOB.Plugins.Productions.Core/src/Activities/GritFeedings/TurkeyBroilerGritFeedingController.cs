/*
 * Turkey broiler grit feeding controller that builds its own add and edit form data and its own
 * date limit on the property list. GetAddData creates a new feeding at the current UTC time, and
 * GetEditData loads an existing one. Both derive a minimum date one tick after the location's root
 * activity from ProductionsHelper and pass it to GetPropertiesWithData. UpdatePropertiesData is
 * overridden to set that minimum on the turkey broiler activity date property.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;
using MOB.Common.DB;
using MOB.Common.TaskAction;

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.GritFeedings
{
    public class TurkeyBroilerGritFeedingController : BaseGritFeedingController<TurkeyBroilerGritFeeding, TurkeyBroilerGritFeedingManager>
    {
        public TurkeyBroilerGritFeedingController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            TurkeyBroilerGritFeedingManager gritFeedingManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, gritFeedingManager, productionHelper)
        {

        }

        public override Task<MilezoEventArgs<GritFeedingData<TurkeyBroilerGritFeeding>>> GetAddData(string locationId)
        {
            return PerformTask(nameof(TurkeyBroilerGritFeedingController) + "." + nameof(GetAddData), delegate (CancellationToken ct)
            {
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                {
                    // Only the location and the current UTC tick are preset; no veterinarian or
                    // other field is filled.
                    var gritFeeding = new TurkeyBroilerGritFeeding
                    {
                        LocationId = locationId,
                        ActivityTick = DateTime.UtcNow.Ticks,
                    };
                    // Looked up as of now; MinDateTick is the root activity tick plus one, so a
                    // root tick of 500 gives 501 and the feeding must come strictly after the root
                    // activity.
                    var data = mProductionHelper.GetLocationProductionData(readableDb, locationId, DateTime.UtcNow.Ticks);

                    var retData = new GritFeedingData<TurkeyBroilerGritFeeding>()
                    {
                        MinDateTick = data.RootActivityTick + 1,
                        ModelData = new Data.Model.ModelData<TurkeyBroilerGritFeeding>
                        {
                            Model = gritFeeding,
                            Properties = GetPropertiesWithData(gritFeeding, data.RootActivityTick + 1)
                        }
                    };

                    return PackageTaskResult<GritFeedingData<TurkeyBroilerGritFeeding>>(retData);
                }
            });
        }

        public override Task<MilezoEventArgs<GritFeedingData<TurkeyBroilerGritFeeding>>> GetEditData(string gritFeedingId)
        {
            return PerformTask(nameof(TurkeyBroilerGritFeedingController) + "." + nameof(GetEditData), delegate (CancellationToken ct)
            {
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                {
                    var gritFeeding = mManager.GetData(readableDb, gritFeedingId);
                    // A missing feeding returns the null-object error result rather than throwing.
                    if (gritFeeding == null)
                    {
                        return PackageTaskNullObjError<GritFeedingData<TurkeyBroilerGritFeeding>>();
                    }

                    // Uses the feeding's own tick, so the limit is derived from the location's
                    // production data at that moment; ActivityTick must have a value here, since
                    // .Value throws otherwise.
                    var data = mProductionHelper.GetLocationProductionData(readableDb, gritFeeding.LocationId, gritFeeding.ActivityTick.Value);
                    var retData = new GritFeedingData<TurkeyBroilerGritFeeding>()
                    {
                        MinDateTick = data.RootActivityTick + 1,
                        ModelData = new Data.Model.ModelData<TurkeyBroilerGritFeeding>
                        {
                            Model = gritFeeding,
                            Properties = GetPropertiesWithData(gritFeeding, data.RootActivityTick + 1)
                        }
                    };

                    return PackageTaskResult<GritFeedingData<TurkeyBroilerGritFeeding>>(retData);
                }
            });
        }

        /// <summary>
        /// Sets the minimum on the list passed in and returns that same list; all other properties
        /// are left as they are.
        /// </summary>
        public override System.Collections.Generic.List<Data.Property.IObjProperty> UpdatePropertiesData(
            System.Collections.Generic.List<Data.Property.IObjProperty> props, TurkeyBroilerGritFeeding obj, long minDateTick)
        {
            // Matched by the turkey broiler grit feeding date metadata id; when no property
            // matches, the list is returned unchanged.
            var prop = props.FirstOrDefault(p => p.Metadata.Id == Data.Productions.TurkeyBroiler.Activities.GritFeedings.Properties.ActivityTickProperty.METADATA_ID);
            if (prop != null)
            {
                ((Data.Property.ITypeDateTimeObjProperty)prop).Min = minDateTick;
            }
            return props;
        }
    }
}
