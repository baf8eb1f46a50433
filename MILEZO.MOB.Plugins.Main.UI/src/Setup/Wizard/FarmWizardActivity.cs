/*
 * Runs the farm setup wizard. OnCreate adds a FarmWizardFragment tagged "FragmentFarmWizard", and
 * the activity then serves as the listener for the wizard pages and for the house and silo add and
 * edit screens it pushes onto the back stack. Page callbacks find the wizard by that tag and its
 * pages by the child tags "WizardPage1" (houses) and "WizardPage2" (silos), ask
 * FarmWizardController whether another item may be added, and push an add or edit fragment that
 * carries the page's data. When such a screen closes, its WizardData is copied back into the
 * wizard and the screen is popped. Back and Home either pop a pushed screen or ask before
 * finishing the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Add;
using MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Edit;
using MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Add;
using MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Edit;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
    [Activity(
        Theme = "@style/ApplicationTheme",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait,
        Label = "@string/app_name")]
    public class FarmWizardActivity : MultiFragmentActivity,
                                      ISettingHouseAddListener,
                                      ISettingHouseEditListener,
                                      ISettingSiloAddListener,
                                      ISettingSiloEditListener,
                                      IFarmWizardFarmListener,
                                      IFarmWizardHouseListener,
                                      IFarmWizardSiloListener,
                                      IFarmWizardPageChangeListener,
                                      Silos.SiloLocationDialog.ISiloLocationDialogListener
    {
        /// <summary>
        /// Called when the add-house screen closes: the wizard takes that screen's WizardData, the
        /// screen is popped and a success toast is shown. If either fragment is not found by its
        /// tag, nothing happens, not even the pop.
        /// </summary>
        public void OnHouseAddClosed(object sender, Intent intent)
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            var fragment = SupportFragmentManager.FindFragmentByTag("FragmentAddHouse") as HouseAddFragment;
            if (wizard != null && fragment != null)
            {
                wizard.Data = fragment.WizardData;
                PopBackstack();

                MILEZOToast.MakeText(this,
                                  MainStrings.HouseList_HouseAdded,
                                  MOB.Common.Toast.ToastState.Success,
                                  Resource.Drawable.ico_toast_success,
                                  ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Same flow as OnHouseAddClosed, for the edit-house screen tagged "FragmentEditHouse".
        /// </summary>
        public void OnHouseEditClosed(object sender, Intent intent)
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            var fragment = SupportFragmentManager.FindFragmentByTag("FragmentEditHouse") as HouseEditFragment;
            if (wizard != null && fragment != null)
            {
                wizard.Data = fragment.WizardData;
                PopBackstack();

                MILEZOToast.MakeText(this,
                                  MainStrings.HouseList_HouseUpdated,
                                  MOB.Common.Toast.ToastState.Success,
                                  Resource.Drawable.ico_toast_success,
                                  ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Same flow as OnHouseAddClosed, for the add-silo screen tagged "FragmentAddSilo".
        /// </summary>
        public void OnSiloAddClosed(object sender, Intent intent)
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            var fragment = SupportFragmentManager.FindFragmentByTag("FragmentAddSilo") as SiloAddFragment;
            if (wizard != null && fragment != null)
            {
                wizard.Data = fragment.WizardData;
                PopBackstack();

                MILEZOToast.MakeText(this,
                                  MainStrings.SiloList_SiloAdded,
                                  MOB.Common.Toast.ToastState.Success,
                                  Resource.Drawable.ico_toast_success,
                                  ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Same flow as OnHouseAddClosed, for the edit-silo screen tagged "FragmentEditSilo".
        /// </summary>
        public void OnSiloEditClosed(object sender, Intent intent)
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            var fragment = SupportFragmentManager.FindFragmentByTag("FragmentEditSilo") as SiloEditFragment;
            if (wizard != null && fragment != null)
            {
                wizard.Data = fragment.WizardData;
                PopBackstack();

                MILEZOToast.MakeText(this,
                                  MainStrings.SiloList_SiloUpdated,
                                  MOB.Common.Toast.ToastState.Success,
                                  Resource.Drawable.ico_toast_success,
                                  ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Marks the farm step complete or incomplete on the wizard; FarmWizardFarmFragment calls
        /// this through IFarmWizardFarmListener whenever its property state changes.
        /// </summary>
        public void SetFarmCompletedState(bool state)
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            if (wizard != null)
            {
                wizard.UpdatePageIsComplete(FarmWizardStep.Farm, state);
            }
        }

        public void PerformAddHouse()
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            if (wizard != null)
            {
                // The house page lives in the wizard's own child fragment manager, so it is looked
                // up there and not in the activity's manager.
                var fragment = wizard.ChildFragmentManager.FindFragmentByTag("WizardPage1") as FarmWizardHouseFragment;
                if (fragment != null)
                {
                    // The controller decides from the current number of house locations whether
                    // another may be added. Success pushes the add screen with the page's data,
                    // Error shows the controller's message in an alert, and any other state does
                    // nothing.
                    var checkState = mController.CheckAddHouse(fragment.Data.Locations.Count);
                    if (checkState.State == global::MOB.Common.Data.ResultState.Success)
                    {
                        AddToBackStack(HouseAddFragment.NewInstance(fragment.Data), "FragmentAddHouse");
                    }
                    else if (checkState.State == global::MOB.Common.Data.ResultState.Error)
                    {
                        CreateAndShowAlert(Strings.App_Error_Title,
                                           checkState.ErrData.Message,
                                           Strings.App_OK);
                    }
                }
            }
        }

        public void PerformEditHouse(string locationId)
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            if (wizard != null)
            {
                var fragment = wizard.ChildFragmentManager.FindFragmentByTag("WizardPage1") as FarmWizardHouseFragment;
                if (fragment != null)
                {
                    // The edit screen receives the chosen location id together with the page's
                    // whole data, which it hands back as WizardData when it closes.
                    AddToBackStack(HouseEditFragment.NewInstance(locationId, fragment.Data), "FragmentEditHouse");
                }
            }
        }

        public void SetHouseMenuDoneState(bool state)
        {
            // Houses and silos share the wizard's single done-menu state, so the house call
            // forwards to the silo one.
            SetSiloMenuDoneState(state);
        }

        public void SetHouseCompletedState(bool state)
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            if (wizard != null)
            {
                wizard.UpdatePageIsComplete(FarmWizardStep.House, state);
            }
        }

        public void PerformAddSilo()
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            if (wizard != null)
            {
                // "WizardPage2" is the silo page in the wizard's child fragment manager.
                var fragment = wizard.ChildFragmentManager.FindFragmentByTag("WizardPage2") as FarmWizardSiloFragment;
                if (fragment != null)
                {
                    // Same check as for houses, using the current silo count.
                    var checkState = mController.CheckAddSilo(fragment.Data.Silos.Count);
                    if (checkState.State == global::MOB.Common.Data.ResultState.Success)
                    {
                        AddToBackStack(SiloAddFragment.NewInstance(fragment.Data), "FragmentAddSilo");
                    }
                    else if (checkState.State == global::MOB.Common.Data.ResultState.Error)
                    {
                        CreateAndShowAlert(Strings.App_Error_Title,
                                           checkState.ErrData.Message,
                                           Strings.App_OK);
                    }
                }
            }
        }

        public void PerformEditSilo(string siloId)
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            if (wizard != null)
            {
                var fragment = wizard.ChildFragmentManager.FindFragmentByTag("WizardPage2") as FarmWizardSiloFragment;
                if (fragment != null)
                {
                    // The edit screen receives the silo id and the page's data.
                    AddToBackStack(SiloEditFragment.NewInstance(siloId, fragment.Data), "FragmentEditSilo");
                }
            }
        }

        public void SetSiloMenuDoneState(bool state)
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            if(wizard != null)
            {
                // The wizard keeps one done-menu state for the whole activity.
                wizard.UpdateUiDoneMenuState(state);
            }
        }

        public void SetSiloCompletedState(bool state)
        {
            var wizard = SupportFragmentManager.FindFragmentByTag("FragmentFarmWizard") as FarmWizardFragment;
            if (wizard != null)
            {
                wizard.UpdatePageIsComplete(FarmWizardStep.Silo, state);
            }
        }

        public void OnPageTitleChanged(object sender, string title)
        {
            // The title is stored and then shown; OnCreate sets IsDynamicTitle so the title can
            // change per page.
            mTitle = title;
            UpdateUiTitleText();
        }

        protected override int ContainerResourceId { get { return Resource.Id.fragment_container; } }

        /// <summary>
        /// Resolved in OnCreate from the application container; the add checks in PerformAddHouse
        /// and PerformAddSilo depend on it.
        /// </summary>
        FarmWizardController mController = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportReselectFarm = false;
            IsDynamicTitle = true;

            SetContentView(Resource.Layout.activity_actionbar_view);

            // Resolved before the recreation check, so the controller is also available after the
            // activity is restored.
            mController = AppState.Instance.Container.GetInstance<FarmWizardController>();

            if (FindViewById(ContainerResourceId) != null)
            {
                // On recreation the system restores the wizard fragment with its tag, so adding
                // another here would place a second wizard in the container.
                if (savedInstanceState != null)
                    return;

                var fragment = FarmWizardFragment.NewInstance();
                // Every listener callback finds the wizard through the tag "FragmentFarmWizard",
                // so it must match the string used there.
                InitializeFragment(fragment, "FragmentFarmWizard", false);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Android.Support.V4.App.Fragment fragment = GetLastNotNullFragment();
                if (fragment != null)
                {
                    if (fragment is FarmWizardFragment)
                    {
                        var wizard = fragment as FarmWizardFragment;
                        // While the wizard is loading or editing, Home falls through to the base
                        // handling instead of showing the exit prompt.
                        if (wizard.IsLoading || wizard.IsEditing)
                            return base.OnOptionsItemSelected(item);

                        // Yes finishes the activity; No has no handler and only closes the dialog.
                        EventHandler<DialogClickEventArgs> handler = (s, e) =>
                        {
                            Finish();
                        };
                        CreateAndShowAlert(Strings.App_Confirmation,
                                           MainStrings.FarmWizard_ExitWarning,
                                           Strings.App_Yes, handler,
                                           Strings.App_No);
                    }
                    else
                    {
                        // A pushed add or edit screen is popped, which returns to the wizard
                        // without saving its data.
                        PopBackstack();
                    }
                    // Both branches mark the Home item as handled.
                    return true;
                }
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Home clicks are handled in OnOptionsItemSelected, which checks Android.Resource.Id.Home.
        /// </summary>
        protected override bool HandleOnHomeClicked()
        {
            return false;
        }

        /// <summary>
        /// Back on the wizard first leaves edit mode through SetViewMode, and a second Back then
        /// asks to exit; unlike Home, loading does not block the prompt. Back on a pushed screen
        /// pops it. False is returned only when no fragment is found.
        /// </summary>
        protected override bool InternalBackPressed()
        {
            base.InternalBackPressed();

            Android.Support.V4.App.Fragment fragment = GetLastNotNullFragment();
            if(fragment != null)
            {
                if (fragment is FarmWizardFragment)
                {
                    var wizard = fragment as FarmWizardFragment;
                    if (wizard.IsEditing)
                    {
                        wizard.SetViewMode();
                        return true;
                    }

                    EventHandler<DialogClickEventArgs> handler = (s, e) =>
                    {
                        Finish();
                    };
                    CreateAndShowAlert(Strings.App_Confirmation,
                                       MainStrings.FarmWizard_ExitWarning,
                                       Strings.App_Yes, handler,
                                       Strings.App_No);
                }
                else
                {
                    PopBackstack();
                }
                return true;
            }

            return false;
        }

        #region ISiloLocationDialogListener Implementation

        /// <summary>
        /// The location change goes to the add-silo screen if it is present, and otherwise to the
        /// edit-silo screen.
        /// </summary>
        public void SiloLocationChanged(int position, CrudObjData<SiloLocation> siloLocations)
        {
            var addSiloFrag = (SupportFragmentManager.FindFragmentByTag("FragmentAddSilo") as SiloAddFragment);
            if (addSiloFrag != null)
            {
                addSiloFrag.SetSiloLocationChanged(position, siloLocations);
            }
            else
            {
                var editSiloFrag = (SupportFragmentManager.FindFragmentByTag("FragmentEditSilo") as SiloEditFragment);
                editSiloFrag.SetSiloLocationChanged(position, siloLocations);
            }
        }

        #endregion
    }
}
