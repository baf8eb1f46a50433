/*
 * Landscape temperature daily-input screen. NewInstance stores the production data, serialized to
 * a string, in the fragment arguments under mProdData. GetController resolves a
 * TemperatureLandscapeController from the app container for the base fragment.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using OxyPlot.Xamarin.Android;

using MILEZO.Shared.Core;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures.Landscape;
using MILEZO.MOB.UI;
using OxyPlot.Axes;
using System;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs
{
    public class TemperatureLandscapeFragment : DailyInputLandscapeFragment
    {
        public static TemperatureLandscapeFragment NewInstance(ProductionData prodData)
        {
            var fragment = new TemperatureLandscapeFragment();
            var args = new Bundle();
            // Keeping the data in Arguments lets Android restore it when it recreates the
            // fragment.
            args.PutString("mProdData", prodData.Serialize());
            fragment.Arguments = args;
            return fragment;
        }

        public override BaseDailyInputLandscapeController GetController()
        {
            return AppState.Instance.Container.GetInstance<TemperatureLandscapeController>();
        }
    }
}
