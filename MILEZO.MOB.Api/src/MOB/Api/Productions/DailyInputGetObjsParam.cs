/*
 * Query parameters for reading daily inputs, adding location, measurement type and activity tick
 * filters to GetObsFarmObjsParam; Clone builds a new instance and FillParam copies the base values
 * first, then these three.
 */
using MOB.Common.Http;
using MILEZO.MOB.Api.Param;

namespace MILEZO.MOB.Api.Productions
{
    public class DailyInputGetObjsParam : GetObsFarmObjsParam
    {
        [HttpQueryParam("locationid")]
        public string LocationId { get; set; }

        [HttpQueryParam("measurementtype")]
        public int? MeasurementType { get; set; }

        [HttpQueryParam("activitytick")]
        public long? ActivityTick { get; set; }

        public override QueryParam Clone()
        {
            var obj = new DailyInputGetObjsParam();
            this.FillParam(obj);
            return obj;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);

            // If the target is some other QueryParam type, only the base values are copied and
            // these three filters are not.
            if (obj is DailyInputGetObjsParam param)
            {
                // All three are strings or nullable value types, so the clone shares nothing it
                // could change in the source.
                param.LocationId = this.LocationId;
                param.MeasurementType = this.MeasurementType;
                param.ActivityTick = this.ActivityTick;
            }
        }
    }
}
