/*
 * Request values for the turkey split gender activity, sent with the fields inherited from
 * BaseSyncRequestData: location, activity tick and female count, each nullable so it can be left
 * unset.
 */
using System;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.SplitGender;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Production.SplitGender;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.SplitGenders
{
    public class TurkeyBroilerSplitGenderRequestData : BaseSyncRequestData, ISplitGenderRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }

        public int? NumberOfFemale { get; set; }
    }
}
