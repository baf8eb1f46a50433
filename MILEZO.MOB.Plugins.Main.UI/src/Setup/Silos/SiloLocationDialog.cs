/*
 * Dialog listing locations with a check box each, so the user can choose where a given silo is
 * placed. NewInstance serializes the position, silo, locations and current silo–location links
 * into the fragment arguments, and OnSaveInstanceState writes them into saved state. OnCreate
 * reads them back from either source, so the dialog can be rebuilt. Checking a row adds a
 * SiloLocation to SiloLocations, and unchecking deletes every link between that silo and location.
 * OK hands the edited collection and the position to the hosting activity's listener, while Cancel
 * only dismisses. Adapter and button handlers are attached in OnResume and removed in OnPause.
 */
using System;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using System.Collections.Generic;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Support.V4.App;

using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

using Strings = MILEZO.MOB.Plugins.Main.Core.Resources.MainStrings;
using System.Linq;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos
{
    internal class SiloLocationDialog : Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// Implemented by the hosting activity, which OnAttach takes from the context.
        /// </summary>
        public interface ISiloLocationDialogListener
        {
            void SiloLocationChanged(int position, CrudObjData<SiloLocation> siloLocations);
        }

        /// <summary>
        /// Null while detached, or when the host does not implement the interface; in that case OK
        /// reports nothing.
        /// </summary>
        private ISiloLocationDialogListener mListener;

        private MILEZO.MOB.UI.Widget.TextView mTitleTextView;

        private ImageView mImgTitle;

        private RecyclerView mRecyclerView;

        private MILEZO.MOB.UI.Widget.Button mButton1;
        private MILEZO.MOB.UI.Widget.Button mButton2;

        private MILEZO.MOB.UI.Widget.MILEZOProgressBar mProgressBar;

        private SiloLocationAdapter mAdapter;

        /// <summary>
        /// Position given by the caller and handed back unchanged in SiloLocationChanged.
        /// </summary>
        private int mPosition;
        private Data.Silos.Silo mSelectedSilo;
        private List<Location> mLocations;
        public CrudObjData<SiloLocation> SiloLocations { get; set; }

        /// <summary>
        /// Every object is stored as a serialized string under the same keys that OnCreate reads
        /// and OnSaveInstanceState writes.
        /// </summary>
        public static SiloLocationDialog NewInstance(int position, Data.Silos.Silo selectedSilo, List<Location> locations, CrudObjData<SiloLocation> siloLocations)
        {
            SiloLocationDialog fragment = new SiloLocationDialog();

            Bundle args = new Bundle();
            args.PutInt("mPosition", position);
            args.PutString("mSelectedSilo", selectedSilo.Serialize());
            args.PutString("mLocations", locations.Serialize());
            args.PutString("SiloLocations", siloLocations.Serialize());
            fragment.Arguments = args;

            return fragment;
        }

        /// <summary>
        /// Scroll offsets carried across recreation; they stay -1 until saved.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutInt("mPosition", mPosition);
            outState.PutString("mSelectedSilo", mSelectedSilo.Serialize());
            outState.PutString("mLocations", mLocations.Serialize());
            outState.PutString("SiloLocations", SiloLocations.Serialize());

            // Offsets are only measured while the list view exists; otherwise the last stored
            // values are written again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Saved state takes priority over the arguments, so edits to SiloLocations made before
            // a rotation are kept rather than reset to the values passed to NewInstance.
            if(savedInstanceState != null)
            {
                mPosition = savedInstanceState.GetInt("mPosition");
                mSelectedSilo = savedInstanceState.GetString("mSelectedSilo").Deserialize<Data.Silos.Silo>();
                mLocations = savedInstanceState.GetString("mLocations").Deserialize<List<Location>>();
                SiloLocations = savedInstanceState.GetString("SiloLocations").Deserialize<CrudObjData<SiloLocation>>();

                // Scroll offsets come only from saved state; a fresh dialog keeps -1.
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
            }
            else
            {
                // This will only be called once when the Fragment is first created.
                mPosition = Arguments.GetInt("mPosition");
                mSelectedSilo = Arguments.GetString("mSelectedSilo").Deserialize<Data.Silos.Silo>();
                mLocations = Arguments.GetString("mLocations").Deserialize<List<Location>>();
                SiloLocations = Arguments.GetString("SiloLocations").Deserialize<CrudObjData<SiloLocation>>();
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new Android.Support.V7.App.AlertDialog.Builder(Activity);

            var view = LayoutInflater.FromContext(Activity).Inflate(Resource.Layout.inputdialog_select_silolocation, null);

            mImgTitle = view.FindViewById<ImageView>(Resource.Id.select_silolocation_icon);
            mTitleTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.select_silolocation_title);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.select_silolocation_recyclerView);
            mProgressBar = view.FindViewById<MILEZO.MOB.UI.Widget.MILEZOProgressBar>(Resource.Id.select_silolocation_progressbar);
            mButton1 = view.FindViewById<MILEZO.MOB.UI.Widget.Button>(Resource.Id.select_silolocation_button1);
            mButton2 = view.FindViewById<MILEZO.MOB.UI.Widget.Button>(Resource.Id.select_silolocation_button2);

            // Initialize needs the views found above and builds mAdapter, which OnResume later
            // subscribes to.
            Initialize();

            builder.SetView(view);

            return builder.Create();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // A context that does not implement the interface leaves the listener null.
            mListener = context as ISiloLocationDialogListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Subscribing here and unsubscribing in OnPause keeps handlers from being added twice
            // when the dialog resumes again.
            mAdapter.ItemCheckedChanged += Adapter_ItemCheckedChanged;

            mButton1.Click += PositiveButton_Click;
            mButton2.Click += NegativeButton_Click;
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.ItemCheckedChanged -= Adapter_ItemCheckedChanged;

            mButton1.Click -= PositiveButton_Click;
            mButton2.Click -= NegativeButton_Click;
        }

        private void Initialize()
        {
            mTitleTextView.Text = Strings.SiloLocationDialog_Title;
            mImgTitle.Visibility = ViewStates.Gone;

            mButton1.Text = MILEZO.MOB.Core.Resources.Strings.App_OK;
            mButton2.Text = MILEZO.MOB.Core.Resources.Strings.App_Cancel;

            mAdapter = new SiloLocationAdapter(Activity, mSelectedSilo, mLocations, SiloLocations);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // The restored offsets are applied by shifting the child views directly.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
        }

        private void PositiveButton_Click(object sender, EventArgs e)
        {
            // The edited collection is handed to the listener before the dialog closes.
            OnSiloLocationsChanged(SiloLocations);
            Dismiss();
        }

        private void NegativeButton_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        /// <summary>
        /// The row position is used as an index into mLocations, so the adapter's rows are expected
        /// to follow the same order.
        /// </summary>
        private void Adapter_ItemCheckedChanged(int position, CompoundButton.CheckedChangeEventArgs e)
        {
            Location location = mLocations[position];

            if (e.IsChecked)
            {
                SiloLocation siloLocation = new SiloLocation();
                siloLocation.SiloId = mSelectedSilo.Id;
                siloLocation.LocationId = location.Id;
                SiloLocations.Add(siloLocation);
            }
            else
            {
                // Matching links are first copied into a list and then deleted, so SiloLocations
                // is not changed while Where is still enumerating it. Each link is deleted by its
                // Id as a string.
                List<SiloLocation> siloLocationsRemove = SiloLocations.Objects.Where(sl => sl.SiloId == mSelectedSilo.Id && sl.LocationId == location.Id).ToList();
                foreach(SiloLocation sl in siloLocationsRemove)
                {
                    SiloLocations.Delete(sl.Id.ToString());
                }
            }
        }

        private void OnSiloLocationsChanged(CrudObjData<SiloLocation> siloLocations)
        {
            // Nothing is reported when no listener is attached.
            if(mListener != null)
            {
                mListener.SiloLocationChanged(mPosition, siloLocations);
            }
        }

    }
}
