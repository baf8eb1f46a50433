/*
 * Provides the portrait edit screens for water consumption records of four production kinds
 * (LayerCommercial, DuckBroiler, ChickenBroiler, TurkeyBroiler), each made of an activity, a
 * fragment and an adapter built on generic bases. An activity receives an id, a batch day and
 * serialized production data as intent extras, and on first creation passes them to its subclass,
 * which builds the matching fragment through NewInstance. Each fragment resolves its detail
 * controller from the application container and wraps its Data in the matching adapter. The
 * adapter shows the model's visible properties as one flat list, where each distinct category
 * becomes a header row followed by that category's visible properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.WaterConsumptions.Portrait.Edit
{
	using MILEZO.MOB.Data.Productions;

	using MILEZO.MOB.UI;
	using MILEZO.MOB.UI.Property;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions;
    using MILEZO.MOB.Data.Property;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait;

	using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
	using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
	using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
	using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
	using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
	using Resource = MILEZO.MOB.Plugins.Productions.UI.Resource;

	/// <summary>
	/// Concrete subclasses only decide which fragment to host; reading the inputs and keeping them
	/// across recreation happens here.
	/// </summary>
	public abstract class BaseWaterConsumptionEditActivity : BaseFragmentActivity
	{
		/// <summary>
		/// Keys for the intent extras that start the activity. Saved state uses the separate keys
		/// "mId", "mBatchDay" and "mProdData".
		/// </summary>
		public static readonly string BUNDLE_ID = "waterconsumptionid";
		public static readonly string BUNDLE_BATCH_DAY = "batchday";
		public static readonly string BUNDLE_PRODUCTION_DATA = "proddata";

		private string mId;
		private int mBatchDay;
		private ProductionData mProdData;

		/// <summary>
		/// Called only on first creation, with the values just read from the intent.
		/// </summary>
		protected abstract BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData);

		protected override int ContainerResourceId
		{
			get
			{
				return Resource.Id.fragment_container;
			}
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutString("mId", mId);
			outState.PutInt("mBatchDay", mBatchDay);
			// Production data goes into the bundle as a serialized string, and OnCreate turns it
			// back with Deserialize under the same key.
			outState.PutString("mProdData", mProdData.Serialize());
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.activity_actionbar_view);

			// Nothing is read or created unless the inflated layout contains the fragment
			// container.
			if (FindViewById(ContainerResourceId) != null)
			{
				// On recreation the fields are restored and the method returns without building a
				// fragment. Android's fragment manager restores fragments that were already
				// attached, so creating one here would add a second copy.
				if (savedInstanceState != null)
				{
					mId = savedInstanceState.GetString("mId");
					mBatchDay = savedInstanceState.GetInt("mBatchDay");
					mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
					return;
				}
				else
				{
					mId = Intent.GetStringExtra(BUNDLE_ID);
					// A missing batch day extra reads as 0.
					mBatchDay = Intent.GetIntExtra(BUNDLE_BATCH_DAY, 0);
					mProdData = Intent.GetStringExtra(BUNDLE_PRODUCTION_DATA).Deserialize<ProductionData>();

					// Create a new Fragment to be placed in the activity layout
					var fragment = GetEditFragment(mId, mBatchDay, mProdData);

					InitializeFragment(fragment);
				}
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}

    /// <summary>
    /// Rows are laid out as, for each distinct visible category in order of first appearance, one
    /// header followed by its visible properties. The helpers below convert between these row
    /// positions and indexes into ModelData.Properties.
    /// </summary>
    internal class BaseWaterConsumptionEditAdapter<TData> : PropertyListEditAdapter
		where TData : class, IWaterConsumption, new()
    {
		private WaterConsumptionData<TData> mDatas;
        public WaterConsumptionData<TData> Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment becomes an empty data object, so the setter never leaves Datas
                // null. The constructor stores its argument as given.
                if (value == null)
                    value = new WaterConsumptionData<TData>();

                // Only a different instance triggers a refresh; assigning the same object again
                // does not notify.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

		public BaseWaterConsumptionEditAdapter(WaterConsumptionData<TData> datas)
		{
			mDatas = datas;
		}

		protected override IObjProperty GetItem(int position)
		{
			// The returned index points into the full property list, hidden properties included,
			// which is why ElementAt can use it directly.
			int index = GetItemIdentifier(position);
			
			var data = Datas.ModelData.Properties.ElementAt(index);
			return data;
		}

		protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
		{
			// The model is marked dirty by property id whatever the isDirty flag says.
			Datas.ModelData.SetDirty(property.Metadata.Id);
			base.SetPropertyDirty(property, isDirty);
		}

		public override int GetItemViewType(int position)
        {
			// Header rows use view type 0; property rows get their type from the base overload for
			// that property.
			if (IsHeader(position))
				return 0;

			return GetItemViewType(position, GetItem(position));
        }

        public override int ItemCount
        {
            get
            {
				//Page Header => 1
				//Property's section Header => Data.Properties.Categories.Count
				//Property's item => Data.Properties.Visible.Count

				if (Datas != null)
				{
					List<string> sections = (from i in Datas.ModelData.Properties
											 where i.Metadata.Visible
											 select i.Metadata.Category).Distinct<string>().ToList();

					// Example: category A with 2 visible properties and B with 3 gives 5 rows plus
					// 2 headers, so 7.
					return Datas.ModelData.Properties.Count(p => p.Metadata.Visible) + sections.Count; 
				}

				return 0;
            }
        }

		public override void NotifyPropertyChanged(List<string> propChangedList)
		{
			// Ids with no matching property are skipped.
			foreach (string propId in propChangedList)
			{
				var prop = Datas.ModelData.Properties.Find(p => p.Metadata.Id == propId);
				if (prop != null)
				{
					int adapterIndex = GetAdaptorIndexFromData(prop);

					NotifyItemChanged(adapterIndex);
				}
			}
		}

		protected int GetAdaptorIndexFromData(IObjProperty property)
		{
			// Example with A holding 2 visible properties and B holding 3: the rows are 0 header
			// A, 1–2 A's properties, 3 header B, 4–6 B's properties. For B's second property, A
			// adds 3, then B counts 4 and 5, giving 5.
			int dataIndex = 0;
			List<string> sections = (from i in Datas.ModelData.Properties
									 where i.Metadata.Visible
									 select i.Metadata.Category).Distinct<string>().ToList();

			foreach (string section in sections)
			{
				if (section == property.Metadata.Category)
				{
					var secProps = from i in Datas.ModelData.Properties
								   where i.Metadata.Visible && i.Metadata.Category == section
								   select i;

					foreach (var secProp in secProps)
					{
						// Incrementing before comparing steps over the section header, so the
						// first property of a section lands one row after it.
						dataIndex++;

						if (secProp.Metadata.Id == property.Metadata.Id)
							return dataIndex;
					}
				}
				else
				{
					int secPropCount = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();

					// A preceding section uses one header row plus one row per visible property.
					dataIndex += secPropCount + 1;
				}
			}

			// Reached when the property is hidden or its category has no visible properties.
			return -1;
		}

		//If position is header => deduct , then deduct count of previous header
		//If position is not header => deduct, then deduct count of previous header
		protected int GetItemIdentifier(int position)
		{
			// Walks every property in stored order, with iCatItems tracking the row reached and
			// res the list index. Example with [A1, X hidden, A2] and position 2: A1 opens A (row
			// 1), then moves to row 2 with res 1. X only moves res to 2. A2 matches row 2 and
			// breaks, returning 2.
			int res = 0;

			int iCatItems = 0;
			List<string> categories = new List<string>();
			foreach (var prop in Datas.ModelData.Properties)
			{
				if (prop.Metadata.Visible)
				{
					// A known category means this property takes exactly one row.
					if (categories.Exists(p => p == prop.Metadata.Category))
					{
						if (iCatItems != position)
						{
							iCatItems++;
						}
						else
						{
							break;
						}
					}
					else
					{
						if (iCatItems != position)
						{
							categories.Add(prop.Metadata.Category);

							// A new category first takes a header row. If the target is the row
							// after it, this property is the one asked for.
							iCatItems++;

							//Additional traverse to move forward for the first new header...
							if (iCatItems != position)
								iCatItems++;
							else
								break;
						}
						else
						{
							break;
						}
					}
				}

				// Hidden properties still advance res, keeping it aligned with the full list.
				res++;
			}

			return res;
		}

		protected bool IsHeader(int position)
		{
			// Moves pos from one section header to the next. Example with A holding 2 and B
			// holding 3: for position 3, section A has 3 > 0 + 2, so pos becomes 3. Section B has
			// 3 ≤ 6, and 3 == 3 gives true.
			int pos = 0;

			List<string> sections = (from i in Datas.ModelData.Properties
									 where i.Metadata.Visible
									 select i.Metadata.Category).Distinct<string>().ToList();
			foreach (string section in sections)
			{
				int iCount = Datas.ModelData.Properties.Where(i => i.Metadata.Visible && i.Metadata.Category == section).Count();

				// A position beyond this section's last row belongs to a later section.
				if (position > (pos + iCount))
				{
					pos += (iCount + 1);
				}
				else
				{
					return position == pos ? true : false;
				}
			}

			// Positions past the last section are not headers.
			return false;
		}
    }

    /// <summary>
    /// Registers the activity with a fixed portrait orientation. The same attribute is repeated on
    /// each concrete activity below.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LayerCommercialWaterConsumptionEditActivity : BaseWaterConsumptionEditActivity
    {
		protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
		{
			return LayerCommercialWaterConsumptionEditFragment.NewInstance(id, batchDay, prodData);
		}
    }

    internal class LayerCommercialWaterConsumptionEditAdapter : BaseWaterConsumptionEditAdapter<LayerCommercialWaterConsumption>
    {
        public LayerCommercialWaterConsumptionEditAdapter(WaterConsumptionData<LayerCommercialWaterConsumption> datas) : base(datas)
        {
        }
    }

	/// <summary>
	/// The LayerCommercial fragment links the generic edit fragment to its own model, manager,
	/// controller and adapter types.
	/// </summary>
	internal class LayerCommercialWaterConsumptionEditFragment : BaseWaterConsumptionEditFragment<LayerCommercialWaterConsumption, LayerCommercialWaterConsumptionManager>
    {
		public static LayerCommercialWaterConsumptionEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
		{
			var fragment = new LayerCommercialWaterConsumptionEditFragment();

			// The arguments are built from the same three inputs the activity read, so the
			// fragment can restore them from its arguments.
			fragment.Arguments = CreateArgument(id, batchDay, prodData);

			return fragment;
		}

		public override BaseWaterConsumptionDetailController<LayerCommercialWaterConsumption, LayerCommercialWaterConsumptionManager> GetController()
		{
			// Resolves the controller from the shared application container instead of
			// constructing it here.
			return AppState.Instance.Container.GetInstance<LayerCommercialWaterConsumptionDetailController>();
		}

		public override BaseWaterConsumptionEditAdapter<LayerCommercialWaterConsumption> GetAdapter()
		{
			// The adapter wraps the fragment's current Data.
			return new LayerCommercialWaterConsumptionEditAdapter(Data);
		}
	}

	/// <summary>
	/// The DuckBroiler activity differs from the others only in the fragment it creates.
	/// </summary>
	[Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]

    public class DuckBroilerWaterConsumptionEditActivity : BaseWaterConsumptionEditActivity
    {
		protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
		{
			return DuckBroilerWaterConsumptionEditFragment.NewInstance(id, batchDay, prodData);
		}
    }

    /// <summary>
    /// The ChickenBroiler activity creates the ChickenBroiler edit fragment with the same inputs.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ChickenBroilerWaterConsumptionEditActivity : BaseWaterConsumptionEditActivity
    {
		protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
		{
			return ChickenBroilerWaterConsumptionEditFragment.NewInstance(id, batchDay, prodData);
		}
	}

	/// <summary>
	/// Binds the generic adapter to the DuckBroiler model type without adding any behaviour.
	/// </summary>
	internal class DuckBroilerWaterConsumptionEditAdapter : BaseWaterConsumptionEditAdapter<DuckBroilerWaterConsumption>
    {
        public DuckBroilerWaterConsumptionEditAdapter(WaterConsumptionData<DuckBroilerWaterConsumption> datas) : base(datas)
        {
        }
    }

    /// <summary>
    /// Binds the generic adapter to the ChickenBroiler model type without adding any behaviour.
    /// </summary>
    internal class ChickenBroilerWaterConsumptionEditAdapter : BaseWaterConsumptionEditAdapter<ChickenBroilerWaterConsumption>
    {
        public ChickenBroilerWaterConsumptionEditAdapter(WaterConsumptionData<ChickenBroilerWaterConsumption> datas) : base(datas)
        {
        }
    }

	/// <summary>
	/// The DuckBroiler fragment follows the same pattern as the LayerCommercial one with its own
	/// controller and adapter.
	/// </summary>
	internal class DuckBroilerWaterConsumptionEditFragment : BaseWaterConsumptionEditFragment<DuckBroilerWaterConsumption, DuckBroilerWaterConsumptionManager>
    {
		public static DuckBroilerWaterConsumptionEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
		{
			var fragment = new DuckBroilerWaterConsumptionEditFragment();

			fragment.Arguments = CreateArgument(id, batchDay, prodData);

			return fragment;
		}

		public override BaseWaterConsumptionDetailController<DuckBroilerWaterConsumption, DuckBroilerWaterConsumptionManager> GetController()
		{
			return AppState.Instance.Container.GetInstance<DuckBroilerWaterConsumptionDetailController>();
		}

		public override BaseWaterConsumptionEditAdapter<DuckBroilerWaterConsumption> GetAdapter()
		{
			return new DuckBroilerWaterConsumptionEditAdapter(Data);
		}
	}

	/// <summary>
	/// The ChickenBroiler fragment follows the same pattern, resolving
	/// ChickenBroilerWaterConsumptionDetailController.
	/// </summary>
	internal class ChickenBroilerWaterConsumptionEditFragment : BaseWaterConsumptionEditFragment<ChickenBroilerWaterConsumption, ChickenBroilerWaterConsumptionManager>
	{
		public static ChickenBroilerWaterConsumptionEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
		{
			var fragment = new ChickenBroilerWaterConsumptionEditFragment();

			fragment.Arguments = CreateArgument(id, batchDay, prodData);

			return fragment;
		}

		public override BaseWaterConsumptionDetailController<ChickenBroilerWaterConsumption, ChickenBroilerWaterConsumptionManager> GetController()
		{
			return AppState.Instance.Container.GetInstance<ChickenBroilerWaterConsumptionDetailController>();
		}

		public override BaseWaterConsumptionEditAdapter<ChickenBroilerWaterConsumption> GetAdapter()
		{
			return new ChickenBroilerWaterConsumptionEditAdapter(Data);
		}
	}

	/// <summary>
	/// The TurkeyBroiler activity creates the TurkeyBroiler edit fragment.
	/// </summary>
	[Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class TurkeyBroilerWaterConsumptionEditActivity : BaseWaterConsumptionEditActivity
	{
		protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
		{
			return TurkeyBroilerWaterConsumptionEditFragment.NewInstance(id, batchDay, prodData);
		}
	}

	/// <summary>
	/// Binds the generic adapter to the TurkeyBroiler model type.
	/// </summary>
	internal class TurkeyBroilerWaterConsumptionEditAdapter : BaseWaterConsumptionEditAdapter<TurkeyBroilerWaterConsumption>
    {
        public TurkeyBroilerWaterConsumptionEditAdapter(WaterConsumptionData<TurkeyBroilerWaterConsumption> datas) : base(datas)
        {
        }
    }

	/// <summary>
	/// The TurkeyBroiler fragment follows the same pattern, resolving
	/// TurkeyBroilerWaterConsumptionDetailController and wrapping Data in its adapter.
	/// </summary>
	internal class TurkeyBroilerWaterConsumptionEditFragment : BaseWaterConsumptionEditFragment<TurkeyBroilerWaterConsumption, TurkeyBroilerWaterConsumptionManager>
	{
		public static TurkeyBroilerWaterConsumptionEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
		{
			var fragment = new TurkeyBroilerWaterConsumptionEditFragment();

			fragment.Arguments = CreateArgument(id, batchDay, prodData);

			return fragment;
		}

		public override BaseWaterConsumptionDetailController<TurkeyBroilerWaterConsumption, TurkeyBroilerWaterConsumptionManager> GetController()
		{
			return AppState.Instance.Container.GetInstance<TurkeyBroilerWaterConsumptionDetailController>();
		}

		public override BaseWaterConsumptionEditAdapter<TurkeyBroilerWaterConsumption> GetAdapter()
		{
			return new TurkeyBroilerWaterConsumptionEditAdapter(Data);
		}
	}

}
