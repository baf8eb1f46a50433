/*
 * Supplies the country list for a generic object-selection screen by reading every country from
 * the country manager on the medium-priority scheduler and turning each into an id and display
 * pair. The screen is read-only, so create, update and delete all report false.
 */
using MILEZO.MOB.Common;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Countries;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.Selection
{
	public class CountrySelectionController : CoreController, IObjectSelectionController
	{
		private readonly CountryManager mCountryManager;

		public bool CanCreate { get { return false; } }

		public bool CanUpdate { get { return false; } }

		public bool CanDelete { get { return false; } }

		public CountrySelectionController(ITaskSchedulerProvider schedulerProvider, CountryManager countryManager) : base(schedulerProvider.MediumPriorityScheduler)
		{
			mCountryManager = countryManager;
		}

		public Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
		{
			return PerformTask<MilezoEventArgs<List<ObjectSelectionRefObjData>>>("CountrySelectionController.GetObjSelectionRefObjData", ct =>
			{
				var rtn = new List<ObjectSelectionRefObjData>();
				foreach (var obj in mCountryManager.GetAllData())
				{
					rtn.Add(new ObjectSelectionRefObjData(obj.Id, obj.Display));
				}
				return PackageTaskResult(rtn);
			});
		}

		/// <summary>
		/// This explicit interface member forwards to the base controller's CancelAllRequests, so
		/// callers that only hold the selection interface can still cancel this controller's
		/// requests.
		/// </summary>
		void IObjectSelectionController.CancelAllRequests()
		{
			base.CancelAllRequests();
		}
	}
}
