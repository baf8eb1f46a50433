/*
 * Shows the farms being edited as a RecyclerView list, where each row is built from one group of
 * properties in Datas.FarmData. Touching a row's reorder handle starts a drag through the
 * start-drag listener, and each drag step swaps two entries in FarmData through OnItemMove. When
 * the drag ends at a new position, the row holder calls back, and the adapter records the ids of
 * farms whose priority changed in FarmDirtyIdList. Tapping the remove icon takes the row out of
 * FarmData and reports the farm id to the farm-changed listener. Datas can be replaced from
 * outside, and whoever replaces it must notify the adapter.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common.Priority;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Main.Core.Farms.Selection;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture;
using MILEZO.MOB.UI.Widget;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;
using static Android.Support.V7.Widget.RecyclerView;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.Selection
{
    /// <summary>
    /// Implementing IItemTouchHelperAdapter lets a touch-helper callback send drag moves to
    /// OnItemMove.
    /// </summary>
    class FarmEditSelectionAdapter : Adapter, IItemTouchHelperAdapter
    {
        public enum ViewType
        {
            Row,
        }

        IOnStartDragListener mStartDragListener;
        IOnFarmChangedListener mFarmChangedListener;

        ApplicationSettings mAppSettings;

        /// <summary>
        /// The adapter reads and changes three parts of this object in place: the row groups
        /// (FarmData), the ids with a connected BFN, and the dirty ids. It starts empty, so
        /// ItemCount is 0 until real data is assigned.
        /// </summary>
        public FarmInfo Datas { get; set; }


        public FarmEditSelectionAdapter(IOnStartDragListener startDragListener, IOnFarmChangedListener farmChangedListener, ApplicationSettings appSettings)
        {
            Datas = new FarmInfo();
            mStartDragListener = startDragListener;
            mFarmChangedListener = farmChangedListener;
            mAppSettings = appSettings;
        }


        public override int GetItemViewType(int position)
        {
            // Only one view type exists, and OnCreateViewHolder returns null for any other value.
            return (int)ViewType.Row;
        }

        public override int ItemCount
        {
            get { return Datas.FarmData.Count; }
        }

        public override void OnBindViewHolder(ViewHolder holder, int position)
        {
            if (holder is ItemHolder item)
            {
                // Each FarmData entry is a group of properties for one farm; the name may be
                // absent, in which case the row text is cleared.
                var nameProp = Datas.FarmData[position].FirstOrDefault(p => p.Metadata.Id == NameProperty.METADATA_ID);
                // idProp is used below with no null check, so every group is expected to contain
                // an Id property.
                var idProp = Datas.FarmData[position].FirstOrDefault(p => p.Metadata.Id == IdProperty.METADATA_ID);

                // The connected icon is chosen when this farm's id appears in FarmHasConnectedBFN.
                item.LeftImage.SetImageResource(Datas.FarmHasConnectedBFN.Contains(idProp.Value) ? Resource.Drawable.ico_menu_farm_bfn_connect : Resource.Drawable.ico_menu_farm);

                if(MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM))
                {
                    // The currently selected farm never shows a remove icon, so it can't be
                    // deleted here. Invisible keeps the icon's space in the row, while Gone (no
                    // permission) collapses it.
                    item.RemoveImage.Visibility = idProp.Value != mAppSettings.SelectedFarm ? ViewStates.Visible : ViewStates.Invisible;
                }
                else
                {
                    item.RemoveImage.Visibility = ViewStates.Gone;
                }

                item.ReorderImage.Visibility = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM) ? ViewStates.Visible : ViewStates.Invisible;

                if(nameProp != null)
                {
                    item.TextView.Text = nameProp.Value;
                }
                else
                {
                    item.TextView.Text = string.Empty;
                }
            }
        }

        public override ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch ((ViewType)viewType)
            {
                case ViewType.Row:
                    var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_farmedit_row, parent, false);
                    // The holder is given callbacks rather than the adapter itself, so it can
                    // report its own AdapterPosition at the moment of the touch.
                    return new ItemHolder(view, (position, holder) => ReorderStart(position, holder), (position) => ReorderEnd(position), (position) => RemoveImage_Touch(position));
            }

            return null;
        }


        private void ReorderStart(int position, ViewHolder viewHolder)
        {
            // The listener receives the holder so it can start the touch-helper drag on that row.
            mStartDragListener.OnStartDrag(viewHolder);
        }

        private void ReorderEnd(int position)
        {
            // A negative position means the holder is no longer bound to a row, so the call is
            // ignored.
            if (position < 0)
            {
                return;
            }

            // This rebuilds the farms in their current display order from the first property of
            // each group. Empty groups are skipped, so an index here could differ from a display
            // position.
            var list = new List<Farm>();
            foreach (var farmItem in Datas.FarmData)
            {
                var item = farmItem.FirstOrDefault();
                if (item != null)
                {
                    list.Add(item.Obj);
                }
            }

            // ReorderPriorityAt returns the farms whose priority changed after a move to this
            // position. Their ids are added to the dirty list only once each.
            var reorderDirtyList = PrioritySortingHelper<Farm>.ReorderPriorityAt(list, position);
            foreach (var item in reorderDirtyList)
            {
                if(!Datas.FarmDirtyIdList.Contains(item.Id))
                    Datas.FarmDirtyIdList.Add(item.Id);
            }
        }

        private void RemoveImage_Touch(int position)
        {
            if (position < 0)
            {
                return;
            }

            var objId = string.Empty;
            // A deleted farm's id is taken out of FarmDirtyIdList, so only remaining farms stay
            // marked as changed.
            var farm = Datas.FarmData[position].FirstOrDefault();
            if (farm != null)
            {
                objId = farm.Obj.Id.ToString();
                Datas.FarmDirtyIdList.Remove(objId);
            }
            // The data is removed before NotifyItemRemoved so the item count already matches when
            // the view updates.
            Datas.FarmData.RemoveAt(position);
            NotifyItemRemoved(position);
            mFarmChangedListener.FarmDeleted(objId);
        }

        public void OnItemDismiss(int position)
        {
        }

        /// <summary>
        /// Each drag step swaps the two entries and marks the list as changed. Priorities are only
        /// recomputed once, when the drag ends in ReorderEnd.
        /// </summary>
        public bool OnItemMove(int fromPosition, int toPosition)
        {
            var swap = Datas.FarmData[fromPosition];
            Datas.FarmData[fromPosition] = Datas.FarmData[toPosition];
            Datas.FarmData[toPosition] = swap;
            NotifyItemMoved(fromPosition, toPosition);
            mFarmChangedListener.FarmReorder();
            return true;
        }

        public interface IOnFarmChangedListener
        {
            void FarmDeleted(string objId);
            void FarmReorder();
        }


        class ItemHolder : ViewHolder, IItemTouchHelperViewHolder
        {
            /// <summary>
            /// -1 means no drag is in progress for this row.
            /// </summary>
            public readonly static int NONE_POSITION = -1;

            public ImageView LeftImage { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TextView { get; private set; }
            public ImageView ReorderImage { get; private set; }
            public ImageView RemoveImage { get; private set; }

            /// <summary>
            /// Holds the position recorded when the reorder handle was pressed, and is compared
            /// with the final position in OnItemClear.
            /// </summary>
            int mOriginalPosition = NONE_POSITION;

            Action<int> mReorderEndListener;

            public ItemHolder(View view, Action<int, ItemHolder> reorderStartListener, Action<int> reorderEndListener, Action<int> removeListener) : base(view)
            {
                TextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.FarmEdit_Row_Text);
                LeftImage = view.FindViewById<ImageView>(Resource.Id.FarmEdit_Row_ImgLeft);
                ReorderImage = view.FindViewById<ImageView>(Resource.Id.FarmEdit_Row_ImgReorder);
                RemoveImage = view.FindViewById<ImageView>(Resource.Id.FarmEdit_Row_ImgRemove);

                mReorderEndListener = reorderEndListener;
                ReorderImage.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Down)
                    {
                        // The starting position is recorded before the drag begins so OnItemClear
                        // can tell whether the row moved.
                        mOriginalPosition = AdapterPosition;
                        reorderStartListener?.Invoke(AdapterPosition, this);
                    }
                };

                RemoveImage.Click += (sender, e) =>
                {
                    removeListener?.Invoke(AdapterPosition);
                };
            }

            public void OnItemSelected()
            {
            }

            /// <summary>
            /// This runs when the row's drag interaction is cleared, and it reports a drag end only
            /// if the row moved. Example: pressed at 2 and dropped at 0 calls ReorderEnd(0), while
            /// dropping back at 2 calls nothing.
            /// </summary>
            public void OnItemClear()
            {
                if(mOriginalPosition != AdapterPosition)
                {
                    mOriginalPosition = NONE_POSITION;
                    mReorderEndListener?.Invoke(AdapterPosition);
                }
            }
        }
    }
}
