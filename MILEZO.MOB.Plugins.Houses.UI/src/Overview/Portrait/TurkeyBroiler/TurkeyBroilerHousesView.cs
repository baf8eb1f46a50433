/*
 * Supplies, through IHousesView, the turkey-broiler row layout and the view holder that binds it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using MILEZO.MOB.Plugins.Houses.Core.Overview;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait.TurkeyBroiler
{
	public class TurkeyBroilerHousesView : IHousesView
	{
		#region View Methods

		public View GetView(Context content, ViewGroup viewGroup)
		{
			// With attachToRoot false, viewGroup only supplies layout parameters and the returned
			// row is not added to it.
			return LayoutInflater.From(content).Inflate(Resource.Layout.fragment_turkeybroiler_houses_row, viewGroup, false);
		}

		/// <summary>
		/// Passes all five callbacks through unchanged and returns the holder typed as
		/// BaseHousesItemHolder.
		/// </summary>
		public BaseHousesItemHolder CreateHouseItemHolder(View view, Activity activity, Action<int> rowViewClicked, Action<int> bottomButtonClicked, Action<BaseHousesItemHolder, int, int> activePageChanged, Action<int, HouseErrorEnum> errorAreaClicked)
		{
			var vh = new TurkeyBroilerHousesItemHolder(view, activity, rowViewClicked, bottomButtonClicked, activePageChanged, errorAreaClicked);
			return vh;
		}

		#endregion
	}
}
