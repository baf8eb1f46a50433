/*
 * Defines the response shape for a turkey gender split: the farm, location and activity tick it
 * belongs to, plus NumberOfFemale as a non-nullable count.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.SplitGender;
using MILEZO.Shared.Production.SplitGender;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.SplitGenders {
    public class TurkeyBroilerSplitGenderResponseData : BaseResponseDto, ISplitGenderResponseDto
    {
        public System.Guid Id { get; set; }
        public System.Guid FarmId { get; set; }
        public System.Guid LocationId { get; set; }
        public long ActivityTick { get; set; }
        public int NumberOfFemale { get; set; }
    }

}
