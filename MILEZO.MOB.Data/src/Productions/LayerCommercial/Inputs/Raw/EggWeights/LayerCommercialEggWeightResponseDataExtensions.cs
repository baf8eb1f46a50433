/*
 * Builds a local egg-weight record from an API response. The shared helper fills common fields
 * first, so the explicit assignments after it win for any field both touch. Ids become strings
 * through ToString, while the nullable LocationId goes through the helper.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights
{
    public static class LayerCommercialEggWeightResponseDataExtensions
    {
        public static LayerCommercialEggWeight ToModel(this LayerCommercialEggWeightResponseData responseData)
        {
            var eggWeight = new LayerCommercialEggWeight();

            DataParsingHelper.ParseCommonApiModel(eggWeight, responseData);

            eggWeight.Id = responseData.Id.ToString();
            eggWeight.LocationId = DataParsingHelper.NullableGuidToString(responseData.LocationId);
            eggWeight.FarmId = responseData.FarmId.ToString();
            eggWeight.ActivityTick = responseData.ActivityTick;
            eggWeight.NumOfWeighedEggs = responseData.NumOfWeighedEggs;
            eggWeight.TotalWeight = responseData.TotalWeight;
            return eggWeight;
        }
    }
}
