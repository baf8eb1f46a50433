/*
 * Builds the selectable users of the selected organization as id and display-name pairs.
 * GetObjSelectionRefObjData loads the organization's users and the selected farm's members through
 * one readable unit of work. It keeps every user, or, when FilterByFarm is set, only users
 * referenced by some member's OrganizationUserId. Each kept user is named through GetDataName, and
 * the list is wrapped with PackageTaskResult.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Farms.Members;
using MILEZO.MOB.Data.OrganizationUsers;
using SimpleInjector;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Selection
{
    public class OrganizationUserSelectionController : CoreController, IObjectSelectionController
    {
        #region Properties, Indexers

        public bool CanCreate => false;

        /// <summary>
        /// False by default, which lists all organization users regardless of farm membership.
        /// </summary>
        public bool FilterByFarm { get; set; }

        private readonly IDatabaseService mDbService;
        private readonly OrganizationUserManager mOrganizationUserManager;
        private readonly FarmMemberManager mFarmMemberManager;

        #endregion

        #region Constructor

        public OrganizationUserSelectionController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, OrganizationUserManager organizationUserManager,
            FarmMemberManager farmMemberManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mOrganizationUserManager = organizationUserManager;
            mFarmMemberManager = farmMemberManager;
        }

        #endregion

        #region Methods

        public Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask(nameof(OrganizationUserSelectionController) + "." + nameof(GetObjSelectionRefObjData),
            ct => {
                using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
                {
                    List<ObjectSelectionRefObjData> refObjData = new List<ObjectSelectionRefObjData>();

                    List<OrganizationUser> ous = mOrganizationUserManager.GetDataQueryBySelectedOrganization(uow).ToList();
                    // Members are loaded whether or not FilterByFarm is set. The loop below checks
                    // them with Any for each user, so the cost grows with users times members.
                    List<FarmMember> farmMembers = mFarmMemberManager.GetDataQueryBySelectedFarm(uow).ToList();

                    foreach (OrganizationUser ou in ous)
                    {
                        // The check short-circuits, so when FilterByFarm is false the member
                        // lookup is skipped.
                        if (!FilterByFarm || farmMembers.Any(m => m.OrganizationUserId == ou.Id))
                        {
                            refObjData.Add(new ObjectSelectionRefObjData(ou.Id, GetDataName(ou)));
                        }
                    }

                    return PackageTaskResult(refObjData);
                }
            });
        }

        /// <summary>
        /// Picks the display name. It uses first and last name when a first name exists, otherwise
        /// the last name alone, otherwise Email, which is returned as is even if null or empty.
        /// </summary>
        private string GetDataName(OrganizationUser obj)
        {
            if (!string.IsNullOrEmpty(obj.FirstName))
            {
                // LastName is not checked here, so FirstName "Ann" with a null LastName gives "Ann
                // " with a trailing space.
                return $"{ obj.FirstName } { obj.LastName }";
            }
            if (!string.IsNullOrEmpty(obj.LastName))
            {
                return obj.LastName;
            }
            return obj.Email;
        }

        /// <summary>
        /// Forwards the interface's cancel call to the inherited CancelAllRequests.
        /// </summary>
        void IObjectSelectionController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }

        #endregion
    }
}
