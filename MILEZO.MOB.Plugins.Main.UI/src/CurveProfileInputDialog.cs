/*
 * Shows a selection dialog of curve profiles, narrowed by production type and by whether the
 * location is caged. NewInstance keeps both filters in fields, not in the argument bundle, so
 * OnSaveInstanceState writes them out when they are set and OnCreate reads them back when the
 * fragment is recreated. OnCreate then hands both filters to a curve profile selection controller
 * taken from the container.
 */
using Android.Content;
using Android.OS;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Selection;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Inputs;
using SimpleInjector;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Main.UI
{
    public class CurveProfileInputDialog : ObjectInputDialog
    {
        protected static readonly string PARAMS_PRODUCTION_TYPE = "productiontype";
        protected static readonly string PARAMS_IS_CAGED_LOCATION = "iscagedlocation";
        private ProductionType? mProdType;
        private bool? mIsCagedLocation;


        public static CurveProfileInputDialog NewInstance(bool? isCagedLocation, ITypeObjectObjProperty prop, int position, string positiveButtonText, string negativeButtonText)
        {
            var fragment = new CurveProfileInputDialog();
            fragment.Arguments = CreateArgument(prop.Value, prop.ResourceId, position, prop.Metadata.DisplayName, positiveButtonText, negativeButtonText);
            // prop must also implement ICurveProfileProperty, since its production type is read
            // through that interface on the next line.
            var cpp = prop as ICurveProfileProperty;
            fragment.mProdType = cpp.ProdType;
            fragment.mIsCagedLocation = isCagedLocation;
            return fragment;
        }

        public override void OnSaveInstanceState(Android.OS.Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (mProdType.HasValue)
                outState.PutInt(PARAMS_PRODUCTION_TYPE, (int)mProdType.Value);

            if (mIsCagedLocation.HasValue)
                outState.PutBoolean(PARAMS_IS_CAGED_LOCATION, mIsCagedLocation.Value);
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // On first creation the fields still hold what NewInstance set; after the system
            // recreates the fragment they start out null and come only from the saved state.
            if (savedInstanceState != null)
            {
                // -1 stands for a missing key; a null production type is never saved, so it stays
                // null after recreation.
                var prodType = savedInstanceState.GetInt(PARAMS_PRODUCTION_TYPE, -1);
                if (prodType != -1)
                    mProdType = (ProductionType)prodType;

                if (savedInstanceState.ContainsKey(PARAMS_IS_CAGED_LOCATION))
                {
                    mIsCagedLocation = savedInstanceState.GetBoolean(PARAMS_IS_CAGED_LOCATION);
                }
            }

            // The filters are pushed to the controller on every OnCreate, so a recreated dialog
            // filters the same way as the first one.
            var cpsc = AppState.Instance.Container.GetInstance<CurveProfileSelectionController>();
            cpsc.ProdType = mProdType;
            cpsc.IsCagedLocation = mIsCagedLocation;
            mController = cpsc;

        }
    }

}
