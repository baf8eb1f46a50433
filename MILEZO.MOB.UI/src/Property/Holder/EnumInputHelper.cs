/*
 * Adds nothing to BaseInputHelper; all its behaviour is inherited unchanged.
 */
using Android.Support.V7.Widget;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class EnumInputHelper
        : BaseInputHelper
    {
    }
}
