/*
 * Ties the shared visible-property adapter to turkey broiler records and only passes the model
 * data to the base constructor.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Plugins.Productions.Core.Activities;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Add
{
    class TurkeyBroilerCampylobacterAddAdapter : BaseCampylobacterAddAdapter<TurkeyBroilerCampylobacter>
    {
        public TurkeyBroilerCampylobacterAddAdapter(ModelData<TurkeyBroilerCampylobacter> datas) : base(datas)
        {
        }
    }
}
