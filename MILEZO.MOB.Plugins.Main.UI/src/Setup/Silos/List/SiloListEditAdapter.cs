/*
 * RecyclerView adapter for the silo list in edit mode. Each row shows a silo's name and connection
 * count with a reorder handle and a remove icon. Row holders pass touches on the handle and clicks
 * on the remove icon back to the adapter, which raises them again as events carrying the row
 * position. Drag moves reported by the item touch helper are raised as ItemMoved without touching
 * Datas. A holder reports the end of a drag only when its position differs from the one where the
 * drag started.
 */
using System;
using System.Collections.Generic;

using Android.Widget;
using Android.Views;
using Android.Support.V7.Widget;


using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.List
{
    class SiloListEditAdapter : RecyclerView.Adapter, IItemTouchHelperAdapter
    {
        public event Action<ItemHolder, int> ItemStartReorder;
        public event Action<int> ItemEndReorder;
        public event Action<int> ItemRemoveClicked;

        public event Action<int, int> ItemMoved;

        /// <summary>
        /// Read directly by position when binding; a null list shows no rows through ItemCount.
        /// </summary>
        public List<SiloListSiloModel> Datas { get; set; }

        public override int GetItemViewType(int position)
        {
            // Every row uses the same layout, so a single view type is returned.
            return 0;
        }

        public override int ItemCount
        {
            get
            {
                if (Datas == null)
                {
                    return 0;
                }

                return Datas.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            SiloListSiloModel model = Datas[position];
            // Handlers are detached before the row is refilled and attached again afterwards, so a
            // recycled holder never carries two subscriptions to the same Touch or Click event.
            ItemHolder itemHolder = holder as ItemHolder;

            // IMPORTANT
            itemHolder.Uninitialize();

            itemHolder.TxtSiloName.Text = model.Name;
            itemHolder.TxtTotalConnection.Text = model.ConnectionCount;

            // IMPORTANT
            itemHolder.Initialize();

            // Descriptions embed the position, so the row at position 2 gets
            // silo_list_edit_reorder_2 and silo_list_edit_remove_2, giving each icon a distinct
            // label.
            itemHolder.ReorderImage.ContentDescription = string.Format("silo_list_edit_reorder_{0}", position);
            itemHolder.RemoveImage.ContentDescription = string.Format("silo_list_edit_remove_{0}", position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_silo_list_edit_row, parent, false);
            // The holder receives the adapter's private relays as callbacks, so its events reach
            // subscribers through the adapter's public events.
            RecyclerView.ViewHolder holder = new ItemHolder(view, ReorderStart, ReorderEnd, RemoveImage_Click);

            return holder;
        }

        void ReorderStart(ItemHolder viewHolder, int position)
        {
            ItemStartReorder?.Invoke(viewHolder, position);
        }

        /// <summary>
        /// Only the final position is passed on; the holder itself is dropped.
        /// </summary>
        void ReorderEnd(ItemHolder viewHolder, int position)
        {
            ItemEndReorder?.Invoke(position);
        }

        void RemoveImage_Click(ItemHolder viewHolder, int position)
        {
            ItemRemoveClicked?.Invoke(position);
        }


        /// <summary>
        /// Only notifies the RecyclerView; Datas is not changed here.
        /// </summary>
        public void OnItemDismiss(int position)
        {
            NotifyItemRemoved(position);
        }

        /// <summary>
        /// Always accepts the move. Datas is not reordered here, so any change to the list order
        /// happens in an ItemMoved subscriber.
        /// </summary>
        public bool OnItemMove(int fromPosition, int toPosition)
        {
            ItemMoved?.Invoke(fromPosition, toPosition);

            return true;
        }

        internal class ItemHolder : RecyclerView.ViewHolder, IItemTouchHelperViewHolder
        {
            /// <summary>
            /// Marks a holder with no recorded drag start.
            /// </summary>
            public static readonly int NONE_POSITION = -1;

            Action<ItemHolder, int> mReorderStartListener;
            Action<ItemHolder, int> mRemoveListener;
            Action<ItemHolder, int> mReorderEndListener;

            /// <summary>
            /// Position where the current drag started, set when the handle is pressed.
            /// </summary>
            int mOriginalPosition = NONE_POSITION;

            public MILEZO.MOB.UI.Widget.TextView TxtSiloName { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TxtTotalConnection { get; private set; }
            public ImageView ReorderImage { get; private set; }
            public ImageView RemoveImage { get; private set; }

            public ItemHolder(View view, Action<ItemHolder, int> reorderStartListener, Action<ItemHolder, int> reorderEndListener, Action<ItemHolder, int> removeListener) : base(view)
            {
                this.TxtSiloName = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.silo_list_edit_row_text1);
                this.TxtTotalConnection = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.silo_list_edit_row_text2);
                this.ReorderImage = view.FindViewById<ImageView>(Resource.Id.silo_list_edit_row_reorder);
                this.RemoveImage = view.FindViewById<ImageView>(Resource.Id.silo_list_edit_row_remove);

                mReorderStartListener = reorderStartListener;
                mReorderEndListener = reorderEndListener;
                mRemoveListener = removeListener;
            }

            public void Initialize()
            {
                ReorderImage.Touch += ReorderImage_Touch;
                RemoveImage.Click += RemoveImage_Click;
            }

            public void Uninitialize()
            {
                ReorderImage.Touch -= ReorderImage_Touch;
                RemoveImage.Click -= RemoveImage_Click;
            }

            private void ReorderImage_Touch(object sender, View.TouchEventArgs e)
            {
                // A negative AdapterPosition means the holder has no valid position, so such
                // touches are ignored. Only the Down action starts a reorder.
                if (AdapterPosition >= 0 && e.Event.ActionMasked == MotionEventActions.Down)
                {
                    mOriginalPosition = AdapterPosition;
                    mReorderStartListener(this, AdapterPosition);
                }
            }

            private void RemoveImage_Click(object sender, EventArgs e)
            {
                if (AdapterPosition >= 0)
                {
                    mRemoveListener(this, AdapterPosition);
                }
            }

            #region IItemTouchHelperViewHolder members

            public void OnItemSelected()
            {
                // No need to do special anything here
            }

            public void OnItemClear()
            {
                // With a drag started at 3 and dropped back at 3, nothing is raised and the start
                // is kept. A drop at 5 resets the start and reports 5.
                if (mOriginalPosition != AdapterPosition)
                {
                    mOriginalPosition = NONE_POSITION;
                    mReorderEndListener(this, AdapterPosition);
                }
            }

            #endregion
        }
    }
}
