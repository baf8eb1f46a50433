/*
 * Turkey broiler add fragment that checks the female count against the live bird total before
 * saving. A count above the total or below zero opens a warning: OK still saves, Cancel saves
 * nothing. Any other count is saved at once. As in the base fragment, errors in the view states
 * still block saving.
 */
using System;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Plugins.Productions.Core.Activities.SplitGenders;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MOB.Common.Error;
using Android.Widget;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using Android.Graphics;
using Android.Text.Method;



namespace MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Add
{
    internal class TurkeyBroilerSplitGenderAddFragment : BaseSplitGenderAddFragment<TurkeyBroilerSplitGender, TurkeyBroilerSplitGenderManager>
    {
        public static TurkeyBroilerSplitGenderAddFragment NewInstance(string locationId)
        {
            var fragment = new TurkeyBroilerSplitGenderAddFragment();
            fragment.Arguments = CreateArgument(locationId);
            return fragment;
        }

        public override BaseSplitGenderController<TurkeyBroilerSplitGender, TurkeyBroilerSplitGenderManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerSplitGenderController>();
        }

        public override BaseSplitGenderAddAdapter<TurkeyBroilerSplitGender> GetAdapter()
        {
            return new TurkeyBroilerSplitGenderAddAdapter(Data.ModelData);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                var error = mViewStates
                        .Where(vs => vs.Value.HasError)
                        .Select(vs => vs.Value.ErrorInfo)
                        .FirstOrDefault();

                if (error != null)
                {
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, error.Message,
                                       MILEZO.MOB.Core.Resources.Strings.App_OK, null, null, null, null, null, null);
                }
                else
                {
                    // A missing live total counts as zero, so then any positive female count
                    // warns. For example, no total and 5 females gives 5 > 0.
                    int liveBirdCount = 0;
                    if (Data.ModelData.Model.TotalAnimalAlive.HasValue)
                    {
                        liveBirdCount = Data.ModelData.Model.TotalAnimalAlive.Value;
                    }
                    // With 120 live birds, 130 females shows the warning, while 120 females saves
                    // at once.
                    if (Data.ModelData.Model.NumberOfFemale.Value > liveBirdCount || Data.ModelData.Model.NumberOfFemale.Value < 0)
                    {
                        {
                            // This handler runs only when OK is tapped, so the save happens later,
                            // from the dialog.
                            EventHandler<Android.Content.DialogClickEventArgs> onContinueClicked = (obj, e) =>
                            {
                                SetData();
                            };

                            CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Warning_Title,
                                       $"{ProductionsStrings.SplitGender_ExceedBirdCount} {MILEZO.MOB.Core.Resources.Strings.App_Warning_Continue_Content}",
                                       MILEZO.MOB.Core.Resources.Strings.App_OK,
                                       onContinueClicked,
                                       MILEZO.MOB.Core.Resources.Strings.App_Cancel, null, null,
                                       null, null);
                            // Returning here stops the direct SetData below from running while the
                            // warning is open.
                            return true;
                        }
                    }
                    SetData();
                }

                return true;
            }

            // Any other menu item goes to the base handling.
            return base.OnOptionsItemSelected(item);
        }
    }
}
