/*
 * Builds a LayerCommercialDeadBird from an API response: common fields come through
 * DataParsingHelper, then the ids, tick and source type, and finally the reason items serialized
 * into DeadReasonValueList and unpacked at once.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds
{
    public static class LayerCommercialDeadBirdResponseDataExtensions
    {
        public static LayerCommercialDeadBird ToModel(this MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.DeadBirds.LayerCommercialDeadBirdResponseData responseData)
        {
            var result = new LayerCommercialDeadBird();
            DataParsingHelper.ParseCommonApiModel(result, responseData);
            
			result.Id = responseData.Id.ToString();
            result.LocationId = DataParsingHelper.NullableGuidToString(responseData.LocationId);
            result.FarmId = responseData.FarmId.ToString();
            result.ActivityTick = responseData.ActivityTick;
            result.MoveInId = responseData.MoveInId.ToString();
            result.SourceType = (int?)responseData.SourceType;
            result.DeadReasonValueList = responseData.Items.Serialize();
            // Fills the per-reason and general fields and InputByReason from the items before the
            // model is returned; if no item matches a reason, InputByReason stays null and
            // TotalDeath will parse the string again.
            result.ConvertDeadReasonValueListStringToObject();
 
            return result;
        }
    }
}
