/*
 * Feeds a RecyclerView with one row per entry of a category-to-name dictionary, showing an icon
 * chosen from the category and the name as text. OnCreateViewHolder inflates a row and gives each
 * ItemHolder the adapter's RowView_Clicked callback. OnBindViewHolder fills that holder for a
 * position. A tap then goes from the holder's Click handler through RowView_Clicked to the
 * ItemRowClicked event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Widget;
namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog
{
    internal class ActivityLogSelectCategoryAdapter : RecyclerView.Adapter
    {

        /// <summary>
        /// Only Row exists, so GetItemViewType always returns 0 and OnCreateViewHolder's default
        /// branch is not reached through this adapter.
        /// </summary>
        public enum ViewType
        {
            Row = 0,
        }

        Dictionary<Shared.Plugins.Main.Farm.ActivityCategoryType, string> mDatas;
        public Dictionary<Shared.Plugins.Main.Farm.ActivityCategoryType, string> Datas
        {
            get { return mDatas; }
            // A null value becomes an empty dictionary, so Datas is not null once the constructor
            // has run. The check compares references, so editing entries in the same dictionary
            // and assigning it again does not refresh the list.
            set
            {
                if (value == null) value = new Dictionary<Shared.Plugins.Main.Farm.ActivityCategoryType, string>();
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// Carries the tapped row's position, not its category key; a handler maps it back through
        /// Datas in the same enumeration order used for binding.
        /// </summary>
        public event Action<int> ItemRowClicked;

        public ActivityLogSelectCategoryAdapter(Dictionary<Shared.Plugins.Main.Farm.ActivityCategoryType, string> data)
        {
            Datas = data;
        }

        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Row;
        }

        public override int ItemCount
        {
            get
            {
                if (Datas == null) return 0;
                return Datas.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewType = GetItemViewType(position);
            // ElementAt walks the dictionary up to the index, so row order is the dictionary's
            // enumeration order; for example, position 2 binds the third pair enumerated.
            var categoryType = Datas.ElementAt(position).Key;
            var categoryName = Datas.ElementAt(position).Value;

            switch ((ViewType)viewType)
            {
                case ViewType.Row:
                    {
                        ItemHolder itemHolder = holder as ItemHolder;

                        SetActivityCategoryTypeIcon(itemHolder.LeftImage, categoryType);
                        itemHolder.Text1.Text = categoryName;
                    }
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;
            RecyclerView.ViewHolder vh;

            ViewType type = (ViewType)viewType;

            switch (type)
            {
                case ViewType.Row:
                    {
                        itemView = LayoutInflater.From(parent.Context).
                                    Inflate(Resource.Layout.fragment_activitylogselectcategory_row, parent, false);
                        
                        vh = new ItemHolder(itemView, RowView_Clicked);
                    }
                    break;

                default:
                    {
                        itemView = null;
                        vh = null;
                    }
                    break;
            }

            return vh;
        }

        void RowView_Clicked(int position)
        {
            ItemRowClicked?.Invoke(position);
        }

        /// <summary>
        /// Only Farm, Location, Silo and Broiler set an image. Any other category leaves the
        /// ImageView unchanged, which on a reused holder is the icon of the row it showed last.
        /// </summary>
        void SetActivityCategoryTypeIcon(ImageView imageView, Shared.Plugins.Main.Farm.ActivityCategoryType categoryType)
        {
            switch (categoryType)
            {
                case Shared.Plugins.Main.Farm.ActivityCategoryType.Farm:
                    imageView.SetImageResource(Resource.Drawable.ico_list_farm);
                    break;
                case Shared.Plugins.Main.Farm.ActivityCategoryType.Location:
                    imageView.SetImageResource(Resource.Drawable.ico_list_location);
                    break;
                case Shared.Plugins.Main.Farm.ActivityCategoryType.Silo:
                    imageView.SetImageResource(Resource.Drawable.ico_list_silo);
                    break;
                case Shared.Plugins.Main.Farm.ActivityCategoryType.Broiler:
                    imageView.SetImageResource(Resource.Drawable.ico_list_broiler);
                    break;
            }
        }

        class ItemHolder : RecyclerView.ViewHolder
        {
            public LinearLayout Layout { get; private set; }
            public ImageView LeftImage { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView Text1 { get; private set; }
            public ImageView RightImage { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {
                Layout = view.FindViewById<LinearLayout>(Resource.Id.activitylogselectcategory_row_layout);
                LeftImage = view.FindViewById<ImageView>(Resource.Id.activitylogselectcategory_row_imgleft);
                Text1 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.activitylogselectcategory_row_text1);
                RightImage = view.FindViewById<ImageView>(Resource.Id.activitylogselectcategory_row_imgright);

                // AdapterPosition is read when the click happens rather than captured here,
                // because one holder is rebound to many positions over its life.
                view.Click += (sender, e) => rowViewClicked(AdapterPosition);
            }
        }
    }
}
