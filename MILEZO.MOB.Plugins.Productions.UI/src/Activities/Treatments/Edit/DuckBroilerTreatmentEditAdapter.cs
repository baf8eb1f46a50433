/*
 * Binds the duck broiler treatment type to the shared edit adapter and only passes the model data
 * on to the base constructor.
 */
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using Android.Views;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit {
    internal class DuckBroilerTreatmentEditAdapter : BaseTreatmentEditAdapter<
        DuckBroilerTreatment
    > {
        public DuckBroilerTreatmentEditAdapter(ModelData<DuckBroilerTreatment> datas) : base(datas) { }
    }
}
