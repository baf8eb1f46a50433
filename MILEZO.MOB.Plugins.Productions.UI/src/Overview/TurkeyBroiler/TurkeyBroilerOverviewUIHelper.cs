/*
 * Turns a side-menu choice for a turkey broiler location into an Android intent and starts it.
 * ProductionsOverviewUIFactory creates and caches this helper when asked for
 * ProductionType.Turkey, so one instance serves repeated clicks until another production type is
 * requested. Each HandleMenuClicked call builds at most one intent: the switch picks the target
 * activity and its extras, and a single StartActivity call at the end launches it. Its menu set is
 * the widest of the shown helpers: it covers every entry the chicken, duck and layer helpers
 * handle, plus grid view, grit feeding and gender split.
 */
using Android.Content;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add;
using MILEZO.MOB.Plugins.Productions.UI.GridView;
using MILEZO.MOB.Plugins.Productions.UI.Logs;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Overview.TurkeyBroiler
{
    /// <summary>
    /// Maps side-menu entries to the turkey broiler entry screens; menu types not handled here open
    /// nothing.
    /// </summary>
    public class TurkeyBroilerOverviewUIHelper : IProductionsOverviewUIHelper
    {
        /// <summary>
        /// The factory compares this value with the requested type to decide whether its cached
        /// helper can be reused, and it is also sent as the log extra; returning anything other
        /// than Turkey would make every Get(Turkey) call build a new helper.
        /// </summary>
        public ProductionType ProductionType { get { return ProductionType.Turkey; } }

        /// <summary>
        /// locationId is forwarded into the extras unchanged, with no check, so a null or empty id
        /// reaches the target screen as is.
        /// </summary>
        public void HandleMenuClicked(Context context, ProductionMenuType type, string locationId)
        {
            Intent intent = null;
            switch (type)
            {
                // The log screen reads the location under its own key and also needs the
                // production type to pick its content.
                case ProductionMenuType.ActivityLog:
                    intent = new Intent(context, typeof(ActivityLogActivity));
                    intent.PutExtra(ActivityLogActivity.BUNDLE_ID, locationId);
                    // The cast stores the enum as an int extra, so the receiving screen has to
                    // read an int and convert it back.
                    intent.PutExtra(ActivityLogActivity.BUNDLE_PRODUCTION_TYPE, (int)ProductionType);
                    break;

                // Like the log, the grid view reads the location under a key owned by its own
                // activity rather than BaseAddActivity's, and it gets no production type; no other
                // shown helper handles this menu type.
                case ProductionMenuType.GridView:
                    intent = new Intent(context, typeof(ProductionsGridViewActivity));
                    intent.PutExtra(ProductionsGridViewActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                // Every entry screen below takes only the location id under the shared
                // BaseAddActivity key.
                case ProductionMenuType.MoveIn:
                    intent = new Intent(context, typeof(TurkeyBroilerMoveInAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.MoveOut:
                    intent = new Intent(context, typeof(TurkeyBroilerMoveOutAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.GritFeeding:
                    intent = new Intent(context, typeof(TurkeyBroilerGritFeedingAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.LitterQuality:
                    intent = new Intent(context, typeof(TurkeyBroilerLitterQualityAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                // Split is handled only by this helper, so the same menu entry does nothing for
                // chicken, duck or layer locations.
                case ProductionMenuType.Split:
                    intent = new Intent(context, typeof(TurkeyBroilerSplitGenderAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Move:
                    intent = new Intent(context, typeof(TurkeyBroilerMoveAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Vaccination:
                    intent = new Intent(context, typeof(TurkeyBroilerVaccinationAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Treatment:
                    intent = new Intent(context, typeof(TurkeyBroilerTreatmentAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;

                case ProductionMenuType.Campylobacter:
                    intent = new Intent(context, typeof(TurkeyBroilerCampylobacterAddActivity));
                    intent.PutExtra(BaseAddActivity.BUNDLE_LOCATION_ID, locationId);
                    break;
            }
            // Null means the menu type has no screen for this production type, so the click is
            // ignored.
            if (intent != null)
            {
                // No intent flags are added, so the context passed in must be able to start an
                // activity without FLAG_ACTIVITY_NEW_TASK, as an Activity can.
                context.StartActivity(intent);
            }
        }
    }
}
