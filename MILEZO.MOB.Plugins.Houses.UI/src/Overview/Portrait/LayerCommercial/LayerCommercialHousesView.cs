/*
 * Supplies the layer-commercial variant of a houses overview row: GetView inflates its row layout,
 * and CreateHouseItemHolder wraps that view in a LayerCommercialHousesItemHolder with the activity
 * and the row, bottom-button and page-change callbacks.
 */
using System;
using Android.App;
using Android.Views;
using MILEZO.MOB.Plugins.Houses.Core.Overview;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait.LayerCommercial
{
    public class LayerCommercialHousesView : IHousesView
    {
        public View GetView(Android.Content.Context content, ViewGroup viewGroup)
        {
            // The parent only supplies layout parameters here; with attachToRoot false the
            // inflated view is returned without being added to it.
            return LayoutInflater.From(content).Inflate(Resource.Layout.fragment_layercommercial_houses_row, viewGroup, false);
        }

        public BaseHousesItemHolder CreateHouseItemHolder(View view, Activity activity, Action<int> rowViewClicked, Action<int> bottomButtonClicked,
            Action<BaseHousesItemHolder, int, int> activePageChanged, Action<int, HouseErrorEnum> errorAreaClicked = null)
        {
            var holder = new LayerCommercialHousesItemHolder(
                view,
                activity,
                rowViewClicked,
                bottomButtonClicked,
                activePageChanged);

            return holder;
        }
    }
}
