/*
 * Serves the screen for the selected farm's feed suppliers that are linked to a supplier record,
 * covering the list, the detail form, restored state and saving. GetDetailData and
 * RestoreInstanceState both build the same property set with GetPropertyListAndInit. They then
 * pass it through UpdateEnableOrderProperty, which shows or hides the ordering fields from the
 * enable-order flag, and make every property read-only when the user may not update. Before
 * CreateData or UpdateData hand off to the base controller, the hidden name property is filled
 * from the chosen supplier's display text. HandleEnableOrderChanged and HandleOnPropertyChanged
 * react to edits made in that form.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.FeedOrders.FMSuppliers;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using ObjectToJsonExtensions = System.ObjectToJsonExtensions;
using Property = MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property;

namespace MILEZO.MOB.Plugins.MasterData.Core.FeedSuppliers;

public class FeedSupplierConnectedController : BaseMasterDataController<FeedSupplier, FeedSupplierManager>
{
	/// <summary>
	/// Handed to the supplier-id property when the property list is built.
	/// </summary>
	private readonly FMSupplierManager mFMSupplierManager;

	private readonly CountryManager mCountryManager;

	/// <summary>
	/// Handed to the created and modified time properties when the property list is built.
	/// </summary>
	private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

	public override string Title => MasterDataStrings.FeedSupplierConnected;

	public FeedSupplierConnectedController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider, FeedSupplierManager manager, ApplicationSettings appSettings, FMSupplierManager fmSupplierManager, CountryManager countryManager, FarmTimeZoneHelper farmTimeZoneHelper)
		: base(dbService, schedulerProvider, manager, appSettings)
	{
		mFMSupplierManager = fmSupplierManager;
		mCountryManager = countryManager;
		mFarmTimeZoneHelper = farmTimeZoneHelper;
	}

	public override Task<MilezoEventArgs<List<MasterDataOverviewData>>> GetOverviewData()
	{
		return PerformTask("FeedSupplierConnectedController.GetOverviewData", delegate
		{
			using DatabaseUnitOfWork databaseUnitOfWork = mDbService.CreateReadable();
			// Only rows of the selected farm whose FMSupplierId is neither null nor empty are
			// listed, so suppliers without a link never appear here.
			List<FeedSupplier> list = mManager.GetAllQuery(databaseUnitOfWork).Where((FeedSupplier x) => x.FarmId == mAppSettings.SelectedFarm && !(x.FMSupplierId == null || x.FMSupplierId == string.Empty)).ToList();
			List<MasterDataOverviewData> list2 = new List<MasterDataOverviewData>();
			foreach (FeedSupplier item in list)
			{
				list2.Add(ConstructOverviewData(item));
			}
			return PackageTaskResult(list2);
		}, null, TaskCreationOptions.DenyChildAttach);
	}

	public override Task<MilezoEventArgs<ModelData>> GetDetailData(string id = null)
	{
		return PerformTask("FeedSupplierConnectedController.GetDetailData", delegate
		{
			using DatabaseUnitOfWork databaseUnitOfWork = mDbService.CreateReadable();
			// A null id gives a blank supplier, and the next line also falls back to a blank one
			// when GetData returns null for an unknown id.
			FeedSupplier model = ((id == null) ? new FeedSupplier() : mManager.GetData(databaseUnitOfWork, id));
			model = model ?? new FeedSupplier();
			// FarmId is overwritten even for a stored record, so the form is always tied to the
			// currently selected farm.
			model.FarmId = mAppSettings.SelectedFarm;
			ModelData data = new ModelData(model);
			List<IObjProperty> propertyListAndInit = GetPropertyListAndInit(model);
			UpdateEnableOrderProperty(propertyListAndInit);
			data.Properties = propertyListAndInit.Select(delegate(IObjProperty p)
			{
				// A property that is already read-only stays so, and every property becomes
				// read-only when CanUpdate is false.
				p.Metadata.ReadOnly = p.Metadata.ReadOnly || !CanUpdate;
				return p;
			}).ToList();
			return PackageTaskResult(data);
		}, null, TaskCreationOptions.DenyChildAttach);
	}

	protected override MasterDataOverviewData ConstructOverviewData(FeedSupplier model)
	{
		return new MasterDataOverviewData(model.Id, model.Name);
	}

	public override void RestoreInstanceState(string value, out ModelData data)
	{
		// The model comes back exactly as serialized, so unlike GetDetailData its FarmId is not
		// reset to the selected farm.
		ModelData<FeedSupplier> modelData = ObjectToJsonExtensions.Deserialize<ModelData<FeedSupplier>>(value);
		data = new ModelData(modelData.Model);
		List<IObjProperty> propertyListAndInit = GetPropertyListAndInit(modelData.Model);
		UpdateEnableOrderProperty(propertyListAndInit);
		data.Properties = propertyListAndInit.Select(delegate(IObjProperty p)
		{
			p.Metadata.ReadOnly = p.Metadata.ReadOnly || !CanUpdate;
			return p;
		}).ToList();
	}

	public override Task<MilezoEventArgs<MasterChangeInfo>> CreateData(ModelData data)
	{
		// The name must be filled before the base save runs so that it is stored with the rest of
		// the data.
		data = CopyNameFromSupplierProperty(data);
		return base.CreateData(data);
	}

	public override Task<MilezoEventArgs<MasterChangeInfo>> UpdateData(ModelData data)
	{
		data = CopyNameFromSupplierProperty(data);
		return base.UpdateData(data);
	}

	private ModelData CopyNameFromSupplierProperty(ModelData data)
	{
		// Both properties are looked up by metadata id, and nothing changes when the name property
		// is absent.
		IObjProperty objProperty = data.Properties.FirstOrDefault((IObjProperty p) => p.Metadata.Id == Property.FMSupplierIdProperty.METADATA_ID);
		IObjProperty objProperty2 = data.Properties.FirstOrDefault((IObjProperty p) => p.Metadata.Id == Property.NameProperty.METADATA_ID);
		if (objProperty2 != null)
		{
			// The name takes the supplier property's display text and is marked dirty, so the base
			// save treats it as changed even though the user never edits it.
			objProperty2.Value = objProperty.GetDisplay();
			data.DirtyList.Add(objProperty2.Metadata.Id);
		}
		return data;
	}

	public List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData data)
	{
		// The edited property is marked dirty first, and the returned list names the properties
		// the caller should refresh.
		data.SetDirty(propertyMetaId);
		List<string> list = new List<string>();
		// The minimum and maximum order amounts point at each other: changing the minimum returns
		// the maximum's id and the reverse, and any other id returns an empty list.
		if (propertyMetaId == Property.MinOrderAmountProperty.METADATA_ID)
		{
			list.Add(Property.MaxOrderAmountProperty.METADATA_ID);
		}
		else if (propertyMetaId == Property.MaxOrderAmountProperty.METADATA_ID)
		{
			list.Add(Property.MinOrderAmountProperty.METADATA_ID);
		}
		return list;
	}

	public void HandleEnableOrderChanged(List<IObjProperty> props)
	{
		// This runs only when all five ordering properties are found with their expected types,
		// and otherwise it does nothing.
		if (props.Find((IObjProperty p) => p.Metadata.Id == Property.FarmNumberProperty.METADATA_ID) is Property.FarmNumberProperty farmNumberProperty && props.Find((IObjProperty p) => p.Metadata.Id == Property.CustomerNumberProperty.METADATA_ID) is Property.CustomerNumberProperty customerNumberProperty && props.Find((IObjProperty p) => p.Metadata.Id == Property.CooperativeNumberProperty.METADATA_ID) is Property.CooperativeNumberProperty cooperativeNumberProperty && props.Find((IObjProperty p) => p.Metadata.Id == Property.MinOrderAmountProperty.METADATA_ID) is Property.MinOrderAmountProperty minOrderAmountProperty && props.Find((IObjProperty p) => p.Metadata.Id == Property.MaxOrderAmountProperty.METADATA_ID) is Property.MaxOrderAmountProperty maxOrderAmountProperty)
		{
			farmNumberProperty.Value = null;
			customerNumberProperty.Value = null;
			cooperativeNumberProperty.Value = null;
			minOrderAmountProperty.Value = null;
			maxOrderAmountProperty.Value = null;
			// The cleared values are followed by a fresh pass over visibility and required flags
			// based on the current enable-order value.
			UpdateEnableOrderProperty(props);
		}
	}

	private void UpdateEnableOrderProperty(List<IObjProperty> props)
	{
		if (props.Find((IObjProperty p) => p.Metadata.Id == Property.EnableFeedOrderProperty.METADATA_ID) is Property.EnableFeedOrderProperty enableFeedOrderProperty && props.Find((IObjProperty p) => p.Metadata.Id == Property.FarmNumberProperty.METADATA_ID) is Property.FarmNumberProperty farmNumberProperty && props.Find((IObjProperty p) => p.Metadata.Id == Property.CustomerNumberProperty.METADATA_ID) is Property.CustomerNumberProperty customerNumberProperty && props.Find((IObjProperty p) => p.Metadata.Id == Property.CooperativeNumberProperty.METADATA_ID) is Property.CooperativeNumberProperty cooperativeNumberProperty && props.Find((IObjProperty p) => p.Metadata.Id == Property.MinOrderAmountProperty.METADATA_ID) is Property.MinOrderAmountProperty minOrderAmountProperty && props.Find((IObjProperty p) => p.Metadata.Id == Property.MaxOrderAmountProperty.METADATA_ID) is Property.MaxOrderAmountProperty maxOrderAmountProperty)
		{
			// A null flag counts as disabled, so the ordering fields are hidden until the flag is
			// explicitly true.
			bool flag = enableFeedOrderProperty.BoolValue.HasValue && enableFeedOrderProperty.BoolValue.Value;
			farmNumberProperty.Metadata.Visible = flag;
			customerNumberProperty.Metadata.Visible = flag;
			cooperativeNumberProperty.Metadata.Visible = flag;
			minOrderAmountProperty.Metadata.Visible = flag;
			maxOrderAmountProperty.Metadata.Visible = flag;
			// Each required flag follows visibility, so hidden fields are never required. The
			// cooperative number is shown with the others but is never made required here.
			farmNumberProperty.Metadata.Required = farmNumberProperty.Metadata.Visible;
			customerNumberProperty.Metadata.Required = customerNumberProperty.Metadata.Visible;
			minOrderAmountProperty.Metadata.Required = minOrderAmountProperty.Metadata.Visible;
			maxOrderAmountProperty.Metadata.Required = maxOrderAmountProperty.Metadata.Visible;
		}
	}

	private List<IObjProperty> GetPropertyListAndInit(FeedSupplier model)
	{
		// The properties are returned in the order they are added here.
		List<BaseObjProperty<FeedSupplier>> list = new List<BaseObjProperty<FeedSupplier>>();
		list.Add(new Property.IdProperty());
		list.Add(new Property.FMSupplierIdProperty(mFMSupplierManager));
		list.Add(new Property.EnableFeedOrderProperty(false));
		list.Add(new Property.FarmNumberProperty());
		list.Add(new Property.CustomerNumberProperty());
		list.Add(new Property.CooperativeNumberProperty());
		list.Add(new Property.MinOrderAmountProperty(mAppSettings));
		list.Add(new Property.MaxOrderAmountProperty(mAppSettings));
		list.Add(new Property.AutoAcceptProperty());
		list.Add(new Property.CreatedTimeProperty(mFarmTimeZoneHelper));
		list.Add(new Property.ModifiedTimeProperty(mFarmTimeZoneHelper));
		// The name is hidden because CopyNameFromSupplierProperty sets it from the supplier choice
		// when saving.
		Property.NameProperty nameProperty = new Property.NameProperty();
		((BaseObjProperty<FeedSupplier>)nameProperty).Metadata.Visible = false;
		list.Add(nameProperty);
		foreach (BaseObjProperty<FeedSupplier> item in list)
		{
			// Every property is bound to the same model instance before Initialize, so edits to
			// any of them write to one shared object.
			item.Obj = model;
			item.Initialize();
		}
		return list.Cast<IObjProperty>().ToList();
	}
}
