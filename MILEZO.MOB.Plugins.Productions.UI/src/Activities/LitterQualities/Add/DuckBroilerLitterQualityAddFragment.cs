/*
 * Supplies the duck and turkey variants of the add fragment. Each NewInstance packs the location
 * id into arguments with the base CreateArgument. GetController resolves the species controller
 * from the application container, and GetAdapter wraps the current Data.ModelData in the matching
 * adapter. The base calls GetController in OnCreate and GetAdapter in OnCreateView, so Data is
 * already set when the adapter is built.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Plugins.Productions.Core.Activities.LitterQualities;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Add
{
    class DuckBroilerLitterQualityAddFragment : BaseLitterQualityAddFragment<DuckBroilerLitterQuality, DuckBroilerLitterQualityManager>
    {
        /// <summary>
        /// Arguments are attached before the fragment is shown, so the base OnCreate can read the
        /// location id on a fresh start.
        /// </summary>
        public static DuckBroilerLitterQualityAddFragment NewInstance(string locationId)
        {
            var args = BaseLitterQualityAddFragment<DuckBroilerLitterQuality, DuckBroilerLitterQualityManager>.CreateArgument(locationId);
            var fragment = new DuckBroilerLitterQualityAddFragment
            {
                Arguments = args
            };
            return fragment;
        }

        public override BaseLitterQualityController<DuckBroilerLitterQuality, DuckBroilerLitterQualityManager> GetController()
        {
            // Each call asks the container for the controller; the base calls this once per
            // OnCreate.
            var controller = AppState.Instance.Container.GetInstance<DuckBroilerLitterQualityController>();
            return controller;
        }

        public override BaseLitterQualityAddAdapter<DuckBroilerLitterQuality> GetAdapter()
        {
            // Data here is either the empty container from a fresh start or the model restored
            // from saved state.
            return new DuckBroilerLitterQualityAddAdapter(Data.ModelData);
        }
    }
    class TurkeyBroilerLitterQualityAddFragment : BaseLitterQualityAddFragment<TurkeyBroilerLitterQuality, TurkeyBroilerLitterQualityManager>
    {
        public static TurkeyBroilerLitterQualityAddFragment NewInstance(string locationId)
        {
            var args = BaseLitterQualityAddFragment<TurkeyBroilerLitterQuality, TurkeyBroilerLitterQualityManager>.CreateArgument(locationId);
            var fragment = new TurkeyBroilerLitterQualityAddFragment
            {
                Arguments = args
            };
            return fragment;
        }

        public override BaseLitterQualityController<TurkeyBroilerLitterQuality, TurkeyBroilerLitterQualityManager> GetController()
        {
            var controller = AppState.Instance.Container.GetInstance<TurkeyBroilerLitterQualityController>();
            return controller;
        }

        public override BaseLitterQualityAddAdapter<TurkeyBroilerLitterQuality> GetAdapter()
        {
            return new TurkeyBroilerLitterQualityAddAdapter(Data.ModelData);
        }
    }
}
