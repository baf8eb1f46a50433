/*
 * Opens the matching duck edit screen when an item in a production log is tapped. The helper is
 * tied to ProductionType.Ducks. The resource id string picks one of seven edit activities, and the
 * tapped object's id is passed to it as the activity id extra.
 */
using Android.Content;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.UI.Logs.DuckBroiler
{
    public class DuckBroilerLogUIHelper : IProductionsLogUIHelper
    {
        public ProductionType ProductionType => ProductionType.Ducks;

        /// <summary>
        /// Each case builds its intent the same way, so adding a new duck log type means adding a
        /// case with its resource string and edit activity.
        /// </summary>
        public void HandleItemClicked(Context context, string resourceId, string objectId)
        {
            Intent intent = null;
            switch (resourceId)
            {
                // The case strings use the "duck/" prefix. A resource id with any other prefix,
                // such as "broiler/moveins", falls to the default case.
                case "duck/moveins":
                    {
                        intent = new Intent(context, typeof(DuckBroilerMoveInEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                case "duck/moveouts":
                    {
                        intent = new Intent(context, typeof(DuckBroilerMoveOutEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                // "duck/moves" is listed separately from "duck/moveins" and "duck/moveouts", and
                // each opens its own edit activity.
                case "duck/moves":
                    {
                        intent = new Intent(context, typeof(DuckBroilerMoveEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                case "duck/houseempties":
                    {
                        intent = new Intent(context, typeof(DuckBroilerHouseEmptyEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                case "duck/vaccinations":
                    {
                        intent = new Intent(context, typeof(DuckBroilerVaccinationEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                case "duck/treatments":
                    {
                        intent = new Intent(context, typeof(DuckBroilerTreatmentEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                // The resource string "duck/maintainlitterqualities" maps to
                // DuckBroilerLitterQualityEditActivity.
                case "duck/maintainlitterqualities":
                    {
                        intent = new Intent(context, typeof(DuckBroilerLitterQualityEditActivity));
                        intent.PutExtra(BaseEditActivity.BUNDLE_ACTIVITY_ID, objectId);
                        break;
                    }
                // An unmatched resource id leaves the intent null, so the tap does nothing.
                default:
                    break;
            }

            if (intent != null)
            {
                // The screen is started with the caller's context and no request code, so the
                // helper gets no result back.
                context.StartActivity(intent);
            }
        }
    }
}
