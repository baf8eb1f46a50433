/*
 * One item of a dead bird record, counting the birds of one gender that died for one reason.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.DeadAnimal;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds
{
    public class TurkeyBroilerDeadAnimalValue : ITurkeyDeadAnimalValue
    {
        public Gender Gender { get; set; }
        public DeathReason DeathReason { get; set; }
        public int DeathCount { get; set; }
    }
}
