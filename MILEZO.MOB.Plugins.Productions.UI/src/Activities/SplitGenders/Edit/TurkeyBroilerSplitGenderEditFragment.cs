/*
 * Edit screen for one turkey broiler split-gender record, opened with the record's id. It takes
 * its controller from the application container and wraps Data.ModelData in an edit adapter.
 * Saving works as on the add screen: view-state errors block it, and a female count above the live
 * total or below zero asks for confirmation first. The delete menu item goes to DeleteData.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Plugins.Productions.Core.Activities.SplitGenders;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using System;
using System.Linq;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.SplitGenders.Edit
{
    internal class TurkeyBroilerSplitGenderEditFragment : BaseSplitGenderEditFragment<TurkeyBroilerSplitGender, TurkeyBroilerSplitGenderManager>
    {
        /// <summary>
        /// CreateArgument puts the id into the fragment arguments, where it is read back when the
        /// fragment is created.
        /// </summary>
        public static TurkeyBroilerSplitGenderEditFragment NewInstance(string id)
        {
            var fragment = new TurkeyBroilerSplitGenderEditFragment();

            fragment.Arguments = CreateArgument(id);

            return fragment;
        }

        public override BaseSplitGenderController<TurkeyBroilerSplitGender, TurkeyBroilerSplitGenderManager> GetController()
        {
            return AppState.Instance.Container
                .GetInstance<TurkeyBroilerSplitGenderController>();
        }

        public override BaseSplitGenderEditAdapter<TurkeyBroilerSplitGender> GetAdapter()
        {
            return new TurkeyBroilerSplitGenderEditAdapter(Data.ModelData);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                var error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

                if (error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                }
                else
                {
                    // Holds the live bird total, or zero when the model has none, as the upper
                    // limit for the female count.
                    var fSplitCount = 0;

                    if (Data.ModelData.Model.TotalAnimalAlive.HasValue)
                    {
                        fSplitCount = Data.ModelData.Model.TotalAnimalAlive.Value;
                    }

                    if (Data.ModelData.Model.NumberOfFemale.Value > fSplitCount || Data.ModelData.Model.NumberOfFemale.Value < 0)
                    {
                        // Tapping OK saves despite the warning, and Cancel leaves the data
                        // unsaved.
                        EventHandler<Android.Content.DialogClickEventArgs> lOkHandler = (obj, e) => { SetData(); };

                        CreateAndShowAlert(Strings.App_Warning_Title, string.Format("{0} {1}", ProductionsStrings.SplitGender_ExceedBirdCount, Strings.App_Warning_Continue_Content), Strings.App_OK, lOkHandler, Strings.App_Cancel);
                    }
                    else
                    {
                        SetData();
                    }
                }

                return true;
            }
            else if (mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
