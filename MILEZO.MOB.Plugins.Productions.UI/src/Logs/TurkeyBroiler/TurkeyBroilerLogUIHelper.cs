/*
 * Opens the edit screen behind a tapped turkey log row. ActivityLogFragment gets this helper from
 * ProductionsLogUIFactory when the production type is Turkey, then passes the row's ResourceId and
 * ObjId. HandleItemClicked maps the resource id to one edit activity type and builds an explicit
 * intent for it. It attaches the object id under BaseEditActivity.BUNDLE_ACTIVITY_ID and starts
 * the intent from the given context. The helper keeps no state, so the factory's cached instance
 * serves every tap for the same production type.
 */
using Android.Content;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.GritFeedings.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Logs.TurkeyBroiler
{
    /// <summary>
    /// Maps turkey resource ids to their edit screens and passes the object id under
    /// BUNDLE_ACTIVITY_ID.
    /// </summary>
    public class TurkeyBroilerLogUIHelper : IProductionsLogUIHelper
    {
        /// <summary>
        /// The factory reuses its cached helper only while this value equals the requested type, so
        /// it must stay Turkey.
        /// </summary>
        public ProductionType ProductionType => ProductionType.Turkey;

        public void HandleItemClicked(Context context, string resourceId, string objectId)
        {
            // Ids without a case leave the intent null, and then nothing is started.
            Intent intent = null;
            // Ten ids are handled, the same ten turkey ids that ActivityLogAdapter gives an icon.
            // A new turkey activity needs a case in both places, or it shows no icon or opens
            // nothing when tapped. Matching is exact and case-sensitive, and a null id matches no
            // case.
            switch (resourceId)
            {
                case "turkey/moveins":
                    intent = new Intent(context, typeof(TurkeyBroilerMoveInEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "turkey/moveouts":
                    intent = new Intent(context, typeof(TurkeyBroilerMoveOutEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                // "turkey/moves" and "turkey/splitgenders" open screens that the commercial layer
                // helper has no case for.
                case "turkey/moves":
                    intent = new Intent(context, typeof(TurkeyBroilerMoveEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "turkey/splitgenders":
                    intent = new Intent(context, typeof(TurkeyBroilerSplitGenderEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "turkey/vaccinations":
                    intent = new Intent(context, typeof(TurkeyBroilerVaccinationEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "turkey/treatments":
                    intent = new Intent(context, typeof(TurkeyBroilerTreatmentEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "turkey/gritfeedings":
                    intent = new Intent(context, typeof(TurkeyBroilerGritFeedingEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "turkey/campylobacters":
                    intent = new Intent(context, typeof(TurkeyBroilerCampylobacterEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "turkey/maintainlitterqualities":
                    // The id says "maintainlitterqualities" while the screen type is named for
                    // litter quality; only this case ties the two together.
                    intent = new Intent(context, typeof(TurkeyBroilerLitterQualityEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
                case "turkey/houseempties":
                    intent = new Intent(context, typeof(TurkeyBroilerHouseEmptyEditActivity));
                    intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                    break;
            }

            // Every case only builds the intent, so the activity is started in one place after the
            // switch.
            if (intent != null)
            {
                // The context comes from the fragment. When it is not an Activity, Android
                // requires a new-task flag, and none is set here.
                context.StartActivity(intent);
            }
        }
    }
}
