/*
 * Serves component master data. It builds the detail form, builds the selection list (optionally
 * filtered by feed supplier) and keeps the dependent form fields consistent with the category and
 * feed supplier values. The detail form and the two change handlers all go through the same
 * helpers that set which properties are visible and required. The change handlers are public, so
 * the caller can rerun these rules on the property list whenever the user edits the category or
 * the feed supplier.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.Components.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.MasterData.Core.Components
{
    public class ComponentController : BaseMasterDataController<Component,
        ComponentManager>
    {
        public override string Title => MasterDataStrings.Component;

        public ComponentController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
                                   ComponentManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings)
        {
        }

        protected override MasterDataOverviewData ConstructOverviewData(Component model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }

        // --  Internal interface implementation  ------------------------------

        public override Task<MilezoEventArgs<ModelData>> GetDetailData(string id = null)
        {
            // A null id opens an empty new component. Any other id loads the existing component
            // inside a readable data unit.
            return PerformTask<MilezoEventArgs<ModelData>>(nameof(ComponentController) + "." + nameof(GetDetailData),
                                                        ct =>
                                                        {
                                                            using (var dataUnit = mDbService.CreateReadable())
                                                            {
                                                                var c = id == null
                                                                    ? new Component()
                                                                    : mManager.GetData(dataUnit, id);
                                                                // The farm id is set to the currently selected farm
                                                                // for new and loaded components alike, so a
                                                                // component is always edited under the farm selected
                                                                // in the settings.
                                                                c.FarmId = mAppSettings.SelectedFarm;
                                                                var data = new ModelData(c);
                                                                var propList = mManager.GetPropertyListAndInit(
                                                                    c);

                                                                // The manager first creates and initialises the
                                                                // property list for the component. Then the
                                                                // visibility, required and read-only rules are
                                                                // applied to it, before the list is attached to the
                                                                // returned data.
                                                                data.Properties = UpdateGetProperties(propList);
                                                                return
                                                                    PackageTaskResult(data);
                                                            }
                                                        });
        }

        public override Task<MilezoEventArgs<List<MILEZO.MOB.Core.ResourcesData.Controllers.Selection.ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask<
                MilezoEventArgs<List<MILEZO.MOB.Core.ResourcesData.Controllers.Selection.ObjectSelectionRefObjData>>>(
                nameof(ComponentController) + "." + nameof(GetObjSelectionRefObjData),
                ct =>
                {
                    // Retrieve component list filtered by feed supplier (if provided)
                    if (PropertyExtras.ContainsKey("filterbyfeedsupplier") &&
                        PropertyExtras["filterbyfeedsupplier"] is string)
                    {
                        using (var dataUnit = mDbService.CreateReadable())
                        {
                            // The filter applies only when the "filterbyfeedsupplier" extra is
                            // present and holds a string. In that case only components whose
                            // FeedSupplierId exactly equals that string are kept. The match runs
                            // in memory, after the farm-limited query has been materialised.
                            var filterByFeedSupplier = (string)PropertyExtras["filterbyfeedsupplier"];
                            var dataList = mManager.GetDataQueryBySelectedFarm(dataUnit)
                                                   .ToList()
                                                   .FindAll(d => d.FeedSupplierId == filterByFeedSupplier);
                            // Unlike the supplier list, no empty "-" entry is added, so a filter
                            // that matches no component gives an empty list.
                            var refObjs =
                                new List<MILEZO.MOB.Core.ResourcesData.Controllers.Selection.ObjectSelectionRefObjData>();
                            foreach (var c in dataList)
                            {
                                var v = ConstructOverviewData(c);
                                refObjs
                                    .Add(new MILEZO.MOB.Core.ResourcesData.Controllers.Selection.ObjectSelectionRefObjData(
                                             v.Id, v.Name));
                            }

                            return PackageTaskResult(refObjs);
                        }
                    }

                    // Fallback, if no feed supplier is provided
                    return base.GetObjSelectionRefObjData();
                });
        }

        // --  Private Helper Methods  -----------------------------------------

        private List<IObjProperty> UpdateGetProperties(List<IObjProperty> props)
        {
            // The category and feed supplier rules run first, and then the read-only flag is set
            // last over every property.
            UpdateCategoryProperty(props);
            UpdateFeedSupplierProperty(props);

            props = props.Select(p =>
                                 {
                                     // A property that is already read-only stays read-only. Any
                                     // other property becomes read-only when the user lacks update
                                     // rights, so the whole form is locked when CanUpdate is
                                     // false.
                                     p.Metadata.ReadOnly = p.Metadata.ReadOnly || !CanUpdate;
                                     return p;
                                 }
                ).ToList();

            return props;
        }

        private void UpdateCategoryProperty(List<IObjProperty> props)
        {
            // Set visibility of dependent properties for percentage of wheat and 
            // coccidiostat depending on the category - is coccidiostat category
            var category = props.Find(p => p.Metadata.Id == CategoryProperty.METADATA_ID) as CategoryProperty;
            var percentageOfWheat =
                props.Find(p => p.Metadata.Id == PercentageOfWheatProperty.METADATA_ID) as PercentageOfWheatProperty;
            var coccidiostat =
                props.Find(p => p.Metadata.Id == CoccidiostatProperty.METADATA_ID) as CoccidiostatProperty;
            // Nothing changes unless all three properties are present in the list.
            if (category != null && percentageOfWheat != null && coccidiostat != null)
            {
                // The wheat percentage and coccidiostat fields are shown only when the category
                // holds the Additive value. An unset category therefore hides both fields.
                var visibleVal = category.EnumValue.HasValue &&
                                 category.EnumValue.Value == Shared.Plugins.Main.Component.Category.Additive;
                percentageOfWheat.Metadata.Visible = visibleVal;
                coccidiostat.Metadata.Visible = visibleVal;
                // Required is copied from Visible, so it must be set after the visibility. A
                // hidden field is then never required.
                percentageOfWheat.Metadata.Required = percentageOfWheat.Metadata.Visible;
                coccidiostat.Metadata.Required = coccidiostat.Metadata.Visible;
            }
        }

        private void UpdateFeedSupplierProperty(List<IObjProperty> props)
        {
            // Feed supplier product number is required whenever a feed supplier has been selected
            var feedSupplier =
                props.Find(p => p.Metadata.Id == FeedSupplierIdProperty.METADATA_ID) as FeedSupplierIdProperty;
            var productNumber =
                props.Find(p => p.Metadata.Id == ProductNumberProperty.METADATA_ID) as ProductNumberProperty;
            if (feedSupplier != null && productNumber != null)
            {
                // For example, a feed supplier value of "" or null makes the product number
                // optional, and any non-empty supplier id makes it required. The rule is skipped
                // if either property is missing from the list.
                productNumber.Metadata.Required = !string.IsNullOrEmpty(feedSupplier.Value);
            }
        }

        public void HandleCategoryChanged(List<IObjProperty> props)
        {
            // Set visibility of dependent properties for percentage of wheat and 
            // coccidiostat depending on the category - is coccidiostat category
            var category = props.Find(p => p.Metadata.Id == CategoryProperty.METADATA_ID) as CategoryProperty;
            var percentageOfWheat =
                props.Find(p => p.Metadata.Id == PercentageOfWheatProperty.METADATA_ID) as PercentageOfWheatProperty;
            var coccidiostat =
                props.Find(p => p.Metadata.Id == CoccidiostatProperty.METADATA_ID) as CoccidiostatProperty;
            if (category != null && percentageOfWheat != null && coccidiostat != null)
            {
                // Both dependent values are cleared before the visibility is recomputed, so a
                // value entered under the previous category is not carried over.
                percentageOfWheat.Value = null;
                coccidiostat.Value = null;
                UpdateCategoryProperty(props);
            }
        }

        public void HandleFeedSupplierChanged(List<IObjProperty> props)
        {
            // This reruns the product number rule after the feed supplier changes, so the required
            // flag follows the new value.
            UpdateFeedSupplierProperty(props);
        }
    }
}
