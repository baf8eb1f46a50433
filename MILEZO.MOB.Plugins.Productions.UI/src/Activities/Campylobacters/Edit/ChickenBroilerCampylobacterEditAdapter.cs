/*
 * Ties the campylobacter edit adapter to the chicken broiler campylobacter model, passing the
 * model data straight to the base constructor.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit
{
    using Data.Productions.ChickenBroiler.Activities.Campylobacters;

    internal class ChickenBroilerCampylobacterEditAdapter : BaseCampylobacterEditAdapter<ChickenBroilerCampylobacter>
    {
        public ChickenBroilerCampylobacterEditAdapter(MILEZO.MOB.Data.Model.ModelData<ChickenBroilerCampylobacter> datas) :
            base(datas)
        {
        }
    }
}
