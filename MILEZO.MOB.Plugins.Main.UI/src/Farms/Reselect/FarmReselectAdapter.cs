/*
 * Feeds a RecyclerView with one row per farm, showing each entry's display text and a check image
 * on the row whose farm Id equals the selected Id. Every row uses the same layout. ItemHolder
 * passes its click, with the current adapter position, to RowView_Clicked, which looks up the farm
 * and raises ItemRowClicked. SetData replaces the list and the selection together and redraws
 * everything, so callers change the selection by calling it again.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.Reselect
{
    internal class FarmReselectAdapter : RecyclerView.Adapter
    {
        #region Fields - Private

        /// <summary>
        /// Compared with each farm's Id in OnBindViewHolder; an Id that matches no farm leaves
        /// every check image hidden.
        /// </summary>
        private string mSelectedFarmId;
        private List<BaseTypeStringObjProperty<Farm>> mDatas;
        #endregion

        #region Events - Public

        public event Action<int, Farm> ItemRowClicked;

        #endregion

        #region Constructors - Public

        public FarmReselectAdapter(List<BaseTypeStringObjProperty<Farm>> datas, string selectedFarmId)
        {
            SetData(datas, selectedFarmId);
        }
        #endregion

        #region Methods - Public

        public void SetData(List<BaseTypeStringObjProperty<Farm>> datas, string selectedFarmId)
        {
            mDatas = datas;
            mSelectedFarmId = selectedFarmId;

            // This is a full refresh, since both the rows and the check mark can change in one
            // call.
            NotifyDataSetChanged();
        }
        #endregion

        #region Method - Public - RecyclerView.Adapter Overrides

        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }

        public override int ItemCount
        {
            // The list passed to SetData must not be null, because its Count is read here.
            get { return mDatas.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = holder as ItemHolder;
            var data = mDatas[position];
            item.TextView.Text = data.GetDisplay();
            // Gone rather than Invisible, so unselected rows reserve no space for the check image.
            item.FarmSelectedImage.Visibility = data.Obj.Id == mSelectedFarmId ? ViewStates.Visible : ViewStates.Gone;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == (int)ViewType.Row)
            {
                var row = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_farm_reselect_row, parent, false);
                var vh = new ItemHolder(row, parent.Context, RowView_Clicked);
                return vh;
            }
            return null;
        }

        private void RowView_Clicked(int position)
        {
            // AdapterPosition is NoPosition while a row is being removed or before a data change
            // has been laid out, so such clicks are dropped instead of indexing the list with -1.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }

            var data = mDatas[position];
            ItemRowClicked?.Invoke(position, data.Obj);
        }
        #endregion

        #region Class - Private - ViewHolders

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public Context ViewContext { get; private set; }
            public ImageView LeftImage { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TextView { get; private set; }
            public ImageView FarmSelectedImage { get; private set; }

            public ItemHolder(View view, Context context, Action<int> rowViewClicked)
                : base(view)
            {
                ViewContext = context;

                TextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.farm_reselect_row_text);
                LeftImage = view.FindViewById<ImageView>(Resource.Id.farm_reselect_row_imgleft);
                FarmSelectedImage = view.FindViewById<ImageView>(Resource.Id.farm_reselect_row_imgselected);

                // The position is read when the click happens, not when the holder is created,
                // because one holder is recycled across many positions.
                view.Click += (sender, e) => rowViewClicked(base.AdapterPosition);
            }
        }
        #endregion

        #region Enums

        public enum ViewType
        {
            Row
        }
        #endregion
    }
}
