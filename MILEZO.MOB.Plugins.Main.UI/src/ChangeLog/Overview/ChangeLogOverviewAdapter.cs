/*
 * Binds a list of change-log records to RecyclerView rows. Each record's action, sync status,
 * module type, resource name and last-update text become two icons, a background colour and two
 * lines of text. The list lives in Datas, whose setter swaps null for an empty list and redraws
 * only when a different list object is assigned. Every position uses the single Row view type, so
 * OnCreateViewHolder inflates the row layout and OnBindViewHolder fills it. A tap travels from the
 * holder's click handler through RowView_Clicked to the ItemRowClicked event as an adapter
 * position.
 */
using System;
using System.Collections.Generic;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Plugins.Main.Core.ChangeLogs;
using MILEZO.MOB.UI.Widget;

using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Main.UI.ChangeLog.Overview {
    internal class ChangeLogOverviewAdapter : RecyclerView.Adapter {
        /// <summary>
        /// Backing list for Datas. Because the constructor goes through the setter, it holds a list
        /// (possibly empty) from construction on.
        /// </summary>
        private List<ChangeLogRecordData> mDatas;
        public List<ChangeLogRecordData> Datas {
            get {
                return this.mDatas;
            }
            set {
                // Replacing null with an empty list lets ItemCount and OnBindViewHolder work on a
                // list instead of a null reference.
                if(value == null) {
                    value = new List<ChangeLogRecordData>();
                }

                // Comparison is by reference. Assigning the same list again after changing its
                // contents does not call NotifyDataSetChanged, so in-place edits need their own
                // notification.
                if(this.mDatas != value) {
                    this.mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }
        /// <summary>
        /// Raised with the adapter position of the tapped row. RowView_Clicked has already filtered
        /// out RecyclerView.NoPosition.
        /// </summary>
        public event Action<int> ItemRowClicked;

        /// <summary>
        /// Routed through the Datas setter, so a null argument still leaves an empty list and
        /// triggers the first NotifyDataSetChanged.
        /// </summary>
        public ChangeLogOverviewAdapter(List<ChangeLogRecordData> data) {
            this.Datas = data;
        }

        /// <summary>
        /// Every position is a Row; the position argument is not used.
        /// </summary>
        public override int GetItemViewType(int position) {
            ViewType result = ViewType.Row;
            return (int)result;
        }

        public override int ItemCount {
            get {
                if(this.Datas == null) return 0;

                return this.Datas.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) {
            int itemViewType = this.GetItemViewType(position);
            // Indexes Datas directly, so position must be below Datas.Count, which is the value
            // ItemCount reports to the RecyclerView.
            ChangeLogRecordData item = this.Datas[position];
            ViewType viewType = (ViewType)itemViewType;
            switch(viewType) {
                case ViewType.Row:
                    // OnCreateViewHolder builds an ItemHolder for the Row type, so this cast
                    // matches the holder created for the same view type.
                    ItemHolder itemHolder = holder as ItemHolder;
                    this.UpdateUiActionType(itemHolder.ActionImage, item.Action);
                    this.UpdateUiChangeStatus(itemHolder.ChangeStatus, item.Status);
                    this.UpdateUiModuleType(itemHolder.LeftImage, item.ModuleType);
                    itemHolder.LeftMainTextView.Text = item.ResourceName;
                    itemHolder.LeftDetailTextView.Text = item.LastUpdateTimeInString;
                    break;
            }
        }

        /// <summary>
        /// Picks the icon for Create, Update and Delete. Any other action value sets no image, and
        /// the view keeps whatever it showed before.
        /// </summary>
        private void UpdateUiActionType(ImageView image, ChangesSubType actionType) {
            switch(actionType) {
                case ChangesSubType.Create:
                    image.SetImageResource(Resource.Drawable.ico_changelog_action_add);
                    break;
                case ChangesSubType.Update:
                    image.SetImageResource(Resource.Drawable.ico_changelog_action_edit);
                    break;
                case ChangesSubType.Delete:
                    image.SetImageResource(Resource.Drawable.ico_changelog_action_delete);
                    break;
            }
        }

        /// <summary>
        /// Pending, Failed and Cancelled each get their own background colour; every other
        /// status, including any added later, falls back to color10.
        /// </summary>
        private void UpdateUiChangeStatus(View view, ChangesStatus status) {
            switch(status) {
                case ChangesStatus.Pending:
                    view.SetBackgroundResource(Resource.Color.color13);
                    break;
                case ChangesStatus.Failed:
                    view.SetBackgroundResource(Resource.Color.color12);
                    break;
                case ChangesStatus.Cancelled:
                    view.SetBackgroundResource(Resource.Color.color5);
                    break;
                default:
                    view.SetBackgroundResource(Resource.Color.color10);
                    break;
            }
        }

        /// <summary>
        /// Maps each listed module type to its change-log icon; House uses the location icon. A
        /// module type without a case sets no image, so the view keeps its previous picture.
        /// </summary>
        private void UpdateUiModuleType(ImageView image, ModuleType moduleType) {
            switch(moduleType) {
                case ModuleType.Organization:
                    image.SetImageResource(Resource.Drawable.ico_changelog_organization);
                    break;
                case ModuleType.Farm:
                    image.SetImageResource(Resource.Drawable.ico_changelog_farm);
                    break;
                case ModuleType.House:
                    image.SetImageResource(Resource.Drawable.ico_changelog_location);
                    break;
                case ModuleType.Silo:
                    image.SetImageResource(Resource.Drawable.ico_changelog_silo);
                    break;
                case ModuleType.User:
                    image.SetImageResource(Resource.Drawable.ico_changelog_user);
                    break;
                case ModuleType.ChickenBroiler:
                    image.SetImageResource(Resource.Drawable.ico_changelog_broilerhouse);
                    break;
                case ModuleType.TurkeyBroiler:
                    image.SetImageResource(Resource.Drawable.ico_changelog_turkeyhouse);
                    break;
                case ModuleType.DuckBroiler:
                    image.SetImageResource(Resource.Drawable.ico_changelog_duckhouse);
                    break;
                case ModuleType.LayerCommercial:
                    image.SetImageResource(Resource.Drawable.ico_changelog_layercommercialhouse);
                    break;
                case ModuleType.Assessment:
                    image.SetImageResource(Resource.Drawable.ico_changelog_health_assessment);
                    break;
            }
        }

        /// <summary>
        /// Inflates the row with attachToRoot false because RecyclerView attaches rows itself. The
        /// holder receives RowView_Clicked as its tap callback.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) {
            View itemView;
            RecyclerView.ViewHolder viewHolder;
            ViewType type = (ViewType)viewType;
            switch(type) {
                case ViewType.Row:
                    itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_changelog_overview_row, parent, false);
                    viewHolder = new ItemHolder(itemView, this.RowView_Clicked);
                    break;
                default:
                    itemView = null;
                    viewHolder = null;
                    break;
            }
            return viewHolder;
        }

        /// <summary>
        /// AdapterPosition is NoPosition when the tapped row is no longer tied to a data position,
        /// for example while a removal is still being laid out. Such taps are dropped rather than
        /// reported with an invalid index.
        /// </summary>
        private void RowView_Clicked(int position) {
            if(position == RecyclerView.NoPosition) {
                return;
            }

            // With no subscriber, the null-conditional call makes a tap do nothing.
            this.ItemRowClicked?.Invoke(position);
        }

        /// <summary>
        /// Looks up the row's child views once per inflated row, so binding a recycled row only
        /// sets values and does not search the layout.
        /// </summary>
        private class ItemHolder : RecyclerView.ViewHolder {
            public View ChangeStatus { get; private set; }
            public ImageView LeftImage { get; private set; }
            public ImageView ActionImage { get; private set; }
            public TextView LeftMainTextView { get; private set; }
            public TextView LeftDetailTextView { get; private set; }
            public ImageView RightImage { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view) {
                ChangeStatus = view.FindViewById<View>(Resource.Id.changelog_overview_row_status);
                LeftImage = view.FindViewById<ImageView>(Resource.Id.changelog_overview_row_imgleft);
                ActionImage = view.FindViewById<ImageView>(Resource.Id.changelog_overview_row_imgaction);
                LeftMainTextView = view.FindViewById<TextView>(Resource.Id.changelog_overview_row_text1);
                LeftDetailTextView = view.FindViewById<TextView>(Resource.Id.changelog_overview_row_text2);
                RightImage = view.FindViewById<ImageView>(Resource.Id.changelog_overview_row_imgright);

                // The position is read from AdapterPosition at tap time rather than captured here.
                // A recycled holder therefore reports the record it is currently showing.
                view.Click += delegate {
                    rowViewClicked(base.AdapterPosition);
                };
            }
        }

        /// <summary>
        /// The only view type. GetItemViewType returns it for every position, and both switch
        /// statements key on it.
        /// </summary>
        public enum ViewType {
            Row
        }
    }
}
