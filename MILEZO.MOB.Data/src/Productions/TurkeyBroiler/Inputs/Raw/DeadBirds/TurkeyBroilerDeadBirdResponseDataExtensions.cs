/*
 * Turns a dead-bird daily input from the API into the local model, storing its Items as a
 * serialized string that ToApiModel later deserializes back.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds
{
    public static class TurkeyBroilerDeadBirdResponseDataExtensions
    {
        public static TurkeyBroilerDeadBird ToModel(this TurkeyBroilerDeadBirdResponseData responseData)
        {
            var turkeyBroilerDeadBird = new TurkeyBroilerDeadBird();

            DataParsingHelper.ParseCommonApiModel(turkeyBroilerDeadBird, responseData);

            turkeyBroilerDeadBird.Id = responseData.Id.ToString();
            // LocationId goes through the nullable helper, while MoveInId is converted with
            // ToString.
            turkeyBroilerDeadBird.LocationId = DataParsingHelper.NullableGuidToString(responseData.LocationId);
            turkeyBroilerDeadBird.FarmId = responseData.FarmId.ToString();
            turkeyBroilerDeadBird.ActivityTick = responseData.ActivityTick;
            turkeyBroilerDeadBird.MoveInId = responseData.MoveInId.ToString();
            turkeyBroilerDeadBird.SourceType = (int)responseData.SourceType;
            turkeyBroilerDeadBird.DeadReasonValueList = responseData.Items.Serialize();
            // Called only after DeadReasonValueList is assigned, so it runs on the string just
            // serialized from Items.
            turkeyBroilerDeadBird.ConvertDeadReasonValueListStringToObject();

            return turkeyBroilerDeadBird;
        }
    }
}
