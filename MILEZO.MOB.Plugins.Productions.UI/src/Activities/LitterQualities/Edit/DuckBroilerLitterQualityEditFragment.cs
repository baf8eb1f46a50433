/*
 * Supplies the duck and turkey variants of the edit fragment, in the same pattern as the add
 * fragments except that NewInstance takes a record id instead of a location id. Each class packs
 * the id with the base CreateArgument, resolves its species controller from the application
 * container, and wraps the current Data.ModelData in the matching edit adapter.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Plugins.Productions.Core.Activities.LitterQualities;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property.UI;


namespace MILEZO.MOB.Plugins.Productions.UI.Activities.LitterQualities.Edit
{
    class DuckBroilerLitterQualityEditFragment : BaseLitterQualityEditFragment<DuckBroilerLitterQuality, DuckBroilerLitterQualityManager>
    {
        /// <summary>
        /// The record id is stored in the fragment's arguments before it is attached, so the base
        /// class can read it once the fragment is created.
        /// </summary>
        public static DuckBroilerLitterQualityEditFragment NewInstance(string id)
        {
            var args = BaseLitterQualityEditFragment<DuckBroilerLitterQuality, DuckBroilerLitterQualityManager>.CreateArgument(id);
            var fragment = new DuckBroilerLitterQualityEditFragment
            {
                Arguments = args
            };
            return fragment;
        }

        public override BaseLitterQualityController<DuckBroilerLitterQuality, DuckBroilerLitterQualityManager> GetController()
        {
            // Resolves the same duck controller type that the add fragment uses, so adding and
            // editing share one controller type.
            var controller = AppState.Instance.Container.GetInstance<DuckBroilerLitterQualityController>();
            return controller; 
        }

        public override BaseLitterQualityEditAdapter<DuckBroilerLitterQuality> GetAdapter()
        {
            // The adapter is built from whatever Data holds at the moment of the call.
            return new DuckBroilerLitterQualityEditAdapter(Data.ModelData);
        }
    }

    class TurkeyBroilerLitterQualityEditFragment : BaseLitterQualityEditFragment<TurkeyBroilerLitterQuality, TurkeyBroilerLitterQualityManager>
    {
        public static TurkeyBroilerLitterQualityEditFragment NewInstance(string id)
        {
            var args = BaseLitterQualityEditFragment<TurkeyBroilerLitterQuality, TurkeyBroilerLitterQualityManager>.CreateArgument(id);
            var fragment = new TurkeyBroilerLitterQualityEditFragment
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

        public override BaseLitterQualityEditAdapter<TurkeyBroilerLitterQuality> GetAdapter()
        {
            return new TurkeyBroilerLitterQualityEditAdapter(Data.ModelData);
        }
    }
}
