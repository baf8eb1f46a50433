/*
 * Version 2 dead-animal metadata, reusing BroilerDeadBirdObjectInfo without changes.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.DeadBird;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.DeadAnimal
{
    public class BroilerDeadAnimalObjectInfoV2 : BroilerDeadBirdObjectInfo
    {
    }
}
