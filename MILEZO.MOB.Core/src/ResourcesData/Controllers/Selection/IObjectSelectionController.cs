/*
 * Selection controller contract: cancel pending requests, fetch reference data asynchronously, and
 * expose CanCreate.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.ResourcesData.Controllers.Selection
{
  public interface IObjectSelectionController
  {
    void CancelAllRequests();

    Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData();

    bool CanCreate { get; }
  }
}
