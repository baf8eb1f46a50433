/*
 * Supplies the broiler variant of a houses overview row: GetView inflates the chicken-broiler row
 * layout, and CreateHouseItemHolder wraps such a view in a ChickenBroilerHousesItemHolder, passing
 * on the activity and all four callbacks unchanged.
 */
using System;
using Android.App;
using Android.Views;
using MILEZO.MOB.Plugins.Houses.Core.Overview;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait.ChickenBroiler
{
    public class ChickenBroilerHousesView : IHousesView
    {
        public View GetView(Android.Content.Context content, ViewGroup viewGroup)
        {
            // Passing the parent with attachToRoot false applies its layout parameters without
            // adding the view to it, so adding the row stays with the caller.
            return LayoutInflater.From(content).Inflate(Resource.Layout.fragment_chickenbroiler_houses_row, viewGroup, false);
        }

        public BaseHousesItemHolder CreateHouseItemHolder(View view, Activity activity, Action<int> rowViewClicked, Action<int> bottomButtonClicked,
            Action<BaseHousesItemHolder, int, int> activePageChanged, Action<int, HouseErrorEnum> errorAreaClicked)
        {
            var holder = new ChickenBroilerHousesItemHolder(
                view,
                activity,
                rowViewClicked,
                bottomButtonClicked,
                activePageChanged,
                errorAreaClicked);

            return holder;
        }
    }
}
