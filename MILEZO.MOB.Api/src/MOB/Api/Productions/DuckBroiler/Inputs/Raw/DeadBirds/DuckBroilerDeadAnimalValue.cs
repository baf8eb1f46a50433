/*
 * Holds one death-reason and count pair, the item type of the duck dead-bird request and response
 * lists.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V2.DeadAnimal;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds
{
    public class DuckBroilerDeadAnimalValue : IDuckDeadAnimalValue
    {
        public DeathReason DeathReason { get; set; }
        public int DeathCount { get; set; }
    }
}
