/*
 * Ties the shared visible-property adapter to chicken broiler records and only passes the model
 * data to the base constructor.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Plugins.Productions.Core.Activities;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Add
{
    class ChickenBroilerCampylobacterAddAdapter : BaseCampylobacterAddAdapter<ChickenBroilerCampylobacter>
    {
        public ChickenBroilerCampylobacterAddAdapter(ModelData<ChickenBroilerCampylobacter> datas) : base(datas)
        {
        }
    }
}
