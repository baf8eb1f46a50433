/*
 * Picker dialog for master-data objects that also carries the property's Extras dictionary.
 * NewInstance builds the base arguments from the property (selected value, resource id, position,
 * display name as the title, button texts) and adds Extras as a serialized string. OnCreate gets
 * the controller for mResourceId from MasterDataControllerHelper. It restores the extras from
 * saved state, or from the arguments on first creation, gives them to that controller and stores
 * the controller in mController. OnSaveInstanceState writes the extras back, and ShowDetailScreen
 * opens MasterDataDetailActivity for the same resource id.
 */
using Android.OS;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.MasterData.Core;
using MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Inputs;
using MOB.Common.Data;
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace MILEZO.MOB.Plugins.MasterData.UI
{
    public class MasterDataInputDialog : ObjectInputDialog
    {
        private static readonly string PARAMS_EXTRAS = "extras";

        /// <summary>
        /// Set only by NewInstance and kept in neither the arguments nor the saved state, so a
        /// dialog recreated by the system has it unset.
        /// </summary>
        private ITypeObjectObjProperty mProperty;

        private Dictionary<string, object> mPropertyExtras;

        public static MasterDataInputDialog NewInstance(
            ITypeObjectObjProperty prop,
            int position,
            string positiveButtonText,
            string negativeButtonText)
        {
            MasterDataInputDialog instance = new MasterDataInputDialog();

            instance.mProperty = prop;

            Bundle bundle = CreateArgument(
                selectedId: prop.Value,
                resourceId: prop.ResourceId,
                position: position,
                titleText: prop.Metadata.DisplayName,
                positiveButtonText: positiveButtonText,
                negativeButtonText: negativeButtonText);

            // The dictionary is stored as a string under "extras", the same key OnCreate and
            // OnSaveInstanceState use.
            bundle.PutString(MasterDataInputDialog.PARAMS_EXTRAS, prop.Extras.Serialize());

            instance.Arguments = bundle;

            return instance;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString(MasterDataInputDialog.PARAMS_EXTRAS, mPropertyExtras.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MasterDataControllerHelper helper =
                AppState.Instance.Container.GetInstance<MasterDataControllerHelper>();

            IMasterDataController controller =
                helper.GetController(mResourceId);

            // Saved state wins over the arguments after recreation; in both cases the deserialized
            // dictionary is kept in the field and handed to the controller.
            if (savedInstanceState != null)
            {
                if (savedInstanceState.ContainsKey(MasterDataInputDialog.PARAMS_EXTRAS))
                {
                    mPropertyExtras = savedInstanceState.GetString(MasterDataInputDialog.PARAMS_EXTRAS)
                        .Deserialize<Dictionary<string, object>>();
                    controller.PropertyExtras = mPropertyExtras;
                }
            }
            else
            {
                if (Arguments.ContainsKey(MasterDataInputDialog.PARAMS_EXTRAS))
                {
                    mPropertyExtras = Arguments.GetString(MasterDataInputDialog.PARAMS_EXTRAS)
                        .Deserialize<Dictionary<string, object>>();
                    controller.PropertyExtras = mPropertyExtras;
                }
            }
            // The controller is stored even when no extras key was found, in which case its
            // PropertyExtras is not set here.
            mController = controller;
        }

        public override void ShowDetailScreen()
        {
            Intent intent = new Intent(Activity, typeof(MasterDataDetailActivity));
            // The detail screen gets this dialog's mResourceId under its BUNDLE_RESOURCE_ID key.
            intent.PutExtra(MasterDataDetailActivity.BUNDLE_RESOURCE_ID, mResourceId);
            StartActivity(intent);
        }
    }
}
