/*
 * Builds the list of curve profiles offered for selection, as id and name pairs.
 * GetObjSelectionRefObjData runs its work through the inherited PerformTask and opens a readable
 * unit of work. It reads a UI setting that decides whether profiles whose FarmId is the all-zero
 * Guid join those of the selected farm. It then narrows the name-sorted list by the optional
 * ProdType and IsCagedLocation filters and wraps the pairs with PackageTaskResult.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Enums;
using SimpleInjector;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Selection
{
    public class CurveProfileSelectionController : CoreController, IObjectSelectionController
    {
        #region Properties, Indexers

        /// <summary>
        /// Create, update and delete are all reported as unavailable, so this controller only
        /// serves reads.
        /// </summary>
        public bool CanCreate => false;

        public bool CanUpdate => false;

        public bool CanDelete => false;

        /// <summary>
        /// Optional filter, where null keeps every production type. The task body reads it when it
        /// runs, not when the call starts.
        /// </summary>
        public ProductionType? ProdType { get; set; }

        /// <summary>
        /// Null skips the environment filter. True and false each keep a different set of
        /// EnvironmentType values, shown below.
        /// </summary>
        public bool? IsCagedLocation { get; set; }

        private readonly IDatabaseService mDbService;
        private readonly CurveProfileManager mCurveProfileManager;
        private readonly ApplicationSettings mAppSettings;
        private readonly UiSettingManager mUiSettingManager;

        #endregion

        #region Constructor

        public CurveProfileSelectionController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, CurveProfileManager curveProfileManager, UiSettingManager uiSettingManager, ApplicationSettings appSettings) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mCurveProfileManager = curveProfileManager;
            mUiSettingManager = uiSettingManager;
            mAppSettings = appSettings;
        }

        #endregion

        #region Methods

        public Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask(nameof(CurveProfileSelectionController) + "." + nameof(GetObjSelectionRefObjData),
            ct => {
                using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
                {
                    List<ObjectSelectionRefObjData> refObjData = new List<ObjectSelectionRefObjData>();

                    bool hideSystemCurveProfile = false;
                    UiSetting uiSetting = mUiSettingManager.GetHideSystemCurveProfileData(uow);
                    if (uiSetting != null)
                    {
                        // Only the exact string "true" hides those profiles. "True", "1" or a
                        // missing setting all leave hideSystemCurveProfile false.
                        hideSystemCurveProfile = uiSetting.DataValue == "true";
                    }

                    List<CurveProfile> curveProfiles = new List<CurveProfile>();
                    if (hideSystemCurveProfile)
                    {
                        curveProfiles = mCurveProfileManager.GetAllQuery(uow)
                                                            .Where(c => c.FarmId == mAppSettings.SelectedFarm)
                                                            .OrderBy(i => i.Name).ToList();

                    }
                    else
                    {
                        // FarmId is held as a string, so the all-zero Guid is compared in its
                        // default string form.
                        string emptyGuid = System.Guid.Empty.ToString();
                        curveProfiles = mCurveProfileManager.GetAllQuery(uow)
                                                            .Where(c => c.FarmId == mAppSettings.SelectedFarm || c.FarmId == emptyGuid)
                                                            .OrderBy(i => i.Name).ToList();
                    }
                    
                    if (ProdType != null)
                    {
                        // This filter runs in memory on the already sorted list, so name order is
                        // kept. For example, a ProdType whose int value is 2 keeps only profiles
                        // with ProductionType 2.
                        curveProfiles = curveProfiles.Where(i => i.ProductionType == (int)ProdType.Value).ToList();
                    }

                    if (IsCagedLocation.HasValue)
                    {
                        if (IsCagedLocation.Value)
                        {
                            // EnvironmentType 0 survives both branches. A caged location keeps 1
                            // and 0, and a non-caged one keeps 2 and 0.
                            curveProfiles = curveProfiles.Where(i => i.EnvironmentType == 1 || i.EnvironmentType == 0).ToList();
                        }
                        else
                        {
                            curveProfiles = curveProfiles.Where(i => i.EnvironmentType == 2 || i.EnvironmentType == 0).ToList();
                        }
                    }

                    foreach (CurveProfile location in curveProfiles)
                    {
                        refObjData.Add(new ObjectSelectionRefObjData(location.Id, location.Name));
                    }

                    return PackageTaskResult(refObjData);
                }
            });
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the inherited CancelAllRequests.
        /// </summary>
        void IObjectSelectionController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }

        #endregion
    }
}
