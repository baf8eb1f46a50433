/*
 * Binds the generic vaccination add adapter to the layer commercial vaccination type. Visible-only
 * row counting and indexing, plus item change notification, are inherited unchanged.
 */
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property.UI;
using Android.Content;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using Android.Support.V4.App;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations;
using MOB.Common.Error;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Add
{
	/// <summary>
	///  آداپتر لیست فعالیت های انجام شده برای پرورشگاه
	/// </summary>
	internal class LayerCommercialVaccinationAddAdapter : BaseVaccinationAddAdapter<LayerCommercialVaccination>
    {
        /// <summary>
        /// Hands datas to the base constructor, whose Datas setter swaps a null value for an empty
        /// ModelData.
        /// </summary>
        public LayerCommercialVaccinationAddAdapter(ModelData<LayerCommercialVaccination> datas) : base(datas)
        {
        }
    }
}
