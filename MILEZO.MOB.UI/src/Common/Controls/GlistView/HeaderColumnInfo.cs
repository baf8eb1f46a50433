/*
 * Defines the leading Glist column, which shows an optional icon beside the cell's first label,
 * along with the holder that caches those two child views.
 */
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.UI.Common.Controls.GlistView
{
    public class HeaderColumnInfo : BaseColumnInfo
    {
        public HeaderColumnInfo(GridColumnData data) : base(data)
        {
            LayoutResId = Resource.Layout.glist_header;
        }

        public override BaseCellViewHolder CreateViewHolder(View view)
        {
            return new HeaderCellViewHolder(view);
        }

        public override void UpdateViewValue(GridCellData cellData, BaseCellViewHolder viewHolder)
        {
            var imageView = viewHolder.GetView<ImageView>(Resource.Id.GListHeaderCell_Icon);
            // When the cell has no icon the view is hidden, so a recycled cell does not keep
            // showing the icon of its previous row.
            if (cellData.HasIcon1)
            {
                // Icon1 is resolved to a resource id through UIHelper.GetResourceId.
                imageView.SetImageResource(UIHelper.GetResourceId(cellData.Icon1));
                imageView.Visibility = ViewStates.Visible;
            }
            else
            {
                imageView.Visibility = ViewStates.Gone;
            }

            viewHolder.GetView<TextView>(Resource.Id.GListHeaderCell_Value).Text = cellData.Label1;
        }
    }

    public class HeaderCellViewHolder : BaseCellViewHolder
    {
        public HeaderCellViewHolder(View view) : base(view)
        {
        }

        /// <summary>
        /// Registers the ids that UpdateViewValue reads; an id left out here would make GetView
        /// return null there.
        /// </summary>
        protected override void Initialize()
        {
            mChildView.Add(Resource.Id.GListHeaderCell_Icon, View.FindViewById<ImageView>(Resource.Id.GListHeaderCell_Icon));
            mChildView.Add(Resource.Id.GListHeaderCell_Value, View.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GListHeaderCell_Value));
        }
    }
}
