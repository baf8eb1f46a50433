/*
 * Opens the matching chicken broiler edit screen when an item in a production log is tapped. The
 * item's resource id string selects one of six edit activities, and the object id is passed as the
 * activity id extra.
 */
using Android.Content;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Logs.ChickenBroiler
{
    public class ChickenBroilerLogUIHelper : IProductionsLogUIHelper
    {
        public ProductionType ProductionType => ProductionType.ChickenBroiler;

        /// <summary>
        /// ResourceId must exactly match one of the case strings below, and the match is
        /// case-sensitive. ObjectId is forwarded unchanged to the edit screen.
        /// </summary>
        public void HandleItemClicked(Context context, string resourceId, string objectId)
        {
            Intent intent = null;
            // For example, "broiler/treatments" with object id "42" starts
            // ChickenBroilerTreatmentEditActivity with "42" as its BUNDLE_ACTIVITY_ID extra.
            switch (resourceId)
            {
                case "broiler/moveins":
                    {
                        intent = new Intent(context, typeof(ChickenBroilerMoveInEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                case "broiler/campylobacters":
                    {
                        intent = new Intent(context, typeof(ChickenBroilerCampylobacterEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                case "broiler/houseempties":
                    {
                        intent = new Intent(context, typeof(ChickenBroilerHouseEmptyEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                case "broiler/treatments":
                    {
                        intent = new Intent(context, typeof(ChickenBroilerTreatmentEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                case "broiler/vaccinations":
                    {
                        intent = new Intent(context, typeof(ChickenBroilerVaccinationEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                case "broiler/moveouts":
                    {
                        intent = new Intent(context, typeof(ChickenBroilerMoveOutEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                // An unknown resource id, including null, leaves the intent null.
                default:
                    break;
            }

            // Taps on unknown resource ids are ignored, so the method does nothing for them.
            if (intent != null)
            {
                // The edit screen is started without a request code, so no result comes back to
                // this helper.
                context.StartActivity(intent);
            }
        }
    }
}
