/*
 * One dead-bird tally line, pairing a DeathReason with the number of birds counted for it;
 * dead-bird requests and responses carry a collection of these.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.DeadAnimal;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.DeadBirds
{
    public class ChickenBroilerDeadAnimalValue : IBroilerDeadAnimalValue
    {
        public DeathReason DeathReason { get; set; }

        public int DeathCount { get; set; }
    }
}
