/*
 * Builds a local dead-bird record from an API response. ParseCommonApiModel fills the shared
 * fields first, and any of them assigned afterwards takes the later value. Items are serialized
 * into DeadReasonValueList and then parsed straight back, so the per-reason fields and
 * InputByReason are set before the model is returned.
 */
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds
{
    public static class DuckBroilerDeadBirdResponseDataExtensions
    {
        // 從 api model 轉換成 view model，給 api manager layer 用的
        public static DuckBroilerDeadBird ToModel(this DuckBroilerDeadBirdResponseData responseData)
        {
            var model = new DuckBroilerDeadBird();
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.LocationId = DataParsingHelper.NullableGuidToString(responseData.LocationId);
            model.FarmId = responseData.FarmId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            model.MoveInId = responseData.MoveInId.ToString();
            model.SourceType = (int)responseData.SourceType;
            model.DeadReasonValueList = ObjectToJsonExtensions.Serialize(responseData.Items);
            model.ConvertDeadReasonValueListStringToObject();
            return model;
        }
    }
}
