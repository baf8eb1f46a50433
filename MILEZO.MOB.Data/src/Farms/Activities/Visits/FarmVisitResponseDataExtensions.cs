/*
 * Builds a local FarmVisit from an API response. The common parsing helper fills the shared fields
 * first, then the visit's own fields are copied, with Guids turned into strings.
 */
using MILEZO.MOB.Api.Farm.Activities.Visits;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Farms.Activities.Visits
{
  public static class FarmVisitResponseDataExtensions
  {
    public static FarmVisit ToModel(this FarmVisitResponseData responseData)
    {
      var model = new FarmVisit();
      DataParsingHelper.ParseCommonApiModel(model, responseData);

      // These assignments run after ParseCommonApiModel, so they replace any value it put in the
      // same fields.
      model.Id = responseData.Id.ToString();
      model.FarmId = responseData.FarmId.ToString();
      model.ActivityTick = responseData.ActivityTick;
      model.Description = responseData.Description;

      return model;
    }
  }
}
