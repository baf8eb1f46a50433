/*
 * List filter for silo logs with the same farm, silo and obsolete query values as the activity
 * filter, plus copy support for Clone.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Silo.Logs
{
    public class SiloLogGetObjsParam : GetObjsParam, IGetObsoleteObjsParam
    {
        [HttpQueryParam("farmId")]
        public string FarmId { get; set; }

        [HttpQueryParam("isObsolete")]
        public bool? IsObsolete { get; set; }

        [HttpQueryParam("siloId")]
        public string SiloId { get; set; }

        public override QueryParam Clone()
        {
            var instance = new SiloLogGetObjsParam();
            // FillParam copies the base GetObjsParam fields and then the three log-specific ones
            // onto the new instance.
            FillParam(instance);
            return instance;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);

            // A target of another QueryParam type gets only the base copy.
            if (obj is SiloLogGetObjsParam instance)
            {
                instance.FarmId = FarmId;
                instance.IsObsolete = IsObsolete;
                instance.SiloId = SiloId;
            }
        }
    }
}
