/*
 * Inherits BaseInputHelper unchanged, adding no members, so all its behaviour comes from the base.
 */
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class DateInputHelper
        : BaseInputHelper
    {
    }
}
