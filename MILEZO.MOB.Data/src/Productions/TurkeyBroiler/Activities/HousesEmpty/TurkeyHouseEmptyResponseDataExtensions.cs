/*
 * Maps a server house-empty response to the local model. Unlike the other mappers here,
 * ParseCommonApiModel runs first, so the ids, tick and source type assigned after it overwrite
 * anything it set. SourceType is cast from the response type to int.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty
{
    public static class TurkeyHouseEmptyResponseDataExtensions
    {
        public static TurkeyBroilerHouseEmpty ToModel(this TurkeyBroilerHouseEmptyResponseData responseData)
        {
            var obj = new TurkeyBroilerHouseEmpty();
            DataParsingHelper.ParseCommonApiModel(obj, responseData);
            obj.Id = responseData.Id.ToString();
            obj.LocationId = responseData.LocationId.ToString();
            obj.FarmId = responseData.FarmId.ToString();
            obj.ActivityTick = responseData.ActivityTick;
            obj.MoveInId = responseData.MoveInId.ToString();
            obj.SourceType = (int)responseData.SourceType;

            return obj;
        }
    }
}
