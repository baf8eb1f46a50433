/*
 * List filter for silo activities. It adds farm, silo and obsolete-state values to GetObjsParam,
 * and tags each with its query name through HttpQueryParam.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Silo.Activities
{
    public class SiloActivityGetObjsParam : GetObjsParam, IGetObsoleteObjsParam
    {
        [HttpQueryParam("farmId")]
        public string FarmId { get; set; }

        [HttpQueryParam("isObsolete")]
        public bool? IsObsolete { get; set; }

        [HttpQueryParam("siloId")]
        public string SiloId { get; set; }

        public override QueryParam Clone()
        {
            // Clone builds a fresh instance, and FillParam copies the base fields first and then
            // these three.
            var instance = new SiloActivityGetObjsParam();
            FillParam(instance);
            return instance;
        }

        protected override void FillParam(QueryParam obj)
        {
            base.FillParam(obj);

            // The type test means a target that is not a SiloActivityGetObjsParam receives only
            // the base fields.
            if (obj is SiloActivityGetObjsParam instance)
            {
                instance.FarmId = FarmId;
                instance.IsObsolete = IsObsolete;
                instance.SiloId = SiloId;
            }
        }
    }
}
