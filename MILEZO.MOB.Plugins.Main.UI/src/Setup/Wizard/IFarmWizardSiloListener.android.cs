/*
 * Internal interface with four void calls: add, edit by string id, and set two boolean states.
 */
using System;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
    interface IFarmWizardSiloListener
    {
        void PerformAddSilo();

        void PerformEditSilo(string siloId);

        void SetSiloMenuDoneState(Boolean state);

        void SetSiloCompletedState(Boolean state);
    }
}
