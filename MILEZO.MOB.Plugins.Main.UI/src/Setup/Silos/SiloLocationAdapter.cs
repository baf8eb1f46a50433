/*
 * Shows a checkbox row for each location in a RecyclerView so locations can be linked to one
 * selected silo. A row starts checked when any silo-location link has both the selected silo's id
 * and that row's location id. User toggles are passed up as (position, args) through
 * ItemCheckedChanged. While a row is bound, its checkbox handler is detached, so setting Checked
 * in code does not raise the event.
 */
namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Content;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using MILEZO.MOB.Data.Locations;
    using MILEZO.MOB.Data.Locations.Property;
    using MILEZO.MOB.Data.Silos;
    using MILEZO.MOB.Data.Silos.SiloLocations;
    using MILEZO.MOB.Core.ResourcesData;

    internal class SiloLocationAdapter : RecyclerView.Adapter
    {
        private Context mContext;
        private Silo mSelectedSilo;
        private List<Location> mDatas;
        /// <summary>
        /// Link records searched on every bind; the adapter only reads them, so checked state
        /// follows whatever the list holds when a row is bound.
        /// </summary>
        private CrudObjData<SiloLocation> mSiloLocations;
        private NameProperty mLocationNameProp;

        public event Action<int, CompoundButton.CheckedChangeEventArgs> ItemCheckedChanged;

        public SiloLocationAdapter(Context context, Silo selectedSilo, List<Location> datas, CrudObjData<SiloLocation> siloLocations)
        {
            mContext = context;
            mSelectedSilo = selectedSilo;
            mDatas = datas;
            mSiloLocations = siloLocations;

            // One NameProperty is reused for every row; OnBindViewHolder points its Obj at the
            // current location just before calling GetDisplay.
            mLocationNameProp = new NameProperty();
            mLocationNameProp.Initialize();
        }

        public override int ItemCount
        {
            get { return mDatas.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            Location item = mDatas[position];
            mLocationNameProp.Obj = item;

            var viewHolder = holder as ViewHolder;
            // Detaching first stops the Checked assignment below from firing Check_CheckedChange,
            // which would report a toggle the user never made; the handler is attached again after
            // the values are set.
            viewHolder.Uninitialize();

            viewHolder.Check.Checked = mSiloLocations.Objects.Any(sl => sl.SiloId == mSelectedSilo.Id && sl.LocationId == item.Id);
            viewHolder.Check.Text = mLocationNameProp.GetDisplay();

            viewHolder.Initialize();

            // Each checkbox gets a position-based description, e.g. position 3 gives
            // "silodetails_chk_siloconnection_3".
            viewHolder.Check.ContentDescription = string.Format("silodetails_chk_siloconnection_{0}", position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(mContext).Inflate(Resource.Layout.inputdialog_select_silolocation_row, null);
            // Every holder is given the adapter's CheckedChanged, so toggles from all rows reach
            // ItemCheckedChanged.
            var viewHolder = new ViewHolder(itemView, CheckedChanged);

            return viewHolder;
        }

        private void CheckedChanged(int position, CompoundButton.CheckedChangeEventArgs e)
        {
            ItemCheckedChanged?.Invoke(position, e);
        }

        internal class ViewHolder : RecyclerView.ViewHolder
        {
            private Action<int, CompoundButton.CheckedChangeEventArgs> mCheckedChangeListener;

            public CheckBox Check { get; private set; }

            public ViewHolder(View view, Action<int, CompoundButton.CheckedChangeEventArgs> checkedChangeListener) : base(view)
            {
                ItemView = view;
                Check = view.FindViewById<CheckBox>(Resource.Id.select_silolocation_row_check);

                mCheckedChangeListener = checkedChangeListener;
            }

            public void Initialize()
            {
                Check.CheckedChange += Check_CheckedChange;
            }

            public void Uninitialize()
            {
                Check.CheckedChange -= Check_CheckedChange;
            }

            private void Check_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
            {
                // AdapterPosition is read when the event fires, so it gives the holder's current
                // row rather than the row it was created for.
                mCheckedChangeListener?.Invoke(AdapterPosition, e);
            }
        }
    }
}
