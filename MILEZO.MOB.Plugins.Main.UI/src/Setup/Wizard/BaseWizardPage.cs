/*
 * Base for one wizard page: its step, a settable completed flag, and a fragment factory.
 */
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
    abstract class BaseWizardPage
    {
        internal abstract FarmWizardStep SetupStep { get; }

        internal bool IsCompleted { get; set; }

        internal abstract BaseFragment GetFragment();
    }
}
