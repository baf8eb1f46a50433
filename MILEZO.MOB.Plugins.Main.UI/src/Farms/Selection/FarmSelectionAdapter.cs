/*
 * Shows a list of farms in which each row is built from one farm's property list in Datas.
 * OnCreateViewHolder inflates the single row layout and hands each ItemHolder the RowView_Clicked
 * callback. OnBindViewHolder fills in the farm name, reads the selected farm through the database
 * and app services to show or hide the check mark, and picks the left icon from
 * FarmHasConnectedBFN. A tap turns the holder's position into that row's id property value and
 * raises ItemRowClicked.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Farms.Selection;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.Selection
{
    /// <summary>
    /// Binds one row per farm property list and marks the selected and the connected farms.
    /// </summary>
    internal class FarmSelectionAdapter : RecyclerView.Adapter
    {
        private IMilezoAppService mAppService;
        private IDatabaseService mDbService;

        public enum ViewType
        {
            Row
        }

        /// <summary>
        /// Raised with the tapped row's id property value; with no subscriber the tap does nothing.
        /// </summary>
        public event System.Action<string> ItemRowClicked;

        /// <summary>
        /// FarmData holds one property list per row, and FarmHasConnectedBFN holds id values as
        /// strings, matched against each row's id property.
        /// </summary>
        public FarmInfo Datas { get; set; }

        public FarmSelectionAdapter()
        {
            Datas = new FarmInfo();
            mAppService = AppState.Instance.Container.GetInstance<IMilezoAppService>();
            mDbService = AppState.Instance.Container.GetInstance<IDatabaseService>();
        }

        /// <summary>
        /// Every position returns the same type, so OnCreateViewHolder only takes the Row case.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }

        public override int ItemCount
        {
            // Datas must not be null; the constructor starts it as an empty FarmInfo, so an empty
            // list shows no rows.
            get { return Datas.FarmData.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ItemHolder row = holder as ItemHolder;
            // FirstOrDefault takes the first name property in the row; with none, the text is left
            // as the reused view last had it.
            var nameProp = Datas.FarmData[position].Where(p => p.Metadata.Id == NameProperty.METADATA_ID).FirstOrDefault();

            if (nameProp != null) {
                row.TextView.Text = nameProp.Value;
            }

			Farm selectedFarm;
			// The selected farm is read from the database on every bind, so a switch shows up
			// after NotifyDataSetChanged without keeping state here.
			using (var readDbUow = this.mDbService.CreateReadable()) 
			{
				selectedFarm = mAppService.GetSelectedFarm(readDbUow);
			}
            // With no selected farm, or a row without an id property, only the check mark is
            // hidden and the left icon is not set.
            if (selectedFarm != null)
            {
                // The same id lookup is used again by RowView_Clicked, so both read the row's
                // identity the same way.
                var idProp = Datas.FarmData[position].Where(p => p.Metadata.Id == IdProperty.METADATA_ID).FirstOrDefault();
                if (idProp != null)
                {
                    // Compares the farm id as text against the row's id property value.
                    if (selectedFarm.Id.ToString() == idProp.Value)
                    {
                        row.FarmSelectedImage.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        row.FarmSelectedImage.Visibility = ViewStates.Gone;
                    }
                    //IconLeft
                    if (Datas.FarmHasConnectedBFN.Contains(idProp.Value))
                    {
                        // Example: with an id value of "12" that appears in FarmHasConnectedBFN,
                        // the row gets the connected icon; otherwise it gets the plain farm icon.
                        row.LeftImage.SetImageResource(Resource.Drawable.ico_menu_farm_bfn_connect);
                    }
                    else
                    {
                        row.LeftImage.SetImageResource(Resource.Drawable.ico_menu_farm);
                    }
                }
                else
                {
                    row.FarmSelectedImage.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                row.FarmSelectedImage.Visibility = ViewStates.Gone;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View v;
            RecyclerView.ViewHolder vh;

            var vt = (ViewType)viewType;
            switch (vt)
            {
                case ViewType.Row:
                    v = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_farmselection_row, parent, false);
                    vh = new ItemHolder(v, parent.Context, RowView_Clicked);
                    break;
                default:
                    v = null;
                    vh = null;
                    break;
            }

            return vh;
        }

        private void RowView_Clicked(int position)
        {
            // NoPosition is reported when the row is no longer bound, for example during removal,
            // so the tap is dropped before indexing.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }

            // Indexes Datas as it is at tap time, so a list replaced since the last bind is read
            // as it stands now.
            var properties = Datas.FarmData[position];

            if (ItemRowClicked != null) {
                var idProp = properties.Where(p => p.Metadata.Id == IdProperty.METADATA_ID).FirstOrDefault();
                // A row without an id property throws here; the handler receives the id value as a
                // string.
                ItemRowClicked(idProp.Value);
            }
        }

        private class ItemHolder: RecyclerView.ViewHolder
        {
            public Context ViewContext { get; private set; }
            public ImageView LeftImage { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TextView { get; private set; }
            public ImageView FarmSelectedImage { get; private set; }
            
            /// <summary>
            /// View lookups run once per inflated row and are cached in properties, so later binds
            /// reuse them; rowViewClicked is the adapter's RowView_Clicked.
            /// </summary>
            public ItemHolder(View view, Context context, Action<int> rowViewClicked) : base(view)
            {
                this.ViewContext = context;
                this.TextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.FarmSelection_Row_Text);
                this.LeftImage = view.FindViewById<ImageView>(Resource.Id.FarmSelection_Row_ImgLeft);
                this.FarmSelectedImage = view.FindViewById<ImageView>(Resource.Id.FarmSelection_Row_ImgSelected);
                // AdapterPosition is read at click time, so the position stays right after items
                // move.
                view.Click += (sender, e) => { rowViewClicked(base.AdapterPosition); };
            }
        }
    }
}
