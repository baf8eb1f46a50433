/*
 * Shows farm settings as an editable RecyclerView list in which each category of visible
 * properties gets a header row followed by its properties. On every resume the fragment loads the
 * data through SettingController and hands it to FarmSettingsAdapter. While resumed it listens for
 * row clicks and dirty properties. A changed property saves the whole data set back through the
 * controller and, on success, clears that property's dirty mark. Clicks on node rows open other
 * settings screens or a plugin entry, and other rows go to the base editing handling. Scroll
 * offsets, the loading flag and the serialized data are kept across recreation through the saved
 * state bundle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using MOB.Common.Data;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Farms.Settings;
using MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.Setup.Farms;
using MILEZO.MOB.Plugins.Main.UI.Farms.Selection;
using MILEZO.MOB.Plugins.Main.UI.Organizations.Selection;
using MILEZO.MOB.Plugins.Main.UI.Setup.Silos.List;
using MILEZO.MOB.Plugins.Main.UI.Setup.Houses.List;
using MILEZO.MOB.Plugins.Main.UI.ChangeLog.Overview;
using MILEZO.MOB.Plugins.Main.UI.Farms.UiSettings.DeadReasons;
using MILEZO.MOB.Plugins.Main.UI.Farms.UiSettings.EggClassifications;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.Settings
{
	public class FarmSettingsFragment : PropertyEditingFragment, ISlidableFragment, IActionBarFragment
	{
		#region Private Members

		/// <summary>
		/// Offsets stored in the saved state and applied to the list children when the view is
		/// created; they stay -1 unless a saved state restores them.
		/// </summary>
		private int mScrollX = -1;
		private int mScrollY = -1;
		private LeftNavigationMenu 			mLeftMenuView;
        private MILEZOProgressBar              mProgressBar;   
		private RecyclerView                mRecyclerView;
		private SettingController 			mController;
		private FarmSettingsAdapter         mAdapter;
		private PluginHost 					mPluginHost;

		#endregion
		#region Properties

		public override bool CanPrevious
		{
			get { return false; }
		}

        public override string ActionBarTitle
        {
            get { return MainStrings.Setting_Title; }
        }

        private bool mIsLoading;
        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                // Only a real change refreshes the progress bar, so OnResume calls
                // UpdateUiIsLoading itself after loading.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        private ModelData<SettingData> mData;
        public ModelData<SettingData> Data
        {
            get
            {
                return mData;
            }
            set
            {
                // Compared by reference: setting the same instance again does not push it to the
                // adapter.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
		}

        protected void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
                {
                    // A value set before the fragment is resumed, as in OnCreate when mProgressBar
                    // does not exist yet, is skipped here and shown by the explicit refresh at the
                    // end of OnResume.
                    if (IsResumed)
                    {
                        mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                    }
                });

        }

        protected void UpdateUiData()
        {
            RunOnUiThread(() =>
                {
                    // The adapter is null until OnCreateView runs, so data set in OnCreate only
                    // reaches it through the constructor or the later refresh in OnResume.
                    if (IsResumed && mAdapter != null)
                    {
                        mAdapter.Datas = Data;
                    }

                });
        }
        #endregion
        #region Constructor

        public static FarmSettingsFragment NewInstance()
        {
			var fragment = new FarmSettingsFragment();
			var bundle = new Bundle ();
            fragment.Arguments = bundle;
            return fragment;
        }

        #endregion
        #region Fragment Lifecycle

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("IsLoading", IsLoading);
			// The data is stored as a string produced by the controller, and OnCreate passes that
			// string back to RestoreInstanceState under the same key.
			outState.PutString("Data", mController.SaveInstanceState(this.Data));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

			// Both services come from the application container and must exist before the saved
			// state is restored below.
			mController = AppState.Instance.Container.GetInstance<SettingController> ();
			mPluginHost = AppState.Instance.Container.GetInstance<PluginHost>();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
				var name = savedInstanceState.GetString ("Data");

				this.Data = mController.RestoreInstanceState(name);
            }
            else
            {
				// A fresh start begins with empty data until OnResume loads the real settings.
				this.Data	= new ModelData<SettingData> ();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
			// Outstanding controller requests are cancelled so their results do not arrive after
			// the fragment is gone.
			mController.CancelAllRequests ();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_farmsettings, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.farmsettings_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.farmsettings_recyclerview);

            // mData is never null here because OnCreate always assigns it; the adapter is also
            // given to the base class through Adapter.
            Adapter = mAdapter = new FarmSettingsAdapter (mData);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(
                Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST,
                Resource.Drawable.app_vertical_divider));

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public async override void OnResume()
        {
            base.OnResume();

            // Handlers are attached here and detached in OnPause, so each resume subscribes
            // exactly once.
            mAdapter.RowClicked += HandleRowClicked;
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;

            // The flag is raised around the await, so the progress bar shows while GetData runs,
            // and HandleGetData may replace Data before the flag drops.
            IsLoading = true;
			var dataEvent = await mController.GetData();
            HandleGetData(dataEvent);
            IsLoading = false;

            // Forces both refreshes because the setters skip unchanged values and may have run
            // earlier while the fragment was not resumed.
            UpdateUiData();
            UpdateUiIsLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            mAdapter.RowClicked -= HandleRowClicked;
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
        }
            
        private void HandleRowClicked(int position, ViewType type, IObjProperty property)
        {
            // Node rows are navigation entries: the property's metadata id selects the activity or
            // plugin entry to open.
            if (type == ViewType.Node)
            {
                if (property.Metadata.Id == SwitchOrganizationProperty.METADATA_ID)
				{
					var i = new Intent (this.Activity, typeof(OrganizationSelectionActivity));
					this.StartActivity(i);
				}
                else if (property.Metadata.Id == SwitchFarmProperty.METADATA_ID)
				{
					var i = new Intent (this.Activity, typeof(FarmSelectionActivity));
					this.StartActivity(i);
				}
                else if (property.Metadata.Id == SilosProperty.METADATA_ID)
				{
					var i = new Intent (this.Activity, typeof(SiloListActivity));
					this.StartActivity(i);
				}
				else if (property.Metadata.Id == HousesProperty.METADATA_ID)
				{
					var i = new Intent (this.Activity, typeof(HouseListActivity));
					this.StartActivity(i);
				}
				else if (property.Metadata.Id == DetailsProperty.METADATA_ID)
				{
					var i = new Intent (this.Activity, typeof(FarmDetailsActivity));
					this.StartActivity(i);
				}
                else if (property.Metadata.Id == SyncLogProperty.METADATA_ID)
                {
                    var i = new Intent(this.Activity, typeof(ChangeLogOverviewActivity));
                    this.StartActivity(i);
                }
				else if (property.Metadata.Id == ReferencesProperty.METADATA_ID)
				{
					// The master data list comes from a registered plugin entry. If none is found
					// the click does nothing, and the returned task is not awaited.
					IPluginEntry entry = PluginEntryHelper.FindEntry(mPluginHost, PluginEntryType.MasterdataList);
							
					if (entry != null)
					{
						entry.InvokeAsync(this.Context, null).Forget();
					}
				}
				else if (property.Metadata.Id == DeadReasonSettingProperty.METADATA_ID)
				{
					var i = new Intent(this.Activity, typeof(DeadReasonSettingActivity));
					this.StartActivity(i);
				}
				else if (property.Metadata.Id == EggClassificationSettingProperty.METADATA_ID)
				{
					var i = new Intent(this.Activity, typeof(EggClassificationSettingActivity));
					this.StartActivity(i);
				}
            }
            else
			{
                // All non-node rows fall back to the base class's own row handling.
                base.HandleRowClick(position, type, property);
			}
        }

        private async void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            IsLoading = true;
			// The whole data set is sent, not only the changed property. The loading flag covers
			// the request, as in OnResume.
			var dataEvent = await mController.SetData(Data);
			HandleSetData(dataEvent, property);            
            IsLoading = false;
        }

		private void HandleGetData(MilezoEventArgs<ModelData<SettingData>> e)
        {
            // Only Success and Error are handled; any other state leaves Data unchanged and shows
            // nothing.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;

                case ResultState.Error:
                    {
                        CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    }
                    break;

            }
        }

		private void HandleSetData(MilezoEventArgs e, IObjProperty obj)
		{
			switch (e.State)
			{
			case ResultState.Success:
				// Only the property that triggered this save loses its dirty mark; other dirty ids
				// stay in the list.
				Data.DirtyList.Remove(obj.Metadata.Id);
				break;

			case ResultState.Error:
				{
					CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
				}
				break;

			}
		}

        #region ISlidableFragment Implementation

        public View OnLeftMenuCreateView(LayoutInflater inflater)
        {
            // The menu lists AppSetting entries, and the reference is kept so
            // OnLeftMenuDestroyView can uninitialize it.
            var view = new LeftNavigationMenu(Context, inflater, PluginEntryType.AppSetting);
			view.Initialize();
            mLeftMenuView = view;
            return view.GetLeftMenuView();
        }

        public void OnLeftMenuDestroyView()
        {
            if (mLeftMenuView != null)
            {
				mLeftMenuView.Uninitialize();
                mLeftMenuView = null;
            }
        }

        public View OnRightMenuCreateView(LayoutInflater inflater)
        {
            // This screen has no right menu.
            return null;
        }

        public void OnRightMenuDestroyView()
        {
        }

        #endregion
        #endregion
    }

	#region Adapter

	/// <summary>
	/// Flattens the property list into rows: for each category in order of first appearance, a
	/// header row followed by that category's visible properties.
	/// </summary>
	class FarmSettingsAdapter : PropertyListEditAdapter
	{
		#region Members

		private ModelData<SettingData> mDatas;

		#endregion
		#region Properties

		public ModelData<SettingData> Datas
		{
			get
			{
				return mDatas;
			}
			set
			{
				// A null value is replaced by empty data, so Datas is never null after this. Each
				// such replacement is a new instance and therefore always triggers a refresh.
				if (value == null)
				{
					value = new ModelData<SettingData>();
				}

				if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}

		#endregion
		#region Constructor

		public FarmSettingsAdapter(ModelData<SettingData> datas)
		{
			if (datas == null)
			{
				datas = new ModelData<SettingData>();
			}

			mDatas = datas;
		}

		#endregion
		#region Adapter Implementation

		override protected IObjProperty GetItem(int position)
		{
			// The identifier is an index into the full Properties sequence, invisible properties
			// included.
			int index = GetItemIdentifier(position);

			if (index >= Datas.Properties.Count() || index < 0)
			{
				// Positions that map outside the sequence fall back to the first property.
				return Datas.Properties.ElementAt(0);
			}

			return Datas.Properties.ElementAt(index);
		}

		public override int GetItemViewType(int position)
		{
			// Header rows get the Header type without a property lookup, since GetItemIdentifier
			// maps a header position to the first property of its category.
			if (IsHeader(position))
			{
				return (int)ViewType.Header;
			}
			else
			{
				return GetItemViewType(position, GetItem(position));
			}
		}

		public override int ItemCount
		{
			get
			{
				if (Datas != null)
				{
					// For example, three visible properties in two categories give 3 + 2 = 5 rows.
					IEnumerable<string> cats = (from i in Datas.Properties where i.Metadata.Visible select i.Metadata.Category).Distinct().ToList();
					return (from p in Datas.Properties where p.Metadata.Visible select p).Count() + cats.Count();
				}

				return 0;
			}
		}

		#endregion
		#region Overrides

		protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
		{
			// The id is recorded in the data's dirty list before the base handling runs.
			Datas.SetDirty(property.Metadata.Id);

			base.SetPropertyDirty(property, isDirty);	
		}

		#endregion
		#region Private Methods

		/// <summary>
		/// With A and B in category X and C in Y, rows are 0 header X, 1 A, 2 B, 3 header Y, 4 C.
		/// For position 4 the walk leaves A at row 2, B at row 3, then counts Y's header to reach 4
		/// and returns index 2, which is C.
		/// </summary>
		private int GetItemIdentifier(int position)
		{
			int index = 0;
			int currentPos = 0;
			List<string> idents = new List<string>();

			foreach (var prop in Datas.Properties)
			{
				if (prop.Metadata.Visible)
				{
					if (idents.Exists(p => p == prop.Metadata.Category))
					{
						if (currentPos == position)
						{
							break;
						}
					}
					else
					{
						// The first property of a new category first reaches this check at the
						// header's row, so a header position stops on that property.
						if (currentPos == position)
						{
							break;
						}

						idents.Add(prop.Metadata.Category);
						currentPos++;

						if (currentPos == position)
						{
							break;
						}
					}

					currentPos++;
				}

				// Invisible properties still advance the index, because it addresses the full
				// sequence.
				index++;
			}

			return index;
		}

		/// <summary>
		/// Walks categories in order of first appearance, each taking a header plus its visible
		/// properties. With the layout above, position 3 skips X because 3 &gt; 0 + 2, moving
		/// currentPos to 3, and then equals Y's start, so it returns true.
		/// </summary>
		private bool IsHeader(int position)
		{
			int currentPos = 0;
			IEnumerable<string> cats = (from i in Datas.Properties where i.Metadata.Visible select i.Metadata.Category).Distinct().ToList();

			foreach (var section in cats)
			{
				int sectionCount = (from i in Datas.Properties where i.Metadata.Visible && i.Metadata.Category == section select i).Count();

				// Positions past this section's last row skip the header and all of its
				// properties; otherwise the position lies in this section and is a header only at
				// its first row.
				if (position > currentPos + sectionCount)
				{
					currentPos += sectionCount + 1;
				}
				else if (position == currentPos)
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			// Positions beyond every section are not headers.
			return false;
		}

		#endregion
	}

	#endregion
}
