/*
 * Drives the master-data screens for the feed suppliers of the selected farm: listing them,
 * loading one for editing, offering them for selection, and restoring an edited one from saved
 * state. Queries run in a readable database unit of work through the base PerformTask and
 * PackageTaskResult helpers. Detail loading and restore build the same property list, apply the
 * feed-order rules, and then make properties read-only when the user cannot update. Those rules
 * tie the visibility and required flags of customer number, the order amounts and email to the
 * enable-feed-order property, and they are reapplied when it changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.FeedOrders.FMSuppliers;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MILEZO.Shared.Plugins.Main;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.MasterData.Core.FeedSuppliers
{
    /// <summary>
    /// Extends the shared master-data controller for FeedSupplier, overriding overview, detail and
    /// selection loading so that results are scoped to the selected farm.
    /// </summary>
    public class FeedSupplierController : BaseMasterDataController<FeedSupplier, FeedSupplierManager>
    {
        /// <summary>
        /// The farm manager, country manager and time-zone helper are passed into property
        /// constructors when GetPropertyListAndInit builds the property list.
        /// </summary>
        private readonly FarmManager mFarmManager;

        private readonly FMSupplierManager mFMSupplierManager;

        private readonly CountryManager mCountryManager;

        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public override string Title
        {
            get
            {
                return MasterDataStrings.FeedSupplier;
            }
        }

        public FeedSupplierController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider, FeedSupplierManager manager, ApplicationSettings appSettings, FarmManager farmManager, FMSupplierManager fmSupplierManager, CountryManager countryManager, FarmTimeZoneHelper farmTimeZoneHelper) : base(dbService, schedulerProvider, manager, appSettings)
        {
            this.mFarmManager = farmManager;
            this.mFMSupplierManager = fmSupplierManager;
            this.mCountryManager = countryManager;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;
        }

        public override Task<MilezoEventArgs<List<MasterDataOverviewData>>> GetOverviewData()
        {
            return base.PerformTask<MilezoEventArgs<List<MasterDataOverviewData>>>("FeedSupplierController.GetOverviewData", delegate (CancellationToken ct)
            {
                Task<MilezoEventArgs<List<MasterDataOverviewData>>> result;
                // The unit of work is disposed when the using block ends, after the overview list
                // has been packaged into the result.
                using (DatabaseUnitOfWork dbTrans = this.mDbService.CreateReadable())
                {
                    IEnumerable<FeedSupplier> models;
                    // Lists only suppliers whose FarmId matches the selected farm and whose
                    // FMSupplierId is null or an empty string, so suppliers that carry an
                    // FMSupplierId never reach the overview.
                    models = this.mManager.GetAllQuery(dbTrans).Where((FeedSupplier x) => x.FarmId == this.mAppSettings.SelectedFarm && (x.FMSupplierId == null || x.FMSupplierId == string.Empty)).ToList<FeedSupplier>();
                    List<MasterDataOverviewData> list = new List<MasterDataOverviewData>();
                    foreach (FeedSupplier model in models)
                    {
                        list.Add(this.ConstructOverviewData(model));
                    }
                    result = base.PackageTaskResult<List<MasterDataOverviewData>>(list);
                }
                return result;
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        public override Task<MilezoEventArgs<ModelData>> GetDetailData(string id = null)
        {
            return base.PerformTask<MilezoEventArgs<ModelData>>("FeedSupplierController.GetDetailData", delegate (CancellationToken ct)
            {
                Task<MilezoEventArgs<ModelData>> result;
                using (DatabaseUnitOfWork dbTrans = this.mDbService.CreateReadable())
                {
                    // A null id yields a fresh supplier, and an id with no stored record also
                    // falls back to a fresh supplier instead of passing null on.
                    FeedSupplier feedSupplier = (id == null) ? new FeedSupplier() : this.mManager.GetData(dbTrans, id);
                    feedSupplier = (feedSupplier ?? new FeedSupplier());
                    // FarmId is overwritten with the selected farm for new and loaded suppliers
                    // alike.
                    feedSupplier.FarmId = this.mAppSettings.SelectedFarm;
                    ModelData data = new ModelData(feedSupplier);
                    List<IObjProperty> propertyListAndInit = this.GetPropertyListAndInit(feedSupplier);
                    // Applies the feed-order visibility and required rules according to the
                    // supplier's current EnableFeedOrder value before the list is returned.
                    this.UpdateEnableOrderProperty(propertyListAndInit);
                    data.Properties = propertyListAndInit.Select((IObjProperty p) =>
                    {
                        // The Select mutates each property in place, and read-only can only be
                        // added here, never removed: a property already read-only stays so, and
                        // with CanUpdate false every property becomes read-only.
                        p.Metadata.ReadOnly = p.Metadata.ReadOnly || !this.CanUpdate;
                        return p;
                    }).ToList<IObjProperty>();
                    result = base.PackageTaskResult<ModelData>(data);
                }
                return result;
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        protected override MasterDataOverviewData ConstructOverviewData(FeedSupplier model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }

        public override Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return base.PerformTask<MilezoEventArgs<List<ObjectSelectionRefObjData>>>("FeedSupplierController.GetObjSelectionRefObjData", delegate (CancellationToken ct)
            {
                Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> result;
                // The filtered path runs only when PropertyExtras holds a bool under
                // filterbyenableorder; a missing key or any other value type falls back to the
                // base selection list.
                if (this.PropertyExtras.ContainsKey("filterbyenableorder") && this.PropertyExtras["filterbyenableorder"] is bool)
                {
                    using (DatabaseUnitOfWork dbTrans = this.mDbService.CreateReadable())
                    {
                        bool filterByEnableOrder = (bool)this.PropertyExtras["filterbyenableorder"];
                        // Suppliers of the selected farm are loaded first and then filtered in
                        // memory. A null EnableFeedOrder matches neither true nor false: for
                        // example, with the filter true, suppliers stored as false or null are
                        // both left out.
                        List<FeedSupplier> models = (from d in this.mManager.GetDataQueryBySelectedFarm(dbTrans).ToList<FeedSupplier>()
                                                     where d.EnableFeedOrder != null && d.EnableFeedOrder == (bool?)filterByEnableOrder
                                                     select d).ToList<FeedSupplier>();
                        List<ObjectSelectionRefObjData> list = new List<ObjectSelectionRefObjData>();
                        foreach (FeedSupplier model in models)
                        {
                            MasterDataOverviewData masterDataOverviewData = this.ConstructOverviewData(model);
                            // Selection entries reuse the Id and Name of the overview row, so both
                            // views label a supplier the same way.
                            list.Add(new ObjectSelectionRefObjData(masterDataOverviewData.Id, masterDataOverviewData.Name));
                        }
                        result = base.PackageTaskResult<List<ObjectSelectionRefObjData>>(list);
                    }
                }
                else
                {
                    result = base.GetObjSelectionRefObjData();
                }
                return result;
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Rebuilds the detail view from a serialized ModelData&lt;FeedSupplier&gt;. Unlike
        /// GetDetailData, it keeps the deserialized FarmId and reads nothing from the database, but
        /// it applies the same feed-order and read-only rules to a fresh property list.
        /// </summary>
        public override void RestoreInstanceState(string value, out ModelData data)
        {
            ModelData<FeedSupplier> mdTmp = value.Deserialize<ModelData<FeedSupplier>>();
            data = new ModelData(mdTmp.Model);
            List<IObjProperty> propertyListAndInit = this.GetPropertyListAndInit(mdTmp.Model);
            this.UpdateEnableOrderProperty(propertyListAndInit);
            data.Properties = propertyListAndInit.Select((IObjProperty p) =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !this.CanUpdate;
                return p;
            }).ToList<IObjProperty>();
        }

        /// <summary>
        /// Marks the changed property dirty and returns the metadata ids the view should refresh.
        /// Changing the minimum order amount yields the maximum's id and vice versa, and any other
        /// property yields an empty list.
        /// </summary>
        public List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData data)
        {
            data.SetDirty(propertyMetaId);
            List<string> refeshMetaIdList = new List<string>();
            if (propertyMetaId == MinOrderAmountProperty.METADATA_ID)
            {
                refeshMetaIdList.Add(MaxOrderAmountProperty.METADATA_ID);
            }
            else if (propertyMetaId == MaxOrderAmountProperty.METADATA_ID)
            {
                refeshMetaIdList.Add(MinOrderAmountProperty.METADATA_ID);
            }
            return refeshMetaIdList;
        }

        /// <summary>
        /// Used when EnableFeedOrder changes: it clears the customer number and both order amounts,
        /// then reapplies the visibility and required flags. If any of those three properties is
        /// missing from props, nothing is cleared and the flags are not updated either.
        /// </summary>
        public void HandleEnableOrderChanged(List<IObjProperty> props)
        {
            CustomerNumberProperty customerNumProp = props.Find((IObjProperty p) => p.Metadata.Id == CustomerNumberProperty.METADATA_ID) as CustomerNumberProperty;
            MinOrderAmountProperty minAmountProp = props.Find((IObjProperty p) => p.Metadata.Id == MinOrderAmountProperty.METADATA_ID) as MinOrderAmountProperty;
            MaxOrderAmountProperty maxAmountProp = props.Find((IObjProperty p) => p.Metadata.Id == MaxOrderAmountProperty.METADATA_ID) as MaxOrderAmountProperty;
            if (customerNumProp != null && minAmountProp != null && maxAmountProp != null)
            {
                customerNumProp.Value = null;
                minAmountProp.Value = null;
                maxAmountProp.Value = null;
                this.UpdateEnableOrderProperty(props);
            }
        }

        private void UpdateEnableOrderProperty(List<IObjProperty> props)
        {
            EnableFeedOrderProperty enableFeedOrderProp = props.Find((IObjProperty p) => p.Metadata.Id == EnableFeedOrderProperty.METADATA_ID) as EnableFeedOrderProperty;
            CustomerNumberProperty customerNumProp = props.Find((IObjProperty p) => p.Metadata.Id == CustomerNumberProperty.METADATA_ID) as CustomerNumberProperty;
            MinOrderAmountProperty minAmountProp = props.Find((IObjProperty p) => p.Metadata.Id == MinOrderAmountProperty.METADATA_ID) as MinOrderAmountProperty;
            MaxOrderAmountProperty maxAmountProp = props.Find((IObjProperty p) => p.Metadata.Id == MaxOrderAmountProperty.METADATA_ID) as MaxOrderAmountProperty;
            EmailProperty emailProp = props.Find((IObjProperty p) => p.Metadata.Id == EmailProperty.METADATA_ID) as EmailProperty;
            // Nothing changes unless all five properties are present in props.
            if (enableFeedOrderProp != null && customerNumProp != null && minAmountProp != null && maxAmountProp != null && emailProp != null)
            {
                // A null BoolValue counts as disabled. For example, null or false hides the
                // customer number and both amounts and makes none of the four required, while true
                // shows the three and makes all four required.
                bool isEnable = enableFeedOrderProp.BoolValue != null && enableFeedOrderProp.BoolValue.Value;
                customerNumProp.Metadata.Visible = isEnable;
                minAmountProp.Metadata.Visible = isEnable;
                maxAmountProp.Metadata.Visible = isEnable;
                emailProp.Metadata.Required = isEnable;
                // Required is copied from the Visible flag set just above, so a hidden field is
                // never required.
                customerNumProp.Metadata.Required = customerNumProp.Metadata.Visible;
                minAmountProp.Metadata.Required = minAmountProp.Metadata.Visible;
                maxAmountProp.Metadata.Required = maxAmountProp.Metadata.Visible;
            }
        }

        /// <summary>
        /// Builds a fresh property set bound to the given model; the order in which properties are
        /// added here is the order returned.
        /// </summary>
        private List<IObjProperty> GetPropertyListAndInit(FeedSupplier model)
        {
            List<BaseObjProperty<FeedSupplier>> list = new List<BaseObjProperty<FeedSupplier>>();
            list.Add(new IdProperty());
            list.Add(new NameProperty());
            list.Add(new SelfProducedProperty());
            list.Add(new FarmIdProperty(this.mFarmManager));
            list.Add(new StreetProperty());
            list.Add(new CityProperty());
            list.Add(new RegionProperty());
            list.Add(new PostalCodeProperty());
            list.Add(new CountryProperty(this.mCountryManager));
            list.Add(new ContactPersonProperty());
            list.Add(new PhoneProperty());
            list.Add(new FaxProperty());
            list.Add(new EmailProperty());
            list.Add(new EnableFeedOrderProperty(true));
            list.Add(new CustomerNumberProperty());
            list.Add(new MinOrderAmountProperty(this.mAppSettings));
            list.Add(new MaxOrderAmountProperty(this.mAppSettings));
            list.Add(new CreatedTimeProperty(this.mFarmTimeZoneHelper));
            list.Add(new ModifiedTimeProperty(this.mFarmTimeZoneHelper));
            // Obj is assigned before Initialize so that each property initializes against this
            // model.
            foreach (BaseObjProperty<FeedSupplier> item in list)
            {
                item.Obj = model;
                item.Initialize();
            }
            // The typed list is cast to IObjProperty so that callers can look properties up by
            // metadata id without knowing their concrete types.
            return list.Cast<IObjProperty>().ToList<IObjProperty>();
        }
    }
}
