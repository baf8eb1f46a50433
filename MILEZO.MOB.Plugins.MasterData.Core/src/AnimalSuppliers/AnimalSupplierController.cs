/*
 * Supplies the bird-supplier master data screen with its title, its overview rows and the option
 * list for choosing a supplier elsewhere. The base master data controller does the shared work;
 * this class only sets the title, maps a supplier to an id/name pair and overrides how the
 * selection list is built. The selection list is loaded inside a readable data unit, limited to
 * the farm selected in the application settings, and each supplier is mapped through the same
 * overview mapping used for the overview list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.MasterData.Core.AnimalSuppliers
{
    public class AnimalSupplierController : BaseMasterDataController<AnimalSupplier,
        AnimalSupplierManager>
    {
        public override string Title => MasterDataStrings.BirdSupplier;

        public AnimalSupplierController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,
                                        AnimalSupplierManager manager, ApplicationSettings appSettings)
            : base(dbService, schedulerProvider, manager, appSettings) { }

        public override
            Task<MilezoEventArgs<List<MILEZO.MOB.Core.ResourcesData.Controllers.Selection.ObjectSelectionRefObjData>>>
            GetObjSelectionRefObjData()
        {
            return PerformTask<
                MilezoEventArgs<List<MILEZO.MOB.Core.ResourcesData.Controllers.Selection.ObjectSelectionRefObjData>>>(
                nameof(AnimalSupplierController) + "." + nameof(GetObjSelectionRefObjData),
                ct =>
                {
                    using (var dataUnit = mDbService.CreateReadable())
                    {
                        var dataList = mManager.GetDataQueryBySelectedFarm(dataUnit).ToList();

                        var refObjs = new List<MILEZO.MOB.Core.ResourcesData.Controllers.Selection.ObjectSelectionRefObjData>();
                        // The first entry has an empty id and the label "-", so a field that uses
                        // this list can be left without a supplier. With two suppliers, for
                        // example, the list holds three entries, and the "-" entry is always
                        // first.
                        refObjs.Add(
                            new MILEZO.MOB.Core.ResourcesData.Controllers.Selection.ObjectSelectionRefObjData(string.Empty,
                                "-"));
                        // The remaining entries keep the order returned by the manager's query.
                        // Their id and name come from ConstructOverviewData, so they match what
                        // the overview shows for each supplier.
                        foreach (var c in dataList)
                        {
                            var v = ConstructOverviewData(c);
                            refObjs.Add(new MILEZO.MOB.Core.ResourcesData.Controllers.Selection.ObjectSelectionRefObjData(v.Id,
                                v.Name));
                        }

                        return
                            PackageTaskResult(refObjs);
                    }
                });
        }

        protected override MasterDataOverviewData ConstructOverviewData(AnimalSupplier model)
        {
            return new MasterDataOverviewData(model.Id, model.Name);
        }
    }
}
