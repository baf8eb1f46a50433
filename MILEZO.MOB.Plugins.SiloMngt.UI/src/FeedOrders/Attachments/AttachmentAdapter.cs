/*
 * Binds a list of AttachmentViewModel items to RecyclerView rows that show a file name and a size.
 * A nested ItemHolder reports taps by adapter position. RowView_Clicked drops taps that have no
 * valid position and raises ItemRowClicked for the rest. Replacing Datas triggers a full refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using MILEZO.MOB.UI.Property;
using Android.Support.V7.Widget;
using Android.Views.InputMethods;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.Attachments
{
	class AttachmentAdapter : RecyclerView.Adapter
	{
		public enum ViewType { Row }

		private List<AttachmentViewModel> mDatas;

		public List<AttachmentViewModel> Datas
		{
			get { return mDatas; }
			// A null value becomes an empty list, so ItemCount and binding never see null. The
			// refresh runs only for a different list reference; adding to or removing from the
			// current list in place does not notify.
			set
			{
				if (value == null)
				{
					value = new List<AttachmentViewModel>();
				}

				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}

		public event Action<int> ItemRowClicked;

		public AttachmentAdapter(List<AttachmentViewModel> data)
		{
			Datas = data;
		}

		/// <summary>
		/// Every position maps to Row, so OnBindViewHolder and OnCreateViewHolder only ever take
		/// their Row branch.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			return (int)ViewType.Row;
		}

		public override int ItemCount => Datas.Count();

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var viewType = GetItemViewType(position);
			switch ((ViewType)viewType)
			{
				case ViewType.Row:
					{
						var o = Datas[position];
						// The cast holds because OnCreateViewHolder creates only ItemHolder
						// instances for the single Row view type.
						var holder2 = holder as ItemHolder;

						holder2.MainTextView.Text = o.FileName;
						holder2.DetailTextView.Text = o.Size;
						break;
					}
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var type = (ViewType)viewType;
			switch (type)
			{
				case ViewType.Row:
					{
						var itemView = LayoutInflater.From(parent.Context)
						   .Inflate(Resource.Layout.fragment_attachment_row, parent, false);

						var viewHolder = new ItemHolder(itemView, RowView_Clicked);

						return viewHolder;
					}
			}

			return null;
		}

		private void RowView_Clicked(int position)
		{
			if (position == RecyclerView.NoPosition)
			{
				return;
			}
			ItemRowClicked?.Invoke(position);
		}


		private class ItemHolder : RecyclerView.ViewHolder
		{
			public TextView MainTextView { get; private set; }
			public TextView DetailTextView { get; private set; }

			public ItemHolder(View view, Action<int> rowViewClicked)
				: base(view)
			{
				MainTextView = view.FindViewById<TextView>(Resource.Id.attachmentrow_lbl_maintitle);
				DetailTextView = view.FindViewById<TextView>(Resource.Id.attachmentrow_lbl_detail);
				// The position is read when tapped; after removal or during a layout change it can
				// be negative, and RowView_Clicked ignores that tap.
				view.Click += (sender, e) => rowViewClicked(AdapterPosition);
			}
		}
	}
}
