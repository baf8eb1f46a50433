namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Humidities.Landscape
{
    using Android.OS;
    using MILEZO.MOB.Data.Productions;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities.Landscape;
    using MILEZO.MOB.UI;
using System;

    /// <summary>
    /// The Humidity Landscape Fragment
    /// </summary>
    internal class HumidityLandscapeFragment : DailyInputLandscapeFragment
    {
        /// <summary>
        /// Returns a new instance of <see cref="HumidityLandscapeFragment"/>
        /// </summary>
        /// <param name="prodData">The production data</param>
        /// <returns>A new instance of <see cref="HumidityLandscapeFragment"/></returns>
        public static HumidityLandscapeFragment NewInstance(ProductionData prodData)
        {
            var fragment = new HumidityLandscapeFragment();

            var bundle = new Bundle();
            // Only the production data is passed here. The landscape fragment takes no batch day.
            bundle.PutString("mProdData", prodData.Serialize());
            fragment.Arguments = bundle;

            return fragment;
        }

        /// <summary>
        /// Get the controller
        /// </summary>
        /// <returns>the <see cref="BaseDailyInputLandscapeController"/></returns>
        public override BaseDailyInputLandscapeController GetController()
        {
            // A new controller is resolved from the container on each call.
            return AppState.Instance.Container.GetInstance<HumidityLandscapeController>();
        }
    }
}
