/*
 * Location selection dialog that carries two extra values from the edited property, a production
 * type and a list of filter ids, and passes them to a LocationSelectionController. NewInstance
 * sets both values on the instance. OnSaveInstanceState writes them to the bundle, and OnCreate
 * reads them back on recreation. On every creation OnCreate resolves a fresh controller and
 * applies the values to it.
 */
using System;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Selection;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common;
using MILEZO.MOB.UI.Inputs;
using SimpleInjector;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using static Android.Views.View;
using Android.Support.V7.Widget.Helper;
using Android.Animation;
using Android.App;
using Android.Support.V7.App;
using Android.Content;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.UI.Common.Controls;

namespace MILEZO.MOB.Plugins.Main.UI
{
    public class LocationInputDialog : ObjectInputDialog
    {
        protected static readonly string PARAMS_PRODUCTION_TYPE = "productiontype";

        protected static readonly string PARAMS_FILTER_IDS = "filterids";

        private ProductionType? mProdType = null;
        private List<string> mFilterIds;

        public static LocationInputDialog NewInstance(ITypeObjectObjProperty prop, int position, string positiveButtonText, string negativeButtonText)
        {
            LocationInputDialog dialog = new LocationInputDialog();
            dialog.Arguments = CreateArgument(prop.Value, prop.ResourceId, position, prop.Metadata.DisplayName, positiveButtonText, negativeButtonText);

            // Precondition: prop must also implement ILocationProperty, because the result of the
            // as-cast is used without a null check.
            var filterProp = prop as ILocationProperty;
            dialog.mProdType = filterProp.ProdType;
            dialog.mFilterIds = filterProp.FilterIds;

            return dialog;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // A null production type is encoded by leaving the key out of the bundle.
            if (mProdType.HasValue)
            {
                outState.PutInt(PARAMS_PRODUCTION_TYPE, (int)mProdType.Value);
            }
            
            outState.PutString(PARAMS_FILTER_IDS, mFilterIds.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            //Now we have saved the state, we can obtain it
            if (savedInstanceState != null)
            {
                // A missing key reads back as the default -1, so mProdType stays null. This relies
                // on no ProductionType having the value -1.
                int prodValue = savedInstanceState.GetInt(PARAMS_PRODUCTION_TYPE, -1);
                
                if (prodValue != -1)
                {
                    mProdType = (ProductionType)prodValue;
                }

                // Filter ids round-trip through the bundle as one serialized string.
                string filterIdsJson = savedInstanceState.GetString(PARAMS_FILTER_IDS);
                mFilterIds = filterIdsJson.Deserialize<List<string>>();
            }
            
            // On first creation these values come from the NewInstance fields; after recreation
            // they come from the bundle.
            var ctrl = AppState.Instance.Container.GetInstance<LocationSelectionController>();
            ctrl.ProdType = mProdType;
            ctrl.FilterIds = mFilterIds;
            mController = ctrl;
        }
    }
}
