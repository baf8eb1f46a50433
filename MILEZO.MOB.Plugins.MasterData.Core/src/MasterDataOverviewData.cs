/*
 * Holds the id and display name of one master data record, as listed in overview and selection
 * lists.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core
{
    public class MasterDataOverviewData
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public MasterDataOverviewData(string id, string name)
        {
            Id = id;
            Name = name;
        }
    }
}
