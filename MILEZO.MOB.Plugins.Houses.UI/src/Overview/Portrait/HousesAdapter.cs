/*
 * Shows a list of houses in a RecyclerView, one row per HousesObjectData item, with the row kind
 * chosen from the item's ProductionType. OnCreateViewHolder inflates a shared row layout, adds a
 * type-specific content view from HousesViewFactory and hands the holder this adapter's private
 * click and page callbacks. OnBindViewHolder and UpdateRow fill the holder from the data item and
 * its flag in mIsSelected, an array indexed in parallel with mDatas.Data. Row taps toggle that
 * flag one row at a time, which expands or collapses the row. The other callbacks re-raise button
 * and error taps as public events carrying the position, location id or production type.
 */
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.App;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Plugins.Houses.Core.Resources;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait
{
	class HousesAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// Row kinds, one per production type; any other production type is shown as BroilerRow.
		/// </summary>
		public enum ViewType
		{
			BroilerRow,
			DuckBroilerRow,
			TurkeyRow,
			LayerCommercialRow
		}

		/// <summary>
		/// Passed to every holder the factory creates.
		/// </summary>
		Activity mActivity;
		//General
		bool[] mIsSelected;
		/// <summary>
		/// The constructor swaps a null argument for an empty HousesObjectData, so ItemCount can be
		/// read before SetData is called.
		/// </summary>
		HousesObjectData mDatas;

		//Used for saving IsSelected Array after remove/recreate View.
		bool[] mTempIsSelected;

		//Event
		public event Action<int> ItemRowClicked;
		/// <summary>
		/// Arguments are the row position, the item's LocationId and its ProductionType.
		/// </summary>
		public event Action<int, string, int> GoToBatchClicked;
		/// <summary>
		/// Raised with LocationId and ProductionType when an empty house that is not BFN-integrated
		/// is tapped.
		/// </summary>
		public event Action<string, int> GoToMoveInClicked;
		/// <summary>
		/// Raised only when the tapped row has HasError set and the error is
		/// HouseErrorEnum.FCRError.
		/// </summary>
		public event Action<int> FRCErrorClicked;

		//Properties
		public bool[] TempIsSelected
		{
			// Written only by the move-in branch of RowView_Clicked, which fills it with false
			// except at the tapped position; nothing here clears it.
			get
			{
				return mTempIsSelected;
			}
		}
		public bool[] IsSelected
		{
			get
			{
				return mIsSelected;
			}
		}

		/// <summary>
		/// Always false, so selecting one row first clears every other selected row.
		/// </summary>
		protected bool SupportMultipleSelect
		{
			get
			{
				return false;
			}
		}

		//Methods
		public void SetData(HousesObjectData datas, bool[] isSelected = null)
		{
			// Both references are stored as given, so row clicks later change the caller's
			// isSelected array in place; rows only bind when this array is non-null.
			mDatas = datas;
			mIsSelected = isSelected;

			NotifyDataSetChanged();
		}

		public HousesAdapter(Activity activity, HousesObjectData datas)
		{
			mActivity = activity;
			if (datas == null)
				mDatas = new HousesObjectData();
			else
				mDatas = datas;
		}

		/// <summary>
		/// For example, an item with ProductionType Ducks gives DuckBroilerRow, and an unlisted
		/// value falls back to BroilerRow.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			var curData = mDatas.Data[position];
			if (curData.ProductionType == (int)ProductionType.ChickenBroiler)
				return (int)ViewType.BroilerRow;
			if (curData.ProductionType == (int)ProductionType.Ducks)
				return (int)ViewType.DuckBroilerRow;
			if (curData.ProductionType == (int)ProductionType.Turkey)
				return (int)ViewType.TurkeyRow;
			if (curData.ProductionType == (int)ProductionType.LayerCommercial)
				return (int)ViewType.LayerCommercialRow;
			return (int)ViewType.BroilerRow;
		}

		public override int ItemCount
		{
			get
			{
				return mDatas.Data.Count;
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// Binding is skipped entirely while there is no data list or no selection array.
			if (mDatas == null || mDatas.Data == null || mDatas.Data.Count < position || mIsSelected == null || mIsSelected.Count() < position)
				return;

			var viewType = this.GetItemViewType(position);
			switch ((ViewType)viewType)
			{
				//By Production
				case ViewType.BroilerRow:
				case ViewType.DuckBroilerRow:
				case ViewType.TurkeyRow:
				case ViewType.LayerCommercialRow:
					// OnCreateViewHolder built this holder for the same view type, so it derives
					// from BaseHousesItemHolder.
					var vh = holder as BaseHousesItemHolder;
					UpdateRow(position, vh);
					// Position 3 gives "housesoverview_view_house3", so each row gets a distinct
					// content description.
					vh.ItemView.ContentDescription = String.Format("housesoverview_view_house{0}", position);
					break;
			}
		}

		void UpdateRow(int position, BaseHousesItemHolder vh)
		{
			var curData = mDatas.Data[position];
			// Uninitialize here and Initialize at the end bracket every field update on a possibly
			// recycled holder.
			vh.Uninitialize();

			vh.ItemView.Selected = mIsSelected[position];

			// Matches on the raw ProductionType, so an item that fell back to BroilerRow matches
			// no case and only gets the shared fields below.
			switch (curData.ProductionType)
			{
				case (int)ProductionType.ChickenBroiler:
					// Each typed case drops the holder's events and attaches them again on every
					// bind; the layer case only sets data.
					vh.TopLeftImage.SetImageResource(Resource.Drawable.ico_houses_broilerhouse);
					vh.BottomButton.Text = HousesStrings.Houses_GoToBatch;

					(vh as MOB.Plugins.Houses.UI.Overview.Portrait.ChickenBroiler.ChickenBroilerHousesItemHolder).SetData(curData, vh);
					(vh as MOB.Plugins.Houses.UI.Overview.Portrait.ChickenBroiler.ChickenBroilerHousesItemHolder).UnRegisterEvents();
					(vh as MOB.Plugins.Houses.UI.Overview.Portrait.ChickenBroiler.ChickenBroilerHousesItemHolder).RegisterEvents();
					break;
				case (int)ProductionType.Ducks:
					vh.TopLeftImage.SetImageResource(Resource.Drawable.ico_houses_duckhouse);
					vh.BottomButton.Text = HousesStrings.Houses_GoToFlock;

					(vh as MOB.Plugins.Houses.UI.Overview.Portrait.DuckBroiler.DuckBroilerHousesItemHolder).SetData(curData, vh);
					(vh as MOB.Plugins.Houses.UI.Overview.Portrait.DuckBroiler.DuckBroilerHousesItemHolder).UnRegisterEvents();
					(vh as MOB.Plugins.Houses.UI.Overview.Portrait.DuckBroiler.DuckBroilerHousesItemHolder).RegisterEvents();
					break;
				case (int)ProductionType.Turkey:
					vh.TopLeftImage.SetImageResource(Resource.Drawable.ico_houses_turkeyhouse);
					vh.BottomButton.Text = HousesStrings.Houses_GoToFlock;

					(vh as MOB.Plugins.Houses.UI.Overview.Portrait.TurkeyBroiler.TurkeyBroilerHousesItemHolder).SetData(curData, vh);
					(vh as MOB.Plugins.Houses.UI.Overview.Portrait.TurkeyBroiler.TurkeyBroilerHousesItemHolder).UnRegisterEvents();
					(vh as MOB.Plugins.Houses.UI.Overview.Portrait.TurkeyBroiler.TurkeyBroilerHousesItemHolder).RegisterEvents();
					break;
				case (int)ProductionType.LayerCommercial:
					vh.TopLeftImage.SetImageResource(Resource.Drawable.ico_houses_layercommercialhouse);
					vh.BottomButton.Text = HousesStrings.Houses_GoToFlock;

					(vh as MOB.Plugins.Houses.UI.Overview.Portrait.LayerCommercial.LayerCommercialHousesItemHolder).SetData(curData, vh);
					break;
			}
			vh.TopLeftText1.Text = curData.LocationName;
			vh.TopLeftText2.Text = curData.Subtitle;
			// Up arrow for the expanded selected row, down arrow otherwise.
			vh.TopRightImage.SetImageResource(vh.ItemView.Selected ? Resource.Drawable.ico_misc_up_arrow : Resource.Drawable.ico_misc_down_arrow);
			// Only the selected row shows its bottom area.
			vh.BottomLayout.Visibility = vh.ItemView.Selected ? ViewStates.Visible : ViewStates.Gone;
			vh.Initialize();
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View headerView;
			RecyclerView.ViewHolder vh;

			switch ((ViewType)viewType)
			{
				// All four kinds inflate the same fragment_houses_row and put the type's content
				// view inside its housesrow_bottomscrollerpages container.
				case ViewType.BroilerRow:
					headerView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_houses_row, parent, false);

					View contentView = HousesViewFactory.Get((ProductionType)ProductionType.ChickenBroiler).GetView(parent.Context, parent);

					RelativeLayout scrollerView = headerView.FindViewById<RelativeLayout>(Resource.Id.housesrow_bottomscrollerpages);
					scrollerView.AddView(contentView);

					vh = HousesViewFactory.Get((ProductionType)ProductionType.ChickenBroiler).
						CreateHouseItemHolder(headerView, mActivity, RowView_Clicked, BottomButton_Clicked, ActivePageChanged, ErrorArea_Clicked);
					break;
				case ViewType.DuckBroilerRow:
					headerView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_houses_row, parent, false);

					var contentView1 = HousesViewFactory.Get((ProductionType)ProductionType.Ducks).GetView(parent.Context, parent);

					var scrollerView1 = headerView.FindViewById<RelativeLayout>(Resource.Id.housesrow_bottomscrollerpages);
					scrollerView1.AddView(contentView1);

					vh = HousesViewFactory.Get((ProductionType)ProductionType.Ducks).
						CreateHouseItemHolder(headerView, mActivity, RowView_Clicked, BottomButton_Clicked, ActivePageChanged, ErrorArea_Clicked);
					break;
				case ViewType.TurkeyRow:
					headerView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_houses_row, parent, false);

					var contentView2 = HousesViewFactory.Get((ProductionType)ProductionType.Turkey).GetView(parent.Context, parent);

					var scrollerView2 = headerView.FindViewById<RelativeLayout>(Resource.Id.housesrow_bottomscrollerpages);
					scrollerView2.AddView(contentView2);

					vh = HousesViewFactory.Get((ProductionType)ProductionType.Turkey).
						CreateHouseItemHolder(headerView, mActivity, RowView_Clicked, BottomButton_Clicked, ActivePageChanged, ErrorArea_Clicked);
					break;
				// Layer holders are created with no error-area callback, so FRCErrorClicked is
				// never raised from those rows.
				case ViewType.LayerCommercialRow:
					headerView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_houses_row, parent, false);

					var contentView3 = HousesViewFactory.Get((ProductionType)ProductionType.LayerCommercial).GetView(parent.Context, parent);

					var scrollerView3 = headerView.FindViewById<RelativeLayout>(Resource.Id.housesrow_bottomscrollerpages);
					scrollerView3.AddView(contentView3);

					vh = HousesViewFactory.Get((ProductionType)ProductionType.LayerCommercial).
						CreateHouseItemHolder(headerView, mActivity, RowView_Clicked, BottomButton_Clicked, ActivePageChanged, null);
					break;
				// GetItemViewType only returns the four listed values, so this branch is not
				// reached from this adapter.
				default:
					headerView = null;
					vh = null;
					break;
			}
			return vh;
		}

		/// <summary>
		/// Returns the first item whose flag is true, or null when nothing is selected or there is
		/// no selection array.
		/// </summary>
		public HousesPortraitDataBase GetCurrentSelectedItem()
		{
			if (mIsSelected != null)
			{
				for (var i = 0; i < mIsSelected.Count(); i++)
				{
					if (mIsSelected[i])
					{
						return mDatas.Data[i];
					}
				}
			}
			return null;
		}

		private void RowView_Clicked(int position)
		{
			if (mDatas == null || mDatas.Data == null || mDatas.Data.Count < position || mIsSelected == null || mIsSelected.Count() < position)
				return;

			var curData = mDatas.Data [position];

			// Only occupied houses take part in selection; taps on empty houses never change
			// mIsSelected.
			if (!curData.IsEmptyHouse) 
			{
				// Example: with flags [true,false,false], tapping position 2 clears index 0,
				// refreshes row 0, then sets index 2 to give [false,false,true]. Tapping the
				// already selected row skips the clearing and toggles it off, collapsing it.
				if (!SupportMultipleSelect && !mIsSelected[position]) 
				{
					for (var i = 0; i < mIsSelected.Length; i++) 
					{
						var oldValue = mIsSelected [i];
						mIsSelected [i] = false;
						if (oldValue) 
						{
							NotifyItemChanged (i);
						}
					}
				}

				mIsSelected[position] = !mIsSelected[position];
				NotifyItemChanged(position);

				if (ItemRowClicked != null)
					ItemRowClicked(position);
			}
			else
			{
				// Taps on empty BFN-integrated houses do nothing.
				if (!curData.IsBFNIntegrated)
				{
					if (GoToMoveInClicked != null)
						GoToMoveInClicked (curData.LocationId, curData.ProductionType);
					// Remembers the tapped empty house as the only selected position in
					// TempIsSelected.
					mTempIsSelected = Enumerable.Repeat (false, mDatas.Data.Count).ToArray ();
					mTempIsSelected [position] = true;
				}
			}
		}

		private void ActivePageChanged(BaseHousesItemHolder vh, int position, int activePage)
		{
			if (mDatas == null || mDatas.Data == null || mDatas.Data.Count < position || mIsSelected == null || mIsSelected.Count() < position)
				return;

			var curData = mDatas.Data [position];
			// Stores the page on the data item so that later rebinds show the same page; the row
			// is then redrawn directly on the given holder without notifying the RecyclerView.
			curData.ActivePage = activePage;
			UpdateRow(position, vh);
		}

		private void BottomButton_Clicked(int position)
		{
			if (mDatas == null || mDatas.Data == null || mDatas.Data.Count < position)
				return;

			var curData = mDatas.Data [position];
			if (GoToBatchClicked != null)
				GoToBatchClicked(position, curData.LocationId, curData.ProductionType);
		}

		private void ErrorArea_Clicked(int position, HouseErrorEnum errorEnum)
		{
			if (mDatas == null || mDatas.Data == null || mDatas.Data.Count < position)
				return;

			// Other error kinds, or rows without HasError, are ignored.
			if (mDatas.Data [position].HasError && errorEnum == HouseErrorEnum.FCRError) 
			{
				if (FRCErrorClicked != null)
					FRCErrorClicked (position);
			}
		}
	}
}
