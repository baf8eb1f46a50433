/*
 * Binds house location rows for the editing mode of the house list, each showing the name, the
 * production type text and an icon picked by production type, with reorder and remove handles.
 * Each row's holder forwards touches and clicks to the adapter through callbacks given at
 * creation. The adapter re-raises them as events carrying the adapter position. Drag moves from
 * the item touch helper are only passed on through ItemMoved, so subscribers must reorder Datas
 * and notify the adapter themselves.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.List
{
    internal class HouseListEditAdapter : RecyclerView.Adapter, IItemTouchHelperAdapter
    {
        /// <summary>
        /// A null list gives zero rows; the adapter reads the list but never changes it.
        /// </summary>
        public List<HouseListLocationModel> Datas { get; set; }

        /// <summary>
        /// Only this event passes the holder itself along with its position.
        /// </summary>
        public event Action<ItemHolder, int> ItemStartReorder;
        public event Action<int> ItemEndReorder;
        public event Action<int> ItemRemoveClicked;
        public event Action<int, int> ItemMoved;

        public override int GetItemViewType(int position)
        {
            // Every row uses the single edit row layout.
            return 0; 
        }

        public override int ItemCount
        {
            get
            {
                if (this.Datas == null)
                {
                    return 0;
                }
                return this.Datas.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var data = this.Datas[position];
            var h = holder as ItemHolder;
            // Recycled holders still carry the handlers from their last binding, so they are
            // detached first and attached again at the end, leaving one subscription per handle.
            h.Uninitialize();
            h.TxtLocationName.Text = data.Name;
            h.TxtProductionType.Text = data.ProductionTypeName;
            // Labels carry the position at bind time, e.g. row 2 gets house_list_edit_reorder_2,
            // so each handle has a distinct description.
            h.ReorderImage.ContentDescription = $"house_list_edit_reorder_{position}";
            h.RemoveImage.ContentDescription = $"house_list_edit_remove_{position}";
            // With no production type, or a type not listed below, the image view is left
            // unchanged.
            if (data.ProductionType.HasValue)
            {
                if (data.ProductionType.Value == Shared.Core.Enums.ProductionType.ChickenBroiler)
                {
                    h.ProductionImage.SetImageResource(Resource.Drawable.ico_setup_broilerhouse);
                }
                else if (data.ProductionType.Value == Shared.Core.Enums.ProductionType.Turkey)
                {
                    h.ProductionImage.SetImageResource(Resource.Drawable.ico_setup_turkeyhouse);
                }
                else if (data.ProductionType.Value == Shared.Core.Enums.ProductionType.ChickenBreeder)
                {
                    h.ProductionImage.SetImageResource(Resource.Drawable.ico_setup_breederhouse);
                }
                else if (data.ProductionType.Value == Shared.Core.Enums.ProductionType.Ducks)
                {
                    h.ProductionImage.SetImageResource(Resource.Drawable.ico_setup_duckhouse);
                }
                else if (data.ProductionType.Value == Shared.Core.Enums.ProductionType.LayerCommercial)
                {
                    h.ProductionImage.SetImageResource(Resource.Drawable.ico_setup_layer_commercial_house);
                }
            }
            h.Initialize();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_house_list_edit_row, parent, false);
            // The holder gets the adapter's private forwarding methods, which raise the public
            // events.
            var result = new ItemHolder(view, this.ReorderStart, this.ReorderEnd, this.RemoveImage_Click);

            return result;
        }

        private void ReorderStart(ItemHolder viewHolder, int position)
        {
            this.ItemStartReorder?.Invoke(viewHolder, position);
        }
        private void ReorderEnd(ItemHolder viewHolder, int position)
        {
            // The holder is dropped; subscribers get only the position it ended at.
            this.ItemEndReorder?.Invoke(position);
        }
        private void RemoveImage_Click(ItemHolder viewHolder, int position)
        {
            this.ItemRemoveClicked?.Invoke(position);
        }

        public void OnItemDismiss(int position)
        {
            // Only announces the removal; Datas is not changed here.
            this.NotifyItemRemoved(position);
        }

        public bool OnItemMove(int fromPosition, int toPosition)
        {
            // Neither the data nor the adapter is moved here; returning true tells the touch
            // helper the move was accepted.
            this.ItemMoved?.Invoke(fromPosition, toPosition);
            return true;
        }

        internal class ItemHolder : RecyclerView.ViewHolder, IItemTouchHelperViewHolder
        {
            public ImageView ProductionImage { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TxtLocationName { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TxtProductionType { get; private set; }
            public ImageView ReorderImage { get; private set; }
            public ImageView RemoveImage { get; private set; }

            public static readonly int NONE_POSITION = -1;

            /// <summary>
            /// Holds the adapter position captured when the reorder handle was pressed, or -1 once
            /// a finished move has been reported.
            /// </summary>
            private int mOriginalPosition = NONE_POSITION;
            private Action<ItemHolder, int> mReorderStartListener;
            private Action<ItemHolder, int> mRemoveListener;
            private Action<ItemHolder, int> mReorderEndListener;

            public ItemHolder(View view, Action<ItemHolder, int> reorderStartListener, Action<ItemHolder, int> reorderEndListener, Action<ItemHolder, int> removeListener) : base(view)
            {
                this.ProductionImage = view.FindViewById<ImageView>(Resource.Id.house_list_edit_row_imgtype);
                this.TxtLocationName = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.house_list_edit_row_text1);
                this.TxtProductionType = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.house_list_edit_row_text2);
                this.ReorderImage = view.FindViewById<ImageView>(Resource.Id.house_list_edit_row_reorder);
                this.RemoveImage = view.FindViewById<ImageView>(Resource.Id.house_list_edit_row_remove);

                this.mReorderStartListener = reorderStartListener;
                this.mReorderEndListener = reorderEndListener;
                this.mRemoveListener = removeListener;
            }

            public void Initialize()
            {
                this.ReorderImage.Touch += this.ReorderImage_Touch;
                this.RemoveImage.Click += this.RemoveImage_Click;
            }
            public void Uninitialize()
            {
                this.ReorderImage.Touch -= this.ReorderImage_Touch;
                this.RemoveImage.Click -= this.RemoveImage_Click;
            }

            private void ReorderImage_Touch(object sender, View.TouchEventArgs e)
            {
                // A negative AdapterPosition means the holder has no current position, so it is
                // ignored; only the initial press (Down) starts a reorder, and later move or up
                // events do nothing.
                if (this.AdapterPosition >= 0 && e.Event.ActionMasked == MotionEventActions.Down)
                {
                    this.mOriginalPosition = this.AdapterPosition;
                    this.mReorderStartListener.Invoke(this, this.AdapterPosition);
                }
            }
            private void RemoveImage_Click(object sender, EventArgs e)
            {
                // Clicks on a holder without a current position are dropped.
                if (this.AdapterPosition >= 0)
                {
                    this.mRemoveListener.Invoke(this, this.AdapterPosition);
                }
            }

            public void OnItemSelected()
            {
            }

            public void OnItemClear()
            {
                // Reorder end fires only if the row ended somewhere else: pressed at 1 and dropped
                // at 3 gives 1 != 3, so the listener gets 3. Dropped back at 1 raises nothing, and
                // the stored position is kept.
                if(this.mOriginalPosition != this.AdapterPosition)
                {
                    this.mOriginalPosition = NONE_POSITION;
                    this.mReorderEndListener.Invoke(this, this.AdapterPosition);
                }
            }
        }
    }
}
