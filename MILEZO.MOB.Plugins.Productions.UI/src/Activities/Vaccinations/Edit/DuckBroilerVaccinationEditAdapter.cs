/*
 * Binds the generic vaccination edit adapter to the duck broiler vaccination type and adds no
 * behaviour of its own.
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
using MOB.Common.Error;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit
{
	/// <summary>
	///  آداپتر لیست فعالیت های انجام شده برای طیور
	/// </summary>
	internal class DuckBroilerVaccinationEditAdapter : BaseVaccinationEditAdapter<Data.Productions.DuckBroiler.Activities.Vaccinations.DuckBroilerVaccination>
    {
        /// <summary>
        /// The type is written with a partial namespace path because this file imports no duck
        /// broiler data namespace. It is the same DuckBroilerVaccination that the edit fragment
        /// uses as its data type.
        /// </summary>
        public DuckBroilerVaccinationEditAdapter(ModelData<Data.Productions.DuckBroiler.Activities.Vaccinations.DuckBroilerVaccination> datas) : base(datas)
        {
        }
    }
}
