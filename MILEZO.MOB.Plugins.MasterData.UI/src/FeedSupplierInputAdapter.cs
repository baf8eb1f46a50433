/*
 * Supplies the rows of a RecyclerView that lists selectable objects by name. The entry at index
 * Value gets a tick and orange text. When IsAllowAddNew is set, two button rows follow the data.
 * GetItemViewType maps a position to a row kind, OnCreateViewHolder inflates the matching layout
 * and wires the holder to a private click handler, and OnBindViewHolder fills it in. Clicks leave
 * the adapter only through its three events: ItemRowClicked carries the row position, and the two
 * add-new events carry nothing beyond the click's EventArgs. Value is an index into Datas, not an
 * id, and -1 means no row is selected.
 */
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.UI.Inputs;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.MasterData.UI
{
	public class FeedSupplierInputAdapter: RecyclerView.Adapter, IObjectInputAdapter
	{
		public bool IsAllowAddNew { get; set; }
		private List<ObjectSelectionRefObjData> mDatas;
		/// <summary>
		/// A null assignment becomes an empty list, so ItemCount and Datas[position] never see
		/// null. Only a different list instance triggers a refresh, so a caller that edits the
		/// current list in place must call NotifyDataSetChanged itself.
		/// </summary>
		public List<ObjectSelectionRefObjData> Datas
		{
			get => mDatas;
			set
			{
				if (value == null)
				{
					value = new List<ObjectSelectionRefObjData>();
				}
				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}

		/// <summary>
		/// Index of the selected row; starts at -1 so no row is ticked until a caller sets it.
		/// </summary>
		private int mValue = -1;
		public int Value
		{
			get => mValue;
			set
			{
				if (mValue != value)
				{
					// Rebinds only the old and the new selected rows, skipping any index outside
					// 0..ItemCount-1. For example, changing Value from 2 to 5 rebinds rows 2 and
					// 5, while changing it from -1 to 3 rebinds only row 3.
					if (ItemCount > mValue && mValue >= 0)
						NotifyItemChanged(mValue);
					mValue = value;
					if (ItemCount > mValue && mValue >= 0)
						NotifyItemChanged(mValue);
				}
			}
		}

		public event Action<int> ItemRowClicked;
		public event EventHandler<EventArgs> AddNewFeedSupplierClicked;
        public event EventHandler<EventArgs> AddNewFeedSupplierConnectedClicked;

        public FeedSupplierInputAdapter(List<ObjectSelectionRefObjData> datas)
		{
			Datas = datas;
		}

		/// <summary>
		/// With IsAllowAddNew and three data items, positions 0-2 are Row, 3 is AddNewFeedSupplier
		/// and 4 is AddNewFeedSupplierConnected.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			if (IsAllowAddNew)
			{
				if (position >= Datas.Count)
				{
					if (position == Datas.Count)
						return (int)ViewType.AddNewFeedSupplier;
					return (int)ViewType.AddNewFeedSupplierConnected;
				}
				return (int)ViewType.Row;
			}
			else
				return (int)ViewType.Row;
		}

		/// <summary>
		/// The two add-new rows count only while IsAllowAddNew is true; for example, three data
		/// items give five rows.
		/// </summary>
		public override int ItemCount => IsAllowAddNew ? Datas.Count + 2 : Datas.Count;

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			int viewType = GetItemViewType(position);
			switch ((ViewType)viewType)
			{
				case ViewType.Row:
					var itemholder = holder as ItemHolder;
					var item = Datas[position];
					itemholder.TxtInfo.Text = item.Name;
					// The tick follows the holder's AdapterPosition, which is compared against the
					// index held in Value.
					if (Value == itemholder.AdapterPosition)
					{
						itemholder.TxtInfo.SetTextColor(ContextCompat.GetColorStateList(itemholder.ItemView.Context, Resource.Drawable.app_textview_selector_orange));
						itemholder.ImageTick.Visibility = ViewStates.Visible;
					}
					else
					{
						itemholder.TxtInfo.SetTextColor(ContextCompat.GetColorStateList(itemholder.ItemView.Context, Resource.Drawable.app_textview_selector_textblack));
						itemholder.ImageTick.Visibility = ViewStates.Gone;
					}
					// The content description uses 1-based numbering, so row 0 is labelled Obj1.
					itemholder.Layout.ContentDescription = $"ObjectSelectionScreen_Chk_Obj{position + 1}";
					break;
				case ViewType.AddNewFeedSupplier:
					var buttonholder = holder as ButtonHolder;
					// Detaching before attaching keeps exactly one click handler on a recycled
					// holder that is bound again.
					buttonholder.Uninitialize();
					buttonholder.Textview_AddNew.Text = MasterDataStrings.AddNewFeedSupplier;
					buttonholder.Initialize();
					break;
				case ViewType.AddNewFeedSupplierConnected:
					var buttonholder2 = holder as ButtonHolder;
					buttonholder2.Uninitialize();
					buttonholder2.Textview_AddNew.Text = MasterDataStrings.AddNewFeedSupplierConnected;
					buttonholder2.Initialize();
					break;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View view;
			RecyclerView.ViewHolder holder = null;
			switch ((ViewType)viewType)
			{
				case ViewType.Row:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.inputdialog_object_row, parent, false);
					holder = new ItemHolder(view, RowClicked);
					break;
				case ViewType.AddNewFeedSupplier:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.inputdialog_object_row_addnew, parent, false);
					holder = new ButtonHolder(view, AddNewFeedSupplierOnClick);
					break;
				case ViewType.AddNewFeedSupplierConnected:
					view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.inputdialog_object_row_addnew, parent, false);
					holder = new ButtonHolder(view, AddNewFeedSupplierConnectedOnClick);
					break;
			}
			return holder;
		}

		private void RowClicked(int position)
		{
			ItemRowClicked?.Invoke(position);
		}

		private void AddNewFeedSupplierOnClick(ButtonHolder vh, EventArgs e)
		{
			AddNewFeedSupplierClicked?.Invoke(this, e);
		}

        private void AddNewFeedSupplierConnectedOnClick(ButtonHolder vh, EventArgs e)
        {
            AddNewFeedSupplierConnectedClicked?.Invoke(this, e);
        }

        private class ItemHolder : RecyclerView.ViewHolder
		{
			public LinearLayout Layout { get; private set; }
			public ImageView ImageTick { get; private set; }
			public TextView TxtInfo { get; private set; }

			public ItemHolder(View view, Action<int> holderClicked) : base(view)
			{
				Layout = view.FindViewById<LinearLayout>(Resource.Id.inputdialog_object_row_layout);
				ImageTick = view.FindViewById<ImageView>(Resource.Id.inputdialog_object_row_tick);
				TxtInfo = view.FindViewById<TextView>(Resource.Id.inputdialog_object_row_info);
				// The position is read when the click happens, so it follows the row after
				// notifications have moved it; RecyclerView reports -1 for a holder that is being
				// removed.
				view.Click += (sender, e) => holderClicked(this.AdapterPosition);
			}
		}
		private class ButtonHolder : RecyclerView.ViewHolder
		{
			public TextView Textview_AddNew { get; private set; }

			/// <summary>
			/// Receives the holder and the click args; the adapter passes its own private handler,
			/// which raises the matching public event.
			/// </summary>
			private readonly Action<ButtonHolder, EventArgs> mClickListener;

			public ButtonHolder(View view, Action<ButtonHolder, EventArgs> clickListener) : base(view)
			{
				Textview_AddNew = view.FindViewById<TextView>(Resource.Id.ObjectInputDialog_Row_AddNew);
				mClickListener = clickListener;
			}

			public void Initialize()
			{
				Textview_AddNew.Click += Textview_AddNewOnClick;
			}

			public void Uninitialize()
			{
				Textview_AddNew.Click -= Textview_AddNewOnClick;
			}

			private void Textview_AddNewOnClick(object sender, EventArgs e)
			{
                mClickListener(this, e);
			}
		}

		public class ObjectItemClickedEventArgs : EventArgs
		{
			public int Position { get; set; }

			public ObjectItemClickedEventArgs(int position)
			{
				Position = position;
			}
		}

		/// <summary>
		/// The numeric values of this enum are what GetItemViewType returns and what
		/// OnCreateViewHolder receives.
		/// </summary>
		public enum ViewType { Row, AddNewFeedSupplier, AddNewFeedSupplierConnected }
	}
}
