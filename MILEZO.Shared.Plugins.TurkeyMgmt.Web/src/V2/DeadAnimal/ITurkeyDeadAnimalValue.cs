/*
 * One entry of a dead animal record: gender, death reason and number of deaths.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.DeadAnimal
{
    public interface ITurkeyDeadAnimalValue
    {
        Gender Gender { get; set; }

        DeathReason DeathReason { get; set; }

        int DeathCount { get; set; }
    }
}
