/*
 * Holds a single settable flag, PotentialFarmReselect, with no behavior.
 */
namespace MILEZO.MOB.Data.Sync
{
    public class GetChangesFromServerData
    {
        public bool PotentialFarmReselect { get; set; }

        public GetChangesFromServerData()
        {

        }
    }
}
