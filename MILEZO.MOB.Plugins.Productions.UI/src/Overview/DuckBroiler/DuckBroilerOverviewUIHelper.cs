/*
 * Turns a right-menu choice for duck production into an activity launch. The activity log case
 * passes the location id and this helper's production type, Ducks, as an int. Every other case
 * passes only the location id to a duck-specific add screen. Duck production offers Move and
 * LitterQuality entries and has no Campylobacter case. Unmatched menu types leave the intent null,
 * so no activity is started. ProductionsOverviewUIFactory creates this helper when asked for
 * ProductionType.Ducks.
 */
using Android.Content;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add;
using MILEZO.MOB.Plugins.Productions.UI.Logs;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview.DuckBroiler
{
    public class DuckBroilerOverviewUIHelper : IProductionsOverviewUIHelper
    {
        /// <summary>
        /// Returns Ducks. The factory uses this to decide whether its cached helper matches the
        /// requested type.
        /// </summary>
        public ProductionType ProductionType { get { return ProductionType.Ducks; } }

        public void HandleMenuClicked(Context context, ProductionMenuType type, string locationId)
        {
            Intent intent = null;
            switch (type)
            {
                case ProductionMenuType.ActivityLog:
                    intent = new Intent(context, typeof(ActivityLogActivity));
                    intent.PutExtra(ActivityLogActivity.BUNDLE_ID, locationId);
                    // Cast to int to match the GetIntExtra read in ActivityLogActivity, where the
                    // value is cast back to ProductionType.
                    intent.PutExtra(ActivityLogActivity.BUNDLE_PRODUCTION_TYPE, (int)ProductionType);
                    break;

                case ProductionMenuType.MoveIn:
                    intent = new Intent(context, typeof(DuckBroilerMoveInAddActivity));
                    // Add screens read the location under BaseAddActivity.BUNDLE_LOCATION_ID, not
                    // under the activity log's BUNDLE_ID key.
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.MoveOut:
                    intent = new Intent(context, typeof(DuckBroilerMoveOutAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                // Move is handled here but not in the chicken broiler or layer helpers.
                case ProductionMenuType.Move:
                    intent = new Intent(context, typeof(DuckBroilerMoveAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Treatment:
                    intent = new Intent(context, typeof(DuckBroilerTreatmentAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Vaccination:
                    intent = new Intent(context, typeof(DuckBroilerVaccinationAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.LitterQuality:
                    intent = new Intent(context, typeof(DuckBroilerLitterQualityAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;
            }
            // A menu type with no case above, such as Campylobacter, reaches this point with a
            // null intent and starts nothing.
            if (intent != null)
            {
                context.StartActivity(intent);
            }
        }
    }
}
