/*
 * Describes the wizard's silo step: SetupStep reports FarmWizardStep.Silo, and GetFragment returns
 * a new FarmWizardSiloFragment on each call.
 */
namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
    using MILEZO.MOB.UI;

    internal class FarmWizardSiloPage : BaseWizardPage
    {
        internal override FarmWizardStep SetupStep
        {
            get { return FarmWizardStep.Silo; }
        }

        internal override BaseFragment GetFragment()
        {
            return FarmWizardSiloFragment.NewInstance();
        }
    }
}
