// Stand-in for the Android host API (Android Support v7 widgets: RecyclerView and its layout managers, SearchView, Toolbar...): only the members this app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    /// <summary>A list whose rows its adapter creates and binds; every row is laid out (nothing scrolls off screen).</summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const int Vertical = 1;
        public const int Horizontal = 0;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        private Adapter mAdapter;
        private LayoutManager mLayout;
        private readonly List<ItemDecoration> mDecorations = new List<ItemDecoration>();
        private readonly List<OnScrollListener> mScrollListeners = new List<OnScrollListener>();
        private readonly List<ViewHolder> mHolders = new List<ViewHolder>();
        private readonly Dictionary<int, Stack<ViewHolder>> mPool = new Dictionary<int, Stack<ViewHolder>>();
        private readonly HashSet<int> mChanged = new HashSet<int>();
        private bool mFullLayout;
        private bool mLayoutPosted;
        private readonly DataObserver mObserver;

        public RecyclerView(Context context) : base(context) { mObserver = new DataObserver(this); }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { mObserver = new DataObserver(this); }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { mObserver = new DataObserver(this); }
        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { mObserver = new DataObserver(this); }

        public int ScrollState { get; private set; }

        public bool HasFixedSize { get; private set; }

        public void SetHasFixedSize(bool hasFixedSize) { HasFixedSize = hasFixedSize; }

        public bool NestedScrollingEnabled { get; set; }

        /// <summary>
        /// No item animator exists here: GetItemAnimator gives null and SetItemAnimator ignores its
        /// argument, while the platform list starts with a default animator that animates changes.
        /// </summary>
        public ItemAnimator GetItemAnimator() { return null; }

        public void SetItemAnimator(ItemAnimator animator) { }

        public Adapter GetAdapter() { return mAdapter; }

        public void SetAdapter(Adapter adapter)
        {
            if (mAdapter != null)
            {
                mAdapter.Observers.Remove(mObserver);
                foreach (ViewHolder holder in mHolders.ToList()) Recycle(holder);
                mHolders.Clear();
                RemoveAllViews();
                mAdapter.OnDetachedFromRecyclerView(this);
            }
            mPool.Clear();
            mAdapter = adapter;
            if (mAdapter != null)
            {
                mAdapter.Observers.Add(mObserver);
                mAdapter.OnAttachedToRecyclerView(this);
            }
            RequestFullLayout();
        }

        /// <summary>
        /// The flag is ignored and the swap is a plain SetAdapter that empties the holder pool; the
        /// platform keeps its pool across a swap, treating the new adapter as sharing view types.
        /// </summary>
        public void SwapAdapter(Adapter adapter, bool removeAndRecycleExistingViews)
        {
            SetAdapter(adapter);
        }

        public LayoutManager GetLayoutManager() { return mLayout; }

        public void SetLayoutManager(LayoutManager layout)
        {
            if (mLayout != null) mLayout.mRecyclerView = null;
            mLayout = layout;
            // The platform throws when the manager is already attached to another list; here it
            // moves without a check, and the other list still keeps it as its manager.
            if (layout != null) layout.mRecyclerView = this;
            RequestFullLayout();
        }

        /// <summary>
        /// Decorations are only kept in a list here: this class neither applies their item offsets
        /// nor calls their draw methods, both of which the platform does on layout and draw.
        /// </summary>
        public void AddItemDecoration(ItemDecoration decor) { mDecorations.Add(decor); }

        public void AddItemDecoration(ItemDecoration decor, int index) { mDecorations.Insert(index < 0 ? mDecorations.Count : index, decor); }

        public void RemoveItemDecoration(ItemDecoration decor) { mDecorations.Remove(decor); }

        public int ItemDecorationCount { get { return mDecorations.Count; } }

        internal IEnumerable<ItemDecoration> Decorations { get { return mDecorations; } }

        public void AddOnScrollListener(OnScrollListener listener) { mScrollListeners.Add(listener); }

        public void RemoveOnScrollListener(OnScrollListener listener) { mScrollListeners.Remove(listener); }

        public void ClearOnScrollListeners() { mScrollListeners.Clear(); }

        /// <summary>
        /// The scroll measures do not ask the layout manager here: the offset is zero and range and
        /// extent are the list's own size, so nothing counts as scrollable, while the platform
        /// computes them from the laid-out rows.
        /// </summary>
        public virtual int ComputeHorizontalScrollOffset() { return 0; }
        public virtual int ComputeHorizontalScrollRange() { return Width; }
        public virtual int ComputeHorizontalScrollExtent() { return Width; }
        public virtual int ComputeVerticalScrollOffset() { return 0; }
        public virtual int ComputeVerticalScrollRange() { return Height; }
        public virtual int ComputeVerticalScrollExtent() { return Height; }

        /// <summary>
        /// Offsetting does nothing here; on the platform it moves every child view by the given
        /// pixels.
        /// </summary>
        public void OffsetChildrenHorizontal(int dx) { }

        public void OffsetChildrenVertical(int dy) { }

        /// <summary>Every row is laid out: the layout manager only notes the row scrolled to.</summary>
        public void ScrollToPosition(int position)
        {
            if (mLayout != null) mLayout.ScrollToPosition(position);
        }

        /// <summary>
        /// No animation runs: listeners hear Settling then Idle at once and OnScrolled is never
        /// called, while the platform scrolls over several frames and reports each step to
        /// OnScrolled.
        /// </summary>
        public void SmoothScrollToPosition(int position)
        {
            SetScrollState(ScrollStateSettling);
            ScrollToPosition(position);
            SetScrollState(ScrollStateIdle);
        }

        internal void SetScrollState(int state)
        {
            if (ScrollState == state) return;
            ScrollState = state;
            foreach (OnScrollListener listener in mScrollListeners.ToList()) listener.OnScrollStateChanged(this, state);
        }

        public ViewHolder FindViewHolderForAdapterPosition(int position)
        {
            return mHolders.FirstOrDefault(h => h.mPosition == position);
        }

        /// <summary>
        /// Layout and adapter positions are one and the same here; on the platform they differ
        /// while adapter changes wait for the next layout.
        /// </summary>
        public ViewHolder FindViewHolderForLayoutPosition(int position)
        {
            return FindViewHolderForAdapterPosition(position);
        }

        public ViewHolder GetChildViewHolder(Android.Views.View child)
        {
            if (child == null) return null;
            if (child.Parent != this) throw new Java.Lang.IllegalArgumentException("View " + child + " is not a direct child of " + this);
            return mHolders.FirstOrDefault(h => h.ItemView == child);
        }

        public ViewHolder FindContainingViewHolder(Android.Views.View view)
        {
            for (Android.Views.View v = view; v != null; v = v.Parent as Android.Views.View)
            {
                if (v.Parent == this) return mHolders.FirstOrDefault(h => h.ItemView == v);
            }
            return null;
        }

        public int GetChildAdapterPosition(Android.Views.View child)
        {
            ViewHolder holder = GetChildViewHolder(child);
            return holder == null ? NoPosition : holder.AdapterPosition;
        }

        public int GetChildLayoutPosition(Android.Views.View child)
        {
            return GetChildAdapterPosition(child);
        }

        internal IReadOnlyList<ViewHolder> Holders { get { return mHolders; } }

        // ------------------------------------------------------------ layout

        private void RequestFullLayout()
        {
            mFullLayout = true;
            PostLayout();
        }

        internal void RequestItemLayout(int position, int count)
        {
            for (int i = 0; i < count; i++) mChanged.Add(position + i);
            PostLayout();
        }

        private void PostLayout()
        {
            if (mLayoutPosted) return;
            mLayoutPosted = true;
            UiLoop.Post(() =>
            {
                mLayoutPosted = false;
                LayoutRows();
            });
        }

        /// <summary>Creates, binds and places every row (reusing the old holders of each view type).</summary>
        private void LayoutRows()
        {
            bool full = mFullLayout;
            mFullLayout = false;
            var changed = mChanged.ToList();
            mChanged.Clear();
            if (mAdapter == null || mLayout == null)
            {
                // As on the platform: no adapter or no layout manager, no rows.
                return;
            }
            int count = mAdapter.ItemCount;
            if (!full)
            {
                foreach (int position in changed)
                {
                    ViewHolder holder = FindViewHolderForAdapterPosition(position);
                    if (holder == null || position >= count) continue;
                    if (mAdapter.GetItemViewType(position) != holder.ItemViewType)
                    {
                        full = true;
                        break;
                    }
                    mAdapter.OnBindViewHolder(holder, position);
                }
                if (!full) return;
            }
            var old = mHolders.ToList();
            mHolders.Clear();
            RemoveAllViews();
            foreach (ViewHolder holder in old) holder.mPosition = NoPosition;
            for (int position = 0; position < count; position++)
            {
                int type = mAdapter.GetItemViewType(position);
                ViewHolder holder = position < old.Count && old[position] != null && old[position].ItemViewType == type ? old[position] : null;
                if (holder != null)
                {
                    old[position] = null;
                }
                else
                {
                    holder = FromPool(type) ?? Create(type);
                }
                holder.mPosition = position;
                if (holder.ItemView.Parent is ViewGroup) ((ViewGroup)holder.ItemView.Parent).RemoveView(holder.ItemView);
                AddView(holder.ItemView);
                mHolders.Add(holder);
                mAdapter.OnBindViewHolder(holder, position);
            }
            foreach (ViewHolder holder in old.Where(h => h != null)) Recycle(holder);
        }

        private ViewHolder Create(int type)
        {
            ViewHolder holder = mAdapter.OnCreateViewHolder(this, type);
            if (holder == null) throw new Java.Lang.IllegalStateException("Adapter returned a null ViewHolder");
            if (holder.ItemView.Parent != null) throw new Java.Lang.IllegalStateException("ViewHolder views must not be attached when created. Ensure that you are not passing 'true' to the attachToRoot parameter of LayoutInflater.inflate(..., boolean attachToRoot)");
            holder.ItemViewType = type;
            holder.mOwner = this;
            return holder;
        }

        private ViewHolder FromPool(int type)
        {
            Stack<ViewHolder> stack;
            return mPool.TryGetValue(type, out stack) && stack.Count > 0 ? stack.Pop() : null;
        }

        private void Recycle(ViewHolder holder)
        {
            holder.mPosition = NoPosition;
            if (holder.ItemView.Parent == this) RemoveView(holder.ItemView);
            if (mAdapter != null) mAdapter.OnViewRecycled(holder);
            Stack<ViewHolder> stack;
            if (!mPool.TryGetValue(holder.ItemViewType, out stack))
            {
                stack = new Stack<ViewHolder>();
                mPool[holder.ItemViewType] = stack;
            }
            stack.Push(holder);
        }

        private sealed class DataObserver : AdapterDataObserver
        {
            private readonly RecyclerView mView;
            public DataObserver(RecyclerView view) { mView = view; }
            public override void OnChanged() { mView.RequestFullLayout(); }
            public override void OnItemRangeChanged(int positionStart, int itemCount) { mView.RequestItemLayout(positionStart, itemCount); }
            /// <summary>
            /// Inserts, removes and moves rebind every row with no change animation, while the
            /// platform updates only the affected rows and animates them.
            /// </summary>
            public override void OnItemRangeInserted(int positionStart, int itemCount) { mView.RequestFullLayout(); }
            public override void OnItemRangeRemoved(int positionStart, int itemCount) { mView.RequestFullLayout(); }
            public override void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount) { mView.RequestFullLayout(); }
        }

        // ------------------------------------------------------------ nested types

        public abstract class AdapterDataObserver : Java.Lang.Object
        {
            public virtual void OnChanged() { }
            public virtual void OnItemRangeChanged(int positionStart, int itemCount) { }
            public virtual void OnItemRangeInserted(int positionStart, int itemCount) { }
            public virtual void OnItemRangeRemoved(int positionStart, int itemCount) { }
            public virtual void OnItemRangeMoved(int fromPosition, int toPosition, int itemCount) { }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<AdapterDataObserver> Observers = new List<AdapterDataObserver>();

            protected Adapter()
            {
            }

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer)
            {
            }

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual int GetItemViewType(int position) { return 0; }

            public virtual long GetItemId(int position) { return -1; }

            /// <summary>
            /// A plain property here; the platform throws when stable ids are changed while
            /// observers are registered.
            /// </summary>
            public bool HasStableIds { get; set; }

            public virtual void OnViewRecycled(Java.Lang.Object holder) { }

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }

            public void RegisterAdapterDataObserver(AdapterDataObserver observer) { Observers.Add(observer); }

            public void UnregisterAdapterDataObserver(AdapterDataObserver observer) { Observers.Remove(observer); }

            public void NotifyDataSetChanged() { foreach (var o in Observers.ToList()) o.OnChanged(); }
            public void NotifyItemChanged(int position) { foreach (var o in Observers.ToList()) o.OnItemRangeChanged(position, 1); }
            /// <summary>
            /// The payload is dropped, so binding gets no payload, while the platform passes it to
            /// the bind call that takes a payload list.
            /// </summary>
            public void NotifyItemChanged(int position, Java.Lang.Object payload) { NotifyItemChanged(position); }
            public void NotifyItemRangeChanged(int positionStart, int itemCount) { foreach (var o in Observers.ToList()) o.OnItemRangeChanged(positionStart, itemCount); }
            public void NotifyItemInserted(int position) { foreach (var o in Observers.ToList()) o.OnItemRangeInserted(position, 1); }
            public void NotifyItemRangeInserted(int positionStart, int itemCount) { foreach (var o in Observers.ToList()) o.OnItemRangeInserted(positionStart, itemCount); }
            public void NotifyItemRemoved(int position) { foreach (var o in Observers.ToList()) o.OnItemRangeRemoved(position, 1); }
            public void NotifyItemRangeRemoved(int positionStart, int itemCount) { foreach (var o in Observers.ToList()) o.OnItemRangeRemoved(positionStart, itemCount); }
            public void NotifyItemMoved(int fromPosition, int toPosition) { foreach (var o in Observers.ToList()) o.OnItemRangeMoved(fromPosition, toPosition, 1); }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            internal int mPosition = NoPosition;
            internal RecyclerView mOwner;

            protected ViewHolder(Android.Views.View itemView)
            {
                if (itemView == null) throw new Java.Lang.IllegalArgumentException("itemView may not be null");
                ItemView = itemView;
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer)
            {
            }

            public Android.Views.View ItemView { get; set; }

            public int AdapterPosition { get { return mPosition; } }

            public int LayoutPosition { get { return mPosition; } }

            [Obsolete]
            public int Position { get { return mPosition; } }

            public int ItemViewType { get; internal set; }

            public long ItemId { get { return mOwner != null && mOwner.mAdapter != null && mPosition >= 0 ? mOwner.mAdapter.GetItemId(mPosition) : -1; } }

            /// <summary>
            /// The flag is stored, but recycling here ignores it and pools the holder anyway; the
            /// platform keeps non-recyclable holders out of its pool.
            /// </summary>
            public bool IsRecyclable { get; private set; } = true;

            public void SetIsRecyclable(bool recyclable) { IsRecyclable = recyclable; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView mRecyclerView;

            public int ItemCount { get { return mRecyclerView == null || mRecyclerView.mAdapter == null ? 0 : mRecyclerView.mAdapter.ItemCount; } }

            public int ChildCount { get { return mRecyclerView == null ? 0 : mRecyclerView.ChildCount; } }

            public Android.Views.View GetChildAt(int index) { return mRecyclerView == null ? null : mRecyclerView.GetChildAt(index); }

            public int GetPosition(Android.Views.View view)
            {
                ViewHolder holder = mRecyclerView == null ? null : mRecyclerView.mHolders.FirstOrDefault(h => h.ItemView == view);
                return holder == null ? NoPosition : holder.LayoutPosition;
            }

            public Android.Views.View FindViewByPosition(int position)
            {
                ViewHolder holder = mRecyclerView == null ? null : mRecyclerView.FindViewHolderForAdapterPosition(position);
                return holder == null ? null : holder.ItemView;
            }

            internal int ScrolledTo { get; set; }

            public virtual void ScrollToPosition(int position) { ScrolledTo = position; }

            public virtual bool CanScrollVertically() { return false; }

            public virtual bool CanScrollHorizontally() { return false; }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, Android.Views.View view, RecyclerView parent, State state) { outRect.Set(0, 0, 0, 0); }

            public virtual void OnDraw(Canvas c, RecyclerView parent, State state) { }

            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state) { }
        }

        public abstract class ItemAnimator : Java.Lang.Object
        {
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }

            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
        }

        public class State : Java.Lang.Object
        {
            public int ItemCount { get; internal set; }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }

        /// <summary>
        /// StackFromEnd and ReverseLayout are only stored here; the platform lays rows out from the
        /// end or in reverse order by them.
        /// </summary>
        public bool StackFromEnd { get; set; }

        public override bool CanScrollVertically() { return Orientation == Vertical; }

        public override bool CanScrollHorizontally() { return Orientation == Horizontal; }

        /// <summary>
        /// The offset is ignored; the platform places the row that far from the start edge.
        /// </summary>
        public void ScrollToPositionWithOffset(int position, int offset) { ScrollToPosition(position); }

        /// <summary>Every row is laid out: the first is the one scrolled to.</summary>
        public int FindFirstVisibleItemPosition() { return ItemCount == 0 ? RecyclerView.NoPosition : Math.Min(ScrolledTo, ItemCount - 1); }

        public int FindFirstCompletelyVisibleItemPosition() { return FindFirstVisibleItemPosition(); }

        /// <summary>
        /// Every row counts as laid out, so this is the last item whatever fits on screen; the
        /// platform gives the last row actually showing.
        /// </summary>
        public int FindLastVisibleItemPosition() { return ItemCount - 1; }

        public int FindLastCompletelyVisibleItemPosition() { return ItemCount - 1; }
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        private SpanSizeLookup mLookup = new DefaultSpanSizeLookup();

        public GridLayoutManager(Context context, int spanCount) : base(context)
        {
            SpanCount = spanCount;
        }

        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
        {
            SpanCount = spanCount;
        }

        /// <summary>
        /// Any value is accepted, and no grid is laid out by it; the platform throws for a span
        /// count below one.
        /// </summary>
        public int SpanCount { get; set; }

        public bool RecycleChildrenOnDetach { get; set; }

        public SpanSizeLookup GetSpanSizeLookup() { return mLookup; }

        public void SetSpanSizeLookup(SpanSizeLookup lookup) { mLookup = lookup ?? new DefaultSpanSizeLookup(); }

        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            public abstract int GetSpanSize(int position);

            /// <summary>The span a position starts at, rows filled from the left.</summary>
            public virtual int GetSpanIndex(int position, int spanCount)
            {
                int positionSpanSize = GetSpanSize(position);
                if (positionSpanSize == spanCount) return 0;
                int span = 0;
                for (int i = 0; i < position; i++)
                {
                    int size = GetSpanSize(i);
                    span += size;
                    if (span == spanCount) span = 0;
                    else if (span > spanCount) span = size;
                }
                return span + positionSpanSize <= spanCount ? span : 0;
            }
        }

        public sealed class DefaultSpanSizeLookup : SpanSizeLookup
        {
            public override int GetSpanSize(int position) { return 1; }
        }
    }

    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public StaggeredGridLayoutManager(int spanCount, int orientation)
        {
            SpanCount = spanCount;
            Orientation = orientation;
        }

        public int SpanCount { get; set; }

        public int Orientation { get; set; }
    }

    public abstract class OrientationHelper : Java.Lang.Object
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;
    }

    public class LinearLayoutCompat : ViewGroup
    {
        public LinearLayoutCompat(Context context) : base(context) { }
        public LinearLayoutCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayoutCompat(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SwitchCompat(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    /// <summary>An app bar: title and navigation button.</summary>
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            XmlAttributeSet xml = attrs as XmlAttributeSet;
            string title = xml == null ? null : xml.Get("title");
            if (title != null) Title = AppResources.ResolveString(title);
        }

        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public Android.Graphics.Drawables.Drawable NavigationIcon { get; set; }

    }

    /// <summary>A search field: iconified (collapsed) until clicked; its text is the query.</summary>
    public class SearchView : LinearLayoutCompat
    {
        private readonly EditText mQueryText;
        private bool mIconified = true;
        private IOnQueryTextListener mQueryListener;
        private Android.Views.View.IOnClickListener mSearchClickListener;
        private IOnCloseListener mCloseListener;
        private bool mSettingQuery;

        public SearchView(Context context) : this(context, null) { }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
            mQueryText = new EditText(context);
            mQueryText.Id = AppResources.GetId("id", "search_src_text");
            mQueryText.Visibility = ViewStates.Gone;
            AddView(mQueryText);
            mQueryText.TextChanged += (sender, e) =>
            {
                if (mSettingQuery) return;
                if (mQueryListener != null) mQueryListener.OnQueryTextChange(mQueryText.Text);
            };
            mQueryText.EditorAction += (sender, e) =>
            {
                e.Handled = mQueryListener != null && mQueryListener.OnQueryTextSubmit(mQueryText.Text);
            };
        }

        public string Query { get { return mQueryText.Text; } }

        public string QueryHint
        {
            get { return mQueryText.Hint; }
            set { mQueryText.Hint = value; }
        }

        /// <summary>
        /// MaxWidth is only stored; AppCompat caps the view's measured width with it.
        /// </summary>
        public int MaxWidth { get; set; }

        public bool Iconified
        {
            get { return mIconified; }
            set
            {
                if (value) OnCloseClicked(); else OnSearchClicked();
            }
        }

        public void SetIconifiedByDefault(bool iconified)
        {
            if (iconified == mIconified) return;
            mIconified = iconified;
            mQueryText.Visibility = iconified ? ViewStates.Gone : ViewStates.Visible;
        }

        public void SetQuery(string query, bool submit)
        {
            mQueryText.Text = query ?? string.Empty;
            if (mQueryListener != null) mQueryListener.OnQueryTextChange(mQueryText.Text);
            // Submit goes to the listener even for an empty query, while AppCompat submits only a
            // query with non-blank text.
            if (submit && mQueryListener != null) mQueryListener.OnQueryTextSubmit(mQueryText.Text);
        }

        public void SetOnQueryTextListener(IOnQueryTextListener listener) { mQueryListener = listener; }

        public void SetOnSearchClickListener(Android.Views.View.IOnClickListener listener) { mSearchClickListener = listener; }

        public void SetOnCloseListener(IOnCloseListener listener) { mCloseListener = listener; }

        private void OnSearchClicked()
        {
            if (!mIconified) return;
            mIconified = false;
            mQueryText.Visibility = ViewStates.Visible;
            mQueryText.RequestFocus();
            if (mSearchClickListener != null) mSearchClickListener.OnClick(this);
        }

        private void OnCloseClicked()
        {
            // An empty query collapses the view whether or not it was iconified by default, while
            // AppCompat collapses only when iconified by default and refocuses the field after
            // clearing text.
            if (mIconified) return;
            if (string.IsNullOrEmpty(mQueryText.Text))
            {
                if (mCloseListener != null && mCloseListener.OnClose()) return;
                mIconified = true;
                mQueryText.Visibility = ViewStates.Gone;
                mQueryText.ClearFocus();
            }
            else
            {
                mSettingQuery = true;
                mQueryText.Text = string.Empty;
                mSettingQuery = false;
                if (mQueryListener != null) mQueryListener.OnQueryTextChange(string.Empty);
            }
        }

        /// <summary>A tap on the collapsed search icon expands it.</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Up && mIconified && Enabled) OnSearchClicked();
            return true;
        }

        public interface IOnQueryTextListener : IJavaObject
        {
            bool OnQueryTextChange(string newText);
            bool OnQueryTextSubmit(string query);
        }

        public interface IOnCloseListener : IJavaObject
        {
            bool OnClose();
        }
    }
}

namespace Android.Support.V7.Widget.Helper
{
    /// <summary>Drag and swipe of rows, as the host's Swipe and Drag play them; a drag started by the app is kept.</summary>
    public class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        public const int Up = 1;
        public const int Down = 2;
        public const int Left = 4;
        public const int Right = 8;
        public const int Start = 16;
        public const int End = 32;
        public const int ActionStateIdle = 0;
        public const int ActionStateSwipe = 1;
        public const int ActionStateDrag = 2;

        private readonly Callback mCallback;
        private RecyclerView mRecyclerView;

        public ItemTouchHelper(Callback callback)
        {
            mCallback = callback;
        }

        internal RecyclerView.ViewHolder Dragging { get; private set; }

        public void AttachToRecyclerView(RecyclerView recyclerView)
        {
            if (mRecyclerView == recyclerView) return;
            if (mRecyclerView != null) mRecyclerView.RemoveItemDecoration(this);
            mRecyclerView = recyclerView;
            if (recyclerView != null) recyclerView.AddItemDecoration(this);
        }

        public void StartDrag(RecyclerView.ViewHolder viewHolder)
        {
            // Any holder starts a drag here; the platform helper logs and ignores a holder that
            // has no drag flags or is not a child of its list.
            Dragging = viewHolder;
            mCallback.OnSelectedChanged(viewHolder, ActionStateDrag);
        }

        /// <summary>
        /// A finger swiping the row off sideways (Left or Right; Start and End read left to right):
        /// the callback is told where swiping is on and its flags allow the direction.
        /// </summary>
        internal bool Swipe(RecyclerView.ViewHolder viewHolder, int direction)
        {
            int flags = (mCallback.GetMovementFlags(mRecyclerView, viewHolder) >> 8) & 0xff;
            if (!mCallback.IsItemViewSwipeEnabled || (flags & (direction | (direction == Left ? Start : End))) == 0) return false;
            mCallback.OnSelectedChanged(viewHolder, ActionStateSwipe);
            mCallback.OnSwiped(viewHolder, direction);
            return true;
        }

        /// <summary>A dragged row passing over its neighbour: the callback moves it where its drag flags allow.</summary>
        internal bool DragOver(int position, int target)
        {
            RecyclerView.ViewHolder dragged = mRecyclerView.FindViewHolderForAdapterPosition(position);
            RecyclerView.ViewHolder over = mRecyclerView.FindViewHolderForAdapterPosition(target);
            if (dragged == null || over == null || ((mCallback.GetMovementFlags(mRecyclerView, dragged) >> 16) & (target < position ? Up : Down)) == 0) return false;
            if (Dragging == null) StartDrag(dragged);
            return mCallback.OnMove(mRecyclerView, dragged, over);
        }

        /// <summary>The finger lets go of the dragged row, now at position.</summary>
        internal void Drop(int position)
        {
            if (Dragging == null) return;
            Dragging = null;
            mCallback.OnSelectedChanged(null, ActionStateIdle);
            RecyclerView.ViewHolder holder = mRecyclerView.FindViewHolderForAdapterPosition(position);
            if (holder != null) mCallback.ClearView(mRecyclerView, holder);
        }

        public abstract class Callback : Java.Lang.Object
        {
            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);

            /// <summary>
            /// The helper here never reads IsLongPressDragEnabled; the platform helper starts a
            /// drag on a long press when it is true.
            /// </summary>
            public virtual bool IsLongPressDragEnabled { get { return true; } }

            public virtual bool IsItemViewSwipeEnabled { get { return true; } }

            public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState) { }

            public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) { }

            public static int MakeMovementFlags(int dragFlags, int swipeFlags)
            {
                return (swipeFlags << 8) | (dragFlags << 16) | ((swipeFlags | dragFlags) << 0);
            }
        }

        public abstract class SimpleCallback : Callback
        {
            private readonly int mDragDirs;
            private readonly int mSwipeDirs;

            protected SimpleCallback(int dragDirs, int swipeDirs)
            {
                mDragDirs = dragDirs;
                mSwipeDirs = swipeDirs;
            }

            public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
            {
                return MakeMovementFlags(mDragDirs, mSwipeDirs);
            }
        }
    }
}
