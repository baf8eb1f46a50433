/*
 * Contract with a single boolean, Saveable, that callers can both read and set. No behaviour comes
 * with it here.
 */
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using AndroidView = Android.Views;
using AndroidWidget = Android.Widget;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MOB.Common.Error;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.MOB.Common;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs
{
    public interface IDailyInputSaveable
    {
        bool Saveable { get; set; }
    }
}
