/*
 * Contracts between the farm wizard and its pages. A page exposes the shared wizard data, and the
 * listeners report completion, house add and edit requests, menu done state and page title
 * changes.
 */
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
    interface IFarmWizardFarmListener
    {
        void SetFarmCompletedState(bool state);
    }

    interface IFarmWizardFragment
    {
        FarmWizardData Data { get; set; }
    }

    interface IFarmWizardHouseListener
    {
        void PerformAddHouse();

        void PerformEditHouse(string locationId);

        void SetHouseMenuDoneState(bool state);

        void SetHouseCompletedState(bool state);
    }

    interface IFarmWizardPageChangeListener
    {
        void OnPageTitleChanged(object sender, string title);
    }
}
