/*
 * Ties the farm wizard's house step to its page, giving the pager a fresh house list fragment
 * whenever it asks.
 */
using Android.OS;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
	class FarmWizardHousePage : BaseWizardPage
	{
		internal override FarmWizardStep SetupStep => FarmWizardStep.House;

		internal override BaseFragment GetFragment()
		{
			// The pager adapter sets this new fragment's Data after creating it.
			return FarmWizardHouseFragment.NewInstance();
		}
	}
}
