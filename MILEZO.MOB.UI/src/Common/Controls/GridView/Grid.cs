/*
 * Grid created from layout attributes that starts with an empty BaseGridAdapter as its adapter.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.UI.Common.Controls.GridView
{
    public class Grid : BaseGrid
    {
        public Grid(Context context, IAttributeSet attrs) 
            : base(context, attrs)
        {
            this.Adapter = new BaseGridAdapter(context);
        }
    }
}
