/*
 * Carries the same sectioned-list model over to RecyclerView. A RecyclerViewItem section supplies
 * an optional header and typed rows, creates and binds its own view holders, and raises events for
 * header clicks, row clicks and data updates. BaseRecyclerViewAdapter flattens the sections into
 * adapter positions with GetActualPosition and hands creation, binding and view types to the
 * owning section. Holders report clicks through callbacks that receive their AdapterPosition.
 * DataUpdated events are subscribed when Datas is assigned and become NotifyItemChanged calls
 * posted on the adapter's Handler.
 */
using System;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using System.Collections.Generic;
using System.Collections;
using MILEZO.MOB.UI.Helper;

namespace MILEZO.MOB.UI.Common.Controls.MultipleList
{
	public abstract class RecyclerViewItem<TItem, THolder> : IRecyclerViewItem where THolder : BaseRecyclerViewHolder
	{
		public event Action<object> HeaderClicked;
		public event Action<object, int> RowIndexClicked;
		public event Action<object, TItem> RowClicked;
		public event Action<object, int> DataUpdated;

		public object Tag { get; set;}

        /// <summary>
        /// Any non-null Header, even an empty one, adds one row before the items.
        /// </summary>
        public virtual bool HasHeader { get { return Header != null; }}

        public virtual string Header { get; set; }

		public virtual IList Items { get; set; }

		public virtual List<TItem> StrongTypeItems 
		{
			get {
				return this.Items as List<TItem>;
			}
			set {
				this.Items = value;
			}
		}

		public virtual int ItemCount 
		{
			get {
				if (this.Items == null) {
					return 0;
				}
				return this.Items.Count;
			}
		}

		public int TotalRowCount 
		{
			get {
				if (this.HasHeader) {
					return ItemCount + 1;
				}
				return ItemCount;
			}
		}

        public virtual bool IsAllRowEnabled { get; set; }
        public virtual bool IsHeaderEnabled { get; set; }
        public virtual bool IsRowEnabled(int position) { return true; }

		public RecyclerViewItem () { }
		public RecyclerViewItem (string header, List<TItem> items)
		{
			this.Header = header;
			// Stored through StrongTypeItems, so Items is the given List<TItem> and
			// StrongTypeItems returns that same list.
			this.StrongTypeItems = items;
		}

		#region IRecyclerViewItem implementation

        public virtual BaseRecyclerViewHolder NewHeaderViewHolder(ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked)
        {
            // attachToRoot is false because RecyclerView attaches the view itself; parent still
            // supplies the layout parameters.
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_header_row_textgray_blackbg, parent, false);
            var viewHolder = new RecyclerViewHeaderRowHolder(view, viewClicked);
            return viewHolder;
        }

        public virtual void BindHeaderViewHolder(BaseRecyclerViewHolder holder)
        {
            var headerHolder = holder as RecyclerViewHeaderRowHolder;
            headerHolder.Text1.Text = this.Header;
        }

        public virtual void OnHeaderClick(BaseRecyclerViewHolder sender)
        {
            this.HeaderClicked?.Invoke(this);
        }

        /// <summary>
        /// position is the row index within this section with the header excluded, as computed by
        /// the adapter. RowIndexClicked fires before RowClicked, which passes that row's item cast
        /// to TItem.
        /// </summary>
        public virtual void OnRowClick(BaseRecyclerViewHolder sender, int position)
        {
            this.RowIndexClicked?.Invoke(this, position);
            this.RowClicked?.Invoke(this, (TItem)this.Items[position]);
        }


        /// <summary>
        /// The position reaches the adapter's NotifyItemChanged unchanged, so callers must pass an
        /// adapter-wide position, not a row index within this section.
        /// </summary>
        public virtual void OnDataUpdated(int position) 
        {
            this.DataUpdated?.Invoke(this, position);
        }

        public virtual void NotifyDataSetChanged()
        {
         
        }

		#endregion

		#region IRecyclerViewItem implementation

		public abstract int GetHeaderViewType ();
		public abstract int GetItemViewType (int position);

        public abstract BaseRecyclerViewHolder NewViewHolder(ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked);
        public abstract void BindItemViewHolder (BaseRecyclerViewHolder holder, int position);

		#endregion
	}

	public class BaseRecyclerViewHolder : RecyclerView.ViewHolder
	{
		public Context ViewContext { get; set; }

		public BaseRecyclerViewHolder(View view) : base(view)
		{
			ViewContext = view.Context;
		}
	}

	public class BaseRecyclerViewAdapter : RecyclerView.Adapter
	{
		bool mEnabled = true;
		bool mAllItemsEnabled = true;

		Handler mHandler;
		List<IRecyclerViewItem> mDatas;

        /// <summary>
        /// Assigning a different list moves this adapter's DataUpdated subscription from every item
        /// of the old list to every item of the new one; assigning the same list does nothing.
        /// Items added to the list after it was assigned are not subscribed.
        /// </summary>
        public List<IRecyclerViewItem> Datas 
        {
            get
            {
                return mDatas;
            }
            set
            {
                if (mDatas != value)
                {
                    lock (this)
                    {
                        if (mDatas != null)
                        {
                            foreach (var data in mDatas)
                            {
                                data.DataUpdated -= HandleRowViewUpdated;
                            }
                        }
                        mDatas = value;
                        if (mDatas != null)
                        {
                            foreach (var data in mDatas)
                            {
                                data.DataUpdated += HandleRowViewUpdated;
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Total number of flat positions: the sum of every section's TotalRowCount, headers
		/// included.
		/// </summary>
		public override int ItemCount 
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

        /// <summary>
        /// A parameterless Handler binds to the Looper of the constructing thread, normally the UI
        /// thread, and HandleRowViewUpdated posts to it.
        /// </summary>
        public BaseRecyclerViewAdapter()
        {
			Datas = new List<IRecyclerViewItem> ();
			mHandler = new Handler ();
        }

		#region implemented abstract members of BaseAdapter

		/// <summary>
		/// Row -1 selects the section's header binder; any other value is passed as the row index
		/// within the section.
		/// </summary>
		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			int section;
			int row;
			this.GetActualPosition(position, out section, out row);

			if (row == -1) {
				Datas [section].BindHeaderViewHolder ((BaseRecyclerViewHolder) holder);
			} else {
				Datas [section].BindItemViewHolder ((BaseRecyclerViewHolder)holder, row);
			}
		}

		/// <summary>
		/// Android passes the viewType that GetItemViewType returned. A section matches when the
		/// type of its row 0 equals it, and its NewViewHolder is wired to HandleRowViewClicked;
		/// since only row 0 is probed, each section is taken to use one row type. If no section
		/// matches, the first section with a header builds a header holder wired to
		/// HandleHeaderViewClicked.
		/// </summary>
		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var rowViewItem = Datas.Find((IRecyclerViewItem p) =>
            {
                return p.GetItemViewType(0) == viewType;
            });

            if (rowViewItem != null)
            {
                return rowViewItem.NewViewHolder(parent, HandleRowViewClicked);
            }

            var headerViewItem = Datas.Find((IRecyclerViewItem p) =>
            {
                return p.HasHeader == true;
            });

            if (headerViewItem != null)
            {
                return headerViewItem.NewHeaderViewHolder(parent, HandleHeaderViewClicked);
            }

            return null;
        }
			
		public override int GetItemViewType (int position)
		{
            int section;
            int row;
            this.GetActualPosition(position, out section, out row);

            if (row == -1)
            {
                return Datas[section].GetHeaderViewType();
            }
            else
            {
                return Datas[section].GetItemViewType(row);
            }
		}
		#endregion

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

        /// <summary>
        /// Same mapping as the ListView adapter. With section A (header, 2 items) and section B (no
        /// header, 2 items), position 0 gives (0, -1), position 2 gives (0, 1) and position 3 gives
        /// (1, 0); an out-of-range position leaves (-1, -1).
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

        /// <summary>
        /// Holders report AdapterPosition, which is -1 (NO_POSITION) when the holder has no current
        /// position. GetActualPosition then leaves section at -1 and the click is dropped.
        /// </summary>
        void HandleHeaderViewClicked(int position, BaseRecyclerViewHolder holder)
        {
            int section;
            int row;

            this.GetActualPosition(position, out section, out row);

            if (section != -1 && IsEnabled(section, row))
            {
                Datas[section].OnHeaderClick(holder);
            }
        }

        /// <summary>
        /// A holder built by NewViewHolder can still map to a header row, and such a click is
        /// routed to OnHeaderClick.
        /// </summary>
        void HandleRowViewClicked(int position, BaseRecyclerViewHolder holder)
        {
            int section;
            int row;

            this.GetActualPosition(position, out section, out row);

            if (section != -1 && IsEnabled(section, row))
            {
                if (row == -1)
                {
                    Datas[section].OnHeaderClick(holder);
                }
                else
                {
                    Datas[section].OnRowClick(holder, row);
                }
            }
        }

        /// <summary>
        /// Posting makes NotifyItemChanged run on mHandler's thread, whichever thread raised
        /// DataUpdated, after the message that thread is currently handling.
        /// </summary>
        private void HandleRowViewUpdated(object sender, int position)
        {
            mHandler.Post(() =>
            {
                this.NotifyItemChanged(position);
            });
        }

	}

	/// <summary>
	/// A section whose rows are RecyclerViewHeaderRowInfo entries drawn with the header layout.
	/// Both view types are -1, so its header and its rows are built the same way.
	/// </summary>
	public class RecyclerViewHeaderItem : RecyclerViewItem<RecyclerViewHeaderRowInfo, RecyclerViewHeaderRowHolder>
	{
		public RecyclerViewHeaderItem() { }

		public override int GetHeaderViewType ()
		{
			return -1;
		}

		public override int GetItemViewType (int position)
		{
			return -1;
		}

		public override BaseRecyclerViewHolder NewViewHolder (ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked)
		{
			var view = LayoutInflater.From (parent.Context).Inflate (Resource.Layout.list_header_row_textgray_blackbg, parent, false);
			var viewHolder = new RecyclerViewHeaderRowHolder (view, viewClicked);
			return viewHolder;
		}

		public override void BindItemViewHolder (BaseRecyclerViewHolder holder, int position)
		{
			var headerHolder = holder as RecyclerViewHeaderRowHolder;
			// Text is resolved through GetText with the holder's Context, so rows built from a
			// resource id are looked up at bind time.
			var headerInfo = Items [position] as RecyclerViewHeaderRowInfo;
            headerHolder.Text1.Text = headerInfo.GetText(holder.ViewContext);
        }
	}

	public class RecyclerViewHeaderRowHolder : BaseRecyclerViewHolder
	{
		public MILEZO.MOB.UI.Widget.TextView Text1 { get; private set; }

		public RecyclerViewHeaderRowHolder(View view, Action<int, RecyclerViewHeaderRowHolder> viewClicked) : base(view)
		{
			Text1 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView> (Resource.Id.List_Header_Txt);
            
			// AdapterPosition is read when the click happens, so the reported position follows any
			// moves since the holder was bound.
			view.Click += (sender, e) => viewClicked (base.AdapterPosition, this);
		}
	}

	public class RecyclerViewHeaderRowInfo
	{
		public bool IsEnabled { get; set; }
		public int TextResId { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// -1 stands for no resource id.
        /// </summary>
        public RecyclerViewHeaderRowInfo() : this(-1) { }
        public RecyclerViewHeaderRowInfo(int textId)
		{
			TextResId = textId;
            Text = null;
		}
        public RecyclerViewHeaderRowInfo(string text)
        {
            TextResId = -1;
            Text = text;
        }

        /// <summary>
        /// Precedence: explicit Text first, then an empty string when TextResId is -1, otherwise
        /// the string resource for TextResId.
        /// </summary>
        public string GetText(Context context)
        {
            if (Text != null)
            {
                return Text;
            }
            else if (TextResId == -1)
            {
                return string.Empty;
            }
            else
            {
                return context.GetString(TextResId);
            }
        }
	}
}
