/*
 * Builds a local dead-bird record from an API response, copying common fields, ids, tick and
 * source type. The response entries are serialized into DeadReasonValueList and immediately
 * unpacked, so the per-reason fields and InputByReason are filled before the record is returned.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds
{
    public static class ChickenBroilerDeadBirdResponseDataExtensions
    {
        public static ChickenBroilerDeadBird ToModel(this ChickenBroilerDeadBirdResponseData responseData)
        {
            var model = new ChickenBroilerDeadBird();

            // Runs first, so if it sets any of the properties assigned below, those assignments
            // take precedence.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.LocationId = DataParsingHelper.NullableGuidToString(responseData.LocationId);
            model.FarmId = responseData.FarmId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            model.MoveInId = responseData.MoveInId.ToString();
            // SourceType is stored as its int value.
            model.SourceType = (int)responseData.SourceType;
            model.DeadReasonValueList = responseData.Items.Serialize();
            // Must follow the Serialize call above, because it reads only DeadReasonValueList.
            model.ConvertDeadReasonValueListStringToObject();

            return model;
        }
    }
}
