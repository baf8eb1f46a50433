/*
 * Turns a local FarmVisit into the request shape sent to the API. String ids become Guids, and the
 * creation and modification ticks are copied across unchanged.
 */
using MILEZO.MOB.Api.Farm.Activities.Visits;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System;

namespace MILEZO.MOB.Data.Farms.Activities.Visits
{
  public static class FarmVisitRequestDataExtensions
  {
    public static FarmVisitRequestData ToApiModel(this FarmVisit requestData)
    {
      // Guid.Parse throws if Id is null or not in Guid format, while FarmId goes through the
      // nullable-Guid helper instead.
      var apiModel = new FarmVisitRequestData
      {
        Id = Guid.Parse(requestData.Id),
        FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
        ActivityTick = requestData.ActivityTick,
        Description = requestData.Description
      };

      apiModel.Ctime = requestData.CreatedTime;
      apiModel.Mtime = requestData.ModifiedTime;

      return apiModel;
    }
  }
}
