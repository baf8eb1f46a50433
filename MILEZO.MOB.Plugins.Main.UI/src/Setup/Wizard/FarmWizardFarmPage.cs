/*
 * Describes the farm step of the wizard: it reports FarmWizardStep.Farm and creates a new
 * FarmWizardFarmFragment on each GetFragment call.
 */
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
    class FarmWizardFarmPage : BaseWizardPage
    {
        #region Overridden Members

        internal override FarmWizardStep SetupStep
        {
            get
            {
                return FarmWizardStep.Farm;
            }
        }

        internal override BaseFragment GetFragment()
        {
            return FarmWizardFarmFragment.NewInstance();
        }

        #endregion
    }
}
