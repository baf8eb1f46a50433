/*
 * Declares the app-level selection state: the user's chosen organization and farm, read and
 * written through a caller-supplied database unit of work. It also covers automatic selection, a
 * check for whether reselection is needed with an event when the chosen farm is gone, and
 * sign-out.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Organizations;
using MOB.Common.DB;
using SQLite;
using System;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.App
{
  public interface IMilezoAppService
  {
    event EventHandler<EventArgs> SelectedFarmNotAvailable;

    void ClearSelectedFarm(DatabaseUnitOfWork writableDb);

    Organization GetSelectedOrganization(DatabaseUnitOfWork readableDb);

    void SetSelectedOrganization(DatabaseUnitOfWork writableDb, string organizationId);

    bool HasSelectedFarm { get; }

    Farm GetSelectedFarm(DatabaseUnitOfWork readableDb);

    void SetSelectedFarm(DatabaseUnitOfWork writableDb, Farm farm);

    void SetSelectedFarm(DatabaseUnitOfWork writableDb, string farmId);

    void SelectFarmAutomatically(DatabaseUnitOfWork writableDb);

    bool IsSingleFarm(DatabaseUnitOfWork readableDb);

    void CheckIsReselectFarmNeeded(DatabaseUnitOfWork writableDb);

    Task<MilezoEventArgs> SignOut();
  }
}
