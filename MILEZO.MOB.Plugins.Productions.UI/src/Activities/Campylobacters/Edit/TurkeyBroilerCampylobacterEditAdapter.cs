/*
 * Ties the campylobacter edit adapter to the turkey broiler campylobacter model, passing the model
 * data straight to the base constructor.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit
{
    using Data.Productions.TurkeyBroiler.Activities.Campylobacters;

    internal class TurkeyBroilerCampylobacterEditAdapter : BaseCampylobacterEditAdapter<TurkeyBroilerCampylobacter>
    {
        public TurkeyBroilerCampylobacterEditAdapter(MILEZO.MOB.Data.Model.ModelData<TurkeyBroilerCampylobacter> datas) :
            base(datas)
        {
        }
    }
}
