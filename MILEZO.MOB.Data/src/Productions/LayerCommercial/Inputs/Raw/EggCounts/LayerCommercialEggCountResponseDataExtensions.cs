/*
 * Turns an API response record into a local egg count row and fills its count properties straight
 * away.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts
{
    public static class LayerCommercialEggCountResponseDataExtensions
    {
        public static LayerCommercialEggCount ToModel(this LayerCommercialEggCountResponseData responseData)
        {
            var result = new LayerCommercialEggCount();
            // Runs before the assignments below, so those assignments overwrite any of the same
            // fields it sets.
            result.ParseCommonApiModel(responseData);

            result.Id = responseData.Id.ToString();
            result.LocationId = DataParsingHelper.NullableGuidToString(responseData.LocationId);
            result.FarmId = responseData.FarmId.ToString();
            result.ActivityTick = responseData.ActivityTick;
            // MoveInId is converted with ToString directly, unlike LocationId, which goes through
            // the nullable helper.
            result.MoveInId = responseData.MoveInId.ToString();
            result.EggCountValueList = responseData.Items.Serialize();
            // Parsing here sets the count properties and InputByClassification from the new list.
            // Totals read later need no further parse unless no entry was recognised.
            result.ConvertEggCountValueListStringToObject();

            return result;
        }
    }
}
