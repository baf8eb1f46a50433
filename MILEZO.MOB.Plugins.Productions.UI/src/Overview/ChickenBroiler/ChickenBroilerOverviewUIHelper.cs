/*
 * Turns a right-menu choice for chicken broiler production into an activity launch. Each handled
 * menu type builds an intent for its target activity and adds the location id as an extra. The
 * activity log case also adds this helper's production type as an int, so ActivityLogActivity can
 * build its fragment for the right type. A menu type with no case leaves the intent null, and
 * nothing starts. ProductionsOverviewUIFactory returns this helper for
 * ProductionType.ChickenBroiler.
 */
using Android.Content;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add;
using MILEZO.MOB.Plugins.Productions.UI.Logs;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview.ChickenBroiler
{
    public class ChickenBroilerOverviewUIHelper : IProductionsOverviewUIHelper
    {
        /// <summary>
        /// Fixed value that ProductionsOverviewUIFactory compares against the requested type to
        /// decide whether its cached helper can be reused.
        /// </summary>
        public ProductionType ProductionType { get { return ProductionType.ChickenBroiler; } }

        public void HandleMenuClicked(Context context, ProductionMenuType type, string locationId)
        {
            Intent intent = null;
            switch (type)
            {
                case ProductionMenuType.ActivityLog:
                    intent = new Intent(context, typeof(ActivityLogActivity));
                    intent.PutExtra(ActivityLogActivity.BUNDLE_ID, locationId);
                    // Passed as int because ActivityLogActivity reads it with GetIntExtra and
                    // casts it back to ProductionType.
                    intent.PutExtra(ActivityLogActivity.BUNDLE_PRODUCTION_TYPE, (int)ProductionType);
                    break;

                case ProductionMenuType.MoveIn:
                    intent = new Intent(context, typeof(ChickenBroilerMoveInAddActivity));
                    // Add screens read the location under BaseAddActivity.BUNDLE_LOCATION_ID,
                    // which is a different key from the one the activity log uses.
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Campylobacter:
                    intent = new Intent(context, typeof(ChickenBroilerCampylobacterAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Treatment:
                    intent = new Intent(context, typeof(ChickenBroilerTreatmentAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Vaccination:
                    intent = new Intent(context, typeof(ChickenBroilerVaccinationAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.MoveOut:
                    intent = new Intent(context, typeof(ChickenBroilerMoveOutAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;
            }
            // This guard covers menu types this production does not offer, such as Move or
            // LitterQuality, so a click on one of them does nothing.
            if (intent != null)
            {
                context.StartActivity(intent);
            }
        }
    }
}
