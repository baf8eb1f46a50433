/*
 * Registers the header cell's image and text views by id so GetView can return them without a new
 * lookup.
 */
using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.UI.Common.Controls.GridView.Column
{
    public class ColumnHeaderViewHolder : BaseColumnHeaderViewHolder
    {
        #region Constructor
        public ColumnHeaderViewHolder(View view)
            : base(view)
        {
        }
        #endregion

        #region Public method
        protected override void Initialize()
        {
            this.mChildView.Add(Resource.Id.GridHeader_Image, this.View.FindViewById<ImageView>(Resource.Id.GridHeader_Image));
            this.mChildView.Add(Resource.Id.GridHeader_Txt_Content,
                                this.View.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GridHeader_Txt_Content));
        }
        #endregion
    }
}
