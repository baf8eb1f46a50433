/*
 * Types for house overview views: one enum of right-menu row kinds, one of house error kinds, and
 * an interface that creates a house view and its item holder wired to click, page-change and
 * error-area callbacks.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait
{
	public enum HousesRightMenuViewType
	{
		Header = 0,
		MenuRow = 1
	}

	public enum HouseErrorEnum
	{
		None = 1,
		FCRError = 2
	}

	public interface IHousesView
	{
		View GetView(Context content, ViewGroup viewGroup);

	    /// <summary>
	    /// The error-area callback is optional and defaults to null.
	    /// </summary>
	    BaseHousesItemHolder CreateHouseItemHolder(View view, Activity activity,
	        Action<int> rowViewClicked,
	        Action<int> bottomButtonClicked,
	        Action<BaseHousesItemHolder, int, int> activePageChanged,
	        Action<int, HouseErrorEnum> errorAreaClicked = null);
	}
}
