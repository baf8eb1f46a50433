/*
 * Chicken broiler add screen: fixes the data and manager types of the base add fragment and
 * supplies its controller and adapter. The base class calls GetController first in OnCreate,
 * before Data is restored or created. It calls GetAdapter in OnCreateView, by which time Data has
 * been assigned.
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
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Model;
using Java.Util;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add
{
    /// <summary>
    /// فرگمنت افزودن فعالیت های انجام شده برای پرورشگاه
    /// </summary>
    internal class ChickenBroilerVaccinationAddFragment : BaseVaccinationAddFragment<ChickenBroilerVaccination, ChickenBroilerVaccinationManager>
    {
        /// <summary>
        /// این متد برای ایجاد فرگمنت استفاده می شود
        /// </summary>
        public static ChickenBroilerVaccinationAddFragment NewInstance(string locationId)
        {
            // Arguments hold only the location id, stored under the key that the base OnCreate
            // reads on a fresh start.
            var vFragment = new ChickenBroilerVaccinationAddFragment
            {
                Arguments = BaseVaccinationAddFragment<ChickenBroilerVaccination, ChickenBroilerVaccinationManager>.CreateArgument(locationId)
            };

            return vFragment;
        }

        public override BaseVaccinationController<ChickenBroilerVaccination, ChickenBroilerVaccinationManager> GetController()
        {
            // Resolved again in every OnCreate, including after recreation. The base fragment
            // relies on it for the title, the first data load, saving, property-change handling
            // and instance-state serialization.
            return AppState.Instance.Container.GetInstance<ChickenBroilerVaccinationController>();
        }

        public override BaseVaccinationAddAdapter<ChickenBroilerVaccination> GetAdapter()
        {
            // Wraps the ModelData held when the view is created. Later loads replace it through
            // the adapter's Datas setter, which UpdateUiData calls on the UI thread.
            return new ChickenBroilerVaccinationAddAdapter(Data.ModelData);
        }
    }
}
