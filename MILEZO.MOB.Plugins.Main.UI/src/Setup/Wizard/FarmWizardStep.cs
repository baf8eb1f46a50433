/*
 * Names the three farm wizard steps in order: farm, house, then silo.
 */
using Android.App;
using Android.Content;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Utility;
using Java.Lang;
using MOB.Common;
using static Android.Widget.TextView;
using static Android.Widget.ViewSwitcher;
using FragmentManager = Android.Support.V4.App.FragmentManager;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
    public enum FarmWizardStep
    {
        /// <summary>
        /// Each StringSource attribute names a MainStrings resource whose text labels the step.
        /// nameof ties the name to the real property, so renaming that property breaks the build
        /// instead of the lookup.
        /// </summary>
        [StringSource(StringSourceAttribute.ValueSource.Resource, nameof(MainStrings.FarmWizard_Step_Farm))] Farm,
        [StringSource(StringSourceAttribute.ValueSource.Resource, nameof(MainStrings.FarmWizard_Step_House))] House,
        [StringSource(StringSourceAttribute.ValueSource.Resource, nameof(MainStrings.FarmWizard_Step_Silo))] Silo
    }
}
