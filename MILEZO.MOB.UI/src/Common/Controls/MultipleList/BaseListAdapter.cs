/*
 * Adapts a list of sections to one flat Android BaseAdapter, where each section is an IListItem
 * with an optional header row followed by item rows. GetActualPosition maps every flat position
 * back to a section index and a row index, with row -1 meaning the section's header. View type,
 * enablement, item data and view creation are then handed to that section. GetView wires the
 * clicks, and they come back through the holder stored in the view's Tag, so sections must tag
 * their views with a BaseAdapterItemHolder for clicks to reach them. Changing Enabled or
 * AllItemsEnabled redraws the list.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Runtime;
using System.Collections.Generic;
using MILEZO.MOB.UI.Helper;

namespace MILEZO.MOB.UI.Common.Controls.MultipleList
{
	public class BaseListAdapter<TViewType> : BaseAdapter
	{
		/// <summary>
		/// Master switch: when false, IsEnabled reports every header and row as disabled, so the
		/// click handlers ignore every click.
		/// </summary>
		bool mEnabled = true;
		/// <summary>
		/// Only AreAllItemsEnabled reads this, together with mEnabled; the per-position checks in
		/// IsEnabled do not.
		/// </summary>
		bool mAllItemsEnabled = true;

		/// <summary>
		/// Sections in display order. Count and GetActualPosition walk this list on every call, so
		/// changes show up at the next NotifyDataSetChanged.
		/// </summary>
		public List<IListItem> Datas { get; set; }

		protected Context Context { get; private set; }

		/// <summary>
		/// Android requires GetItemViewType to return values from 0 to this count minus one, so the
		/// view types returned by sections must fall inside the range given by the number of names
		/// in TViewType.
		/// </summary>
		public override int ViewTypeCount { get { return Enum.GetNames (typeof(TViewType)).Length; }}

		/// <summary>
		/// Sums the header and item rows of every section; a section with a header and 2 items plus
		/// a section with 3 items and no header gives 3 + 3 = 6.
		/// </summary>
		public override int Count 
		{
			get
			{
				int count = 0;
				foreach (var data in Datas) {
					count += data.TotalRowCount;
				}

				return count;
			}
		}

		public bool Enabled 
		{
			get {
				return mEnabled;
			}
			set {
				if (mEnabled != value) {
					mEnabled = value;
					this.NotifyDataSetChanged ();
				}
			}
		}

		public bool AllItemsEnabled 
		{
			get {
				return mAllItemsEnabled;
			}
			set {
				if (mAllItemsEnabled != value) {
					mAllItemsEnabled = value;
					this.NotifyDataSetChanged ();
				}
			}
		}

		public BaseListAdapter(Context context)
		{
			Context = context;
			Datas = new List<IListItem> ();
		}

		public override int GetItemViewType (int position)
		{
			int section;
			int row;

            GetActualPosition(position, out section, out row);

			if (row == -1) {
				return Datas [section].GetHeaderViewType ();
			} else {
				return Datas [section].GetItemViewType (row);
			}
		}

		/// <summary>
		/// Walks the sections while keeping basePos, the flat position of the current section's
		/// first row. With section A (header, 2 items, 3 rows) and section B (no header, 2 rows),
		/// position 0 gives (0, -1) and position 2 gives (0, 1). Position 3 is past A's 3 rows, so
		/// basePos becomes 3 and the result is (1, 0). A position past the last row leaves (-1,
		/// -1).
		/// </summary>
		public void GetActualPosition(int position, out int section, out int row)
		{
			section = -1;
			row = -1;
			int sectionFromPos = 0;
			int basePos = 0;
			for (int i = 0; i < Datas.Count; i++) {
				var v = Datas [i];

				if (basePos <= position && position < basePos + v.TotalRowCount) {
					if (v.HasHeader) {
						if (position == basePos) {
							section = sectionFromPos;
							row = -1;
						} else {
							section = sectionFromPos;
							row = position - basePos - 1;
						}
					} else {
						section = sectionFromPos;
						row = position - basePos;
					}

					break;
				}

				basePos += v.TotalRowCount;
				sectionFromPos++;
			}
		}

		public override bool AreAllItemsEnabled ()
		{
			return Enabled && AllItemsEnabled;
		}

		public override bool IsEnabled (int position)
		{
			int section;
			int row;

			GetActualPosition (position, out section, out row);

			return IsEnabled (section, row);
		}

		/// <summary>
		/// The adapter-wide Enabled switch is checked first. A section's IsAllRowEnabled then
		/// overrides both its header flag and its per-row check.
		/// </summary>
		protected bool IsEnabled  (int section, int row) 
		{
			if (Enabled) {
				if (Datas [section].IsAllRowEnabled) {
					return true;
				}

				if (row == -1) {
					return Datas [section].IsHeaderEnabled;
				}

				return Datas [section].IsRowEnabled (row);
			}

			return false;
		}

		public override Java.Lang.Object GetItem(int position)
		{
			int section;
			int row;

			GetActualPosition (position, out section, out row);

			if (row == -1) {
                return JavaTypeConverter.ToJavaObject(Datas[section].Header);
            }
            return JavaTypeConverter.ToJavaObject(Datas[section].Items[row]);
        }

		/// <summary>
		/// Ids are flat positions, so an item's id changes when sections or rows above it are
		/// inserted or removed.
		/// </summary>
		public override long GetItemId (int position)
		{
            return position;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
            View view;
			int section;
			int row;

			GetActualPosition (position, out section, out row);

			// A recycled convertView still carries the handler added when it was last returned.
			// Removing it first keeps a single handler per view instead of stacking another one on
			// each reuse.
			if (row == -1) {
                if (convertView != null)
				    convertView.Click -= this.HandleHeaderClick;
                view = Datas[section].GetHeaderView(Context, section, row, convertView, parent);
                view.Click += this.HandleHeaderClick;
			} else {
                if (convertView != null)
                    convertView.Click -= this.HandleRowClick;
                view = Datas[section].GetItemView(Context, section, row, convertView, parent);
                view.Click += this.HandleRowClick;
			}

            return view;
        }

        /// <summary>
        /// Uses the Section and Position written into the holder when the view was last bound; for
        /// a header built by ListItem.GetHeaderView, Position is -1. A view whose Tag is not a
        /// BaseAdapterItemHolder is ignored.
        /// </summary>
        internal void HandleHeaderClick(object sender, EventArgs e)
        {
            var view = sender as View;
            var holder = view.Tag as BaseAdapterItemHolder;
            if (holder != null)
            {
                if (IsEnabled(holder.Section, holder.Position))
                {
                    var section = holder.Section;
                    Datas[section].OnHeaderClick(view);
                }
            }
        }

        internal void HandleRowClick(object sender, EventArgs e)
        {
            var view = sender as View;
            var holder = view.Tag as BaseAdapterItemHolder;
            if (holder != null)
            {
                if (IsEnabled(holder.Section, holder.Position))
                {
                    var section = holder.Section;
                    Datas[section].OnRowClick(view);
                }
            }
        }


	}
}
