/*
 * Base sections for BaseListAdapter: a section is an optional header string plus a list of rows,
 * and TotalRowCount counts the header as one extra row. The untyped ListItem inflates and binds
 * the header row itself and leaves item views, view types and click handling to subclasses.
 * ListItem<TItem, THolder> turns clicks into HeaderClicked and RowClicked events, using the holder
 * in the clicked view's Tag to recover the row index and the item. Holders derive from
 * Java.Lang.Object so they can be stored in a View's Tag.
 */
using System;
using System.Collections;
using Android.Widget;
using Android.Content;
using Android.Views;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Helper;
using System.Collections.Generic;
using MOB.Common.Helper;


namespace MILEZO.MOB.UI.Common.Controls.MultipleList
{
	public abstract class ListItem : IListItem
	{
		/// <summary>
		/// Any non-null Header, an empty string included, counts as a header and takes a row.
		/// </summary>
		public virtual bool HasHeader { get { return Header != null; }}

		public virtual string Header { get; set; }

		public virtual IList Items { get; set; }

		public virtual int ItemCount 
		{
			get {
				if (Items == null) {
					return 0;
				}
				return Items.Count;
			}
		}

		public int TotalRowCount 
		{
			get {
				if (HasHeader) {
					return ItemCount + 1;
				}
				return ItemCount;
			}
		}

        public virtual bool IsAllRowEnabled { get; set; }
        public virtual bool IsHeaderEnabled { get; set; }
		public virtual bool IsRowEnabled(int position) { return true; }

		public ListItem () { }
		public ListItem (string header, IList items)
		{
			Header = header;
			Items = items;
		}

		#region IListItem implementation

		public abstract int GetHeaderViewType ();
		public abstract int GetItemViewType (int position);

		public virtual View GetHeaderView (Context context, int section, int position, View convertView, ViewGroup parent)
		{
            HeaderRowHolder holder;
			if (convertView == null) {
				// For a new view, the holder records the section and row and is kept in Tag, so
				// the adapter's click handlers and later reuse can find it.
				convertView = LayoutInflater.FromContext (context).Inflate (Resource.Layout.list_header_row_textgray_blackbg, null);
				holder = new HeaderRowHolder {
                    Section = section,
                    Position = position,
                    TextTitle = convertView.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.List_Header_Txt)
                };
				convertView.Tag = holder;
			} else {
				// A reused view must carry a HeaderRowHolder in its Tag, as views made here do.
				// Section and Position are rewritten because the view may now show another
				// section's header.
				holder = (HeaderRowHolder) convertView.Tag;
                holder.Section = section;
                holder.Position = position;
			}

			holder.TextTitle.Text = Header;

			return convertView;
		}

		public abstract View GetItemView(Context context, int section, int position, View convertView, ViewGroup parent);

        public abstract void OnHeaderClick(View sender);
        public abstract void OnRowClick(View sender);

		#endregion
	}

	public abstract class ListItem<TItem, THolder> : ListItem where THolder : BaseAdapterItemHolder
	{
		public event Action<object> HeaderClicked;
		public event Action<object, ListItemRowClickEventArgs<TItem>> RowClicked;

		public sealed override IList Items {
			get {
				return base.Items;
			}
			set {
				base.Items = value;
			}
		}

		public virtual List<TItem> StrongTypeItems 
		{
			get {
				// Returns null when Items holds any other IList type, such as an array passed to
				// the two-argument constructor.
				return this.Items as List<TItem>;
			}
			set {
				this.Items = value;
			}
		}

		public virtual TItem GetItem(int position) 
		{
			return (TItem) base.Items [position];
		}

		/// <summary>
		/// Starts with no header and an empty List&lt;TItem&gt;, so StrongTypeItems is non-null by
		/// default.
		/// </summary>
		public ListItem () : base (null, new List<TItem>())
		{
			
		}
		public ListItem (string header, IList items) : base (header, items)
		{
			
		}
       
        #region implemented abstract members of ListItem

		public override void OnHeaderClick(View sender)
        {
            HeaderClicked?.Invoke(sender);
        }

        public override void OnRowClick(View sender)
        {
            // Position is read from the THolder in the clicked view's Tag. GetItem treats it as an
            // index into Items, so it must be the row within this section with the header
            // excluded.
            var holder = sender.Tag as THolder;
            var item = this.GetItem(holder.Position);
            RowClicked?.Invoke(sender, new ListItemRowClickEventArgs<TItem>(holder.Section, holder.Position, item));
        }

        #endregion
    }
    public class HeaderRowHolder : BaseAdapterItemHolder
    {
        public MILEZO.MOB.UI.Widget.TextView TextTitle;
	}

	public class ListItemRowClickEventArgs<T> : EventArgs
	{
		public int Section { get; set; }
		public int Position { get; set; }
		public T RowData { get; set; }

		public ListItemRowClickEventArgs(int section, int position, T rowData)
		{
			Section = section;
			Position = position;
			RowData = rowData;
		}
	}

    public class BaseAdapterItemHolder : Java.Lang.Object
    {
        public int Section { get; set; }

        public int Position { get; set; }
    }

}
