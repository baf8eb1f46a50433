/*
 * Duck broiler edit screen: fixes the data and manager types of the base edit fragment and
 * supplies its controller and adapter. The controller derives from the same
 * BaseVaccinationController the add screens use. Here it is resolved from the app container by its
 * concrete duck broiler type.
 */
using Android.Views;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Core.Resources;
using Android.Content;
using MILEZO.MOB.UI.Property.UI;
using Android.Support.V7.Widget;
using Android.Runtime;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Error;
using MOB.Common.Data;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Model;
using Java.Util;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit
{
    /// <summary>
    /// فرگمنت نمایش اطلاعات فعالیتهای انجام شده برای طیور
    /// </summary>
    internal class DuckBroilerVaccinationEditFragment : BaseVaccinationEditFragment<DuckBroilerVaccination, DuckBroilerVaccinationManager>
    {
        public static DuckBroilerVaccinationEditFragment NewInstance(string id)
        {
            // Arguments are produced only by the base edit fragment's CreateArgument from the
            // record id, so this factory stores nothing else.
            var vFragment = new DuckBroilerVaccinationEditFragment
            {
                Arguments = BaseVaccinationEditFragment<DuckBroilerVaccination, DuckBroilerVaccinationManager>.CreateArgument(id)
            };

            return vFragment;
        }

        public override BaseVaccinationController<DuckBroilerVaccination, DuckBroilerVaccinationManager> GetController()
        {
            // Container lookup by the concrete controller type, returned as the generic base
            // controller that the base edit fragment expects.
            return AppState.Instance.Container.GetInstance<DuckBroilerVaccinationController>();
        }

        public override BaseVaccinationEditAdapter<DuckBroilerVaccination> GetAdapter()
        {
            // Dereferences Data to reach ModelData, so Data must already be assigned when the base
            // fragment asks for the adapter.
            return new DuckBroilerVaccinationEditAdapter(Data.ModelData);
        }
    }
}
