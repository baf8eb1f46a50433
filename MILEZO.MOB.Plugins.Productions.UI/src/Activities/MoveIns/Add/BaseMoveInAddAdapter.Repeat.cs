/*
 * Declares the shared editable list adapter base for move-in add screens, binding model data of a
 * move-in type through the inherited property-editing adapter.
 */
using Android.Views;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Tool.TimeHelper;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveIns.Add
{
    internal abstract class BaseMoveInAddAdapter<TData> : PropertyEditableAdapter<TData>
        where TData : class, IMoveIn, new()
    {
        public BaseMoveInAddAdapter(ModelData<TData> datas)
            : base(datas)
        {
        }
    }
}
