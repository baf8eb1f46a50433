// Stand-in for the Android host API (Mono.Android, Android.Widget: adapters and adapter views): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }
}

namespace Android.Widget
{
    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int ViewTypeCount { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        private readonly List<DataSetObserver> mObservers = new List<DataSetObserver>();

        protected BaseAdapter()
        {
        }

        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual bool HasStableIds { get { return false; } }
        public virtual bool IsEmpty { get { return Count == 0; } }
        public virtual int ViewTypeCount { get { return 1; } }
        public virtual int GetItemViewType(int position) { return 0; }
        public virtual bool AreAllItemsEnabled() { return true; }
        public virtual bool IsEnabled(int position) { return true; }
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) { return GetView(position, convertView, parent); }

        /// <summary>
        /// Null and repeated observers are silently ignored here, while Android's BaseAdapter
        /// throws IllegalArgumentException for null and IllegalStateException for one already
        /// registered.
        /// </summary>
        public virtual void RegisterDataSetObserver(DataSetObserver observer) { if (observer != null && !mObservers.Contains(observer)) mObservers.Add(observer); }
        /// <summary>
        /// Removing an observer that was never registered does nothing here, while Android throws
        /// IllegalStateException.
        /// </summary>
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) { mObservers.Remove(observer); }

        public virtual void NotifyDataSetChanged()
        {
            // Observers are called in registration order here, over a copy of the list; Android's
            // DataSetObservable calls them from the last registered to the first.
            foreach (DataSetObserver observer in mObservers.ToList()) observer.OnChanged();
        }

        public virtual void NotifyDataSetInvalidated()
        {
            foreach (DataSetObserver observer in mObservers.ToList()) observer.OnInvalidated();
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter()
        {
        }

        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position)
        {
            return Java.Lang.Object.FromObject(this[position]);
        }
    }

    /// <summary>A view whose children are its adapter's rows, asked for whenever the adapter is set or changes.</summary>
    public abstract class AdapterView : ViewGroup
    {
        private IListAdapter mAdapter;
        private readonly Observer mObserver;
        private bool mLayoutPosted;
        private readonly List<int> mChildTypes = new List<int>();

        public const int InvalidPosition = -1;

        protected AdapterView(Context context) : base(context) { mObserver = new Observer(this); }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { mObserver = new Observer(this); }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { mObserver = new Observer(this); }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { mObserver = new Observer(this); }

        public virtual IListAdapter Adapter
        {
            get { return mAdapter; }
            set
            {
                if (mAdapter != null) mAdapter.UnregisterDataSetObserver(mObserver);
                mAdapter = value;
                if (mAdapter != null) mAdapter.RegisterDataSetObserver(mObserver);
                RemoveAllViews();
                mChildTypes.Clear();
                SelectedItemPosition = mAdapter != null && mAdapter.Count > 0 ? 0 : InvalidPosition;
                PostLayout();
            }
        }

        public int Count { get { return mAdapter == null ? 0 : mAdapter.Count; } }

        public int FirstVisiblePosition { get; protected set; }

        /// <summary>
        /// Here this is the adapter's last row whatever is shown, and 0 rather than -1 when the
        /// list is empty; Android gives the position of the last child on screen.
        /// </summary>
        public int LastVisiblePosition { get { return Math.Max(FirstVisiblePosition, Count - 1); } }

        public int SelectedItemPosition { get; protected set; }

        public Java.Lang.Object SelectedItem { get { return mAdapter == null || SelectedItemPosition < 0 ? null : mAdapter.GetItem(SelectedItemPosition); } }

        public Java.Lang.Object GetItemAtPosition(int position) { return mAdapter == null || position < 0 ? null : mAdapter.GetItem(position); }

        public long GetItemIdAtPosition(int position) { return mAdapter == null || position < 0 ? long.MinValue : mAdapter.GetItemId(position); }

        public int GetPositionForView(View view)
        {
            for (View v = view; v != null; v = v.Parent as View)
            {
                if (v.Parent == this) return FirstVisiblePosition + IndexOfChild(v);
            }
            return InvalidPosition;
        }

        public virtual void SetSelection(int position)
        {
            FirstVisiblePosition = Math.Max(0, position);
            SelectedItemPosition = position;
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;


        public bool PerformItemClick(View view, int position, long id)
        {
            EventHandler<ItemClickEventArgs> handler = ItemClick;
            if (handler == null) return false;
            handler(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        /// <summary>The user picked a row (a list's click).</summary>
        internal void PerformPick(int position)
        {
            if (position < 0 || position >= Count) throw new ArgumentOutOfRangeException("position");
            View row = GetChildAt(position - FirstVisiblePosition);
            PerformItemClick(row, position, mAdapter.GetItemId(position));
        }

        /// <summary>A tap that no row took: the row it fell on is clicked.</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            // Here a touch only returns Enabled and neither scrolls nor clicks a row; Android's
            // AbsListView tracks the gesture, scrolls and clicks the row touched.
            return Enabled;
        }

        internal void PostLayout()
        {
            if (mLayoutPosted) return;
            mLayoutPosted = true;
            UiLoop.Post(() =>
            {
                mLayoutPosted = false;
                LayoutChildren();
            });
        }

        /// <summary>Asks the adapter for every row, handing back the old row of the same type to reuse.</summary>
        internal void LayoutChildren()
        {
            IListAdapter adapter = mAdapter;
            int count = adapter == null ? 0 : adapter.Count;
            var old = Enumerable.Range(0, ChildCount).Select(GetChildAt).ToList();
            var oldTypes = mChildTypes.ToList();
            RemoveAllViews();
            mChildTypes.Clear();
            for (int position = 0; position < count; position++)
            {
                int type = adapter.GetItemViewType(position);
                View convert = position < old.Count && position < oldTypes.Count && oldTypes[position] == type ? old[position] : null;
                View row = adapter.GetView(position, convert, this);
                if (row == null) continue;
                if (row.Parent is ViewGroup) ((ViewGroup)row.Parent).RemoveView(row);
                AddView(row);
                mChildTypes.Add(type);
            }
            if (SelectedItemPosition >= count) SelectedItemPosition = count > 0 ? 0 : InvalidPosition;
            OnRowsLaidOut();
        }

        internal virtual void OnRowsLaidOut()
        {
        }

        private sealed class Observer : DataSetObserver
        {
            private readonly AdapterView mView;
            public Observer(AdapterView view) { mView = view; }
            public override void OnChanged() { mView.PostLayout(); }
            public override void OnInvalidated() { mView.PostLayout(); }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }


    }

    public enum ScrollState
    {
        Idle = 0,
        TouchScroll = 1,
        Fling = 2,
    }

    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

        /// <summary>
        /// Here each smooth scroll jumps at once and makes the row first, raising Fling then Idle
        /// before returning; Android animates over time and only brings the row into view.
        /// </summary>
        public void SmoothScrollToPosition(int position) { ScrollToRow(position); }

        /// <summary>
        /// The offset and duration are ignored here; Android puts the row that many pixels below
        /// the top.
        /// </summary>
        public void SmoothScrollToPositionFromTop(int position, int offset) { ScrollToRow(position); }

        public void SmoothScrollToPositionFromTop(int position, int offset, int duration) { ScrollToRow(position); }

        /// <summary>
        /// Does nothing here, while Android scrolls the list by distance pixels over duration
        /// milliseconds.
        /// </summary>
        public void SmoothScrollBy(int distance, int duration) { }

        /// <summary>The list scrolled so that a row is first: the scroll listeners are told as the user's fling would.</summary>
        private void ScrollToRow(int position)
        {
            position = Math.Max(0, Math.Min(position, Count - 1));
            RaiseScrollState(ScrollState.Fling);
            FirstVisiblePosition = position;
            RaiseScrollState(ScrollState.Idle);
        }

        internal void RaiseScrollState(ScrollState state)
        {
            EventHandler<ScrollStateChangedEventArgs> handler = ScrollStateChanged;
            if (handler != null) handler(this, new ScrollStateChangedEventArgs(this, state));
        }

        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState)
            {
                View = view;
                ScrollState = scrollState;
            }

            public AbsListView View { get; private set; }
            public ScrollState ScrollState { get; private set; }
        }

    }


    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int DividerHeight { get; set; }

        public Android.Graphics.Drawables.Drawable Divider { get; set; }

        /// <summary>
        /// The y offset is ignored here; Android places the row y pixels below the list's top.
        /// </summary>
        public void SetSelectionFromTop(int position, int y) { SetSelection(position); }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { NumColumns = 1; }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            NumColumns = 1;
            XmlAttributeSet xml = attrs as XmlAttributeSet;
            int columns;
            if (xml != null && AppResources.TryParseInt(xml.Get("android:numColumns"), out columns)) NumColumns = columns;
        }

        public int NumColumns { get; private set; }
        public int ColumnWidth { get; private set; }
        public int VerticalSpacing { get; private set; }
        public int HorizontalSpacing { get; private set; }

        public void SetNumColumns(int numColumns) { NumColumns = numColumns; }
        public void SetColumnWidth(int columnWidth) { ColumnWidth = columnWidth; }
        public void SetVerticalSpacing(int verticalSpacing) { VerticalSpacing = verticalSpacing; }
        public void SetHorizontalSpacing(int horizontalSpacing) { HorizontalSpacing = horizontalSpacing; }
    }

}
