/*
 * Keeps a header row's single title view, looked up once by id in the constructor. Initialize and
 * Uninitialize are empty because the row has no listener to attach.
 */
using Android.Support.V7.Widget;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.UI.Property.Holder
{
    public class HeaderItemHolder
        : RecyclerView.ViewHolder
    {
        #region Properties

        public TextView TextTitle { get; private set; }

        #endregion

        #region Constructors

        public HeaderItemHolder(Android.Views.View view)
            : base(view)
        {
            TextTitle = view.FindViewById<TextView>(Resource.Id.list_header_txt);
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
