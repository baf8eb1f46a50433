/*
 * Builds a local fill-level row from an API response, the reverse of the request extension.
 */
namespace MILEZO.MOB.Data.Silos.Activities.FillLevels
{
    using MILEZO.MOB.Api.Silo.Activities.FillLevels;
    using MILEZO.MOB.Data.Helper;

    public static class SiloFillLevelResponseDataExtensions
    {
        public static SiloFillLevel ToModel(this SiloFillLevelResponseData responseData)
        {
            var model = new SiloFillLevel();

            // Runs before the explicit assignments below, so Id, FarmId and the other fields set
            // afterwards overwrite anything it wrote to them.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.SiloId = responseData.SiloId.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Amount = responseData.Amount;
            model.SourceType = (int)responseData.SourceType;
            model.ActivityTick = responseData.ActivityTick;

            return model;
        }
    }
}
