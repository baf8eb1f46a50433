/*
 * Wraps a divider row's view with no lookups or listeners. Initialize and Uninitialize are empty
 * but keep the holders' shared call pattern.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class DividerItemHolder : RecyclerView.ViewHolder
    {
        #region Constructors
        public DividerItemHolder(View view)
            : base(view)
        {

        }
        #endregion

        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }

    }
}
