/*
 * Backs a RecyclerView list of selectable objects: one row per ObjectSelectionRefObjData showing
 * its Name, plus a trailing add-new row when IsAllowAddNew is set. The view type of each position
 * decides which holder OnCreateViewHolder builds and how OnBindViewHolder fills it. Value holds
 * the selected index, which is drawn with orange text and a tick, and its setter redraws only the
 * old and new rows. Row taps raise ItemRowClicked with the position and add-new taps raise
 * AddNewClicked; the adapter does not change Value itself on a tap.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.UI.Widget;
using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.UI.Inputs
{
    class ObjectInputAdapter: RecyclerView.Adapter, IObjectInputAdapter
    {
        public enum ViewType
        {
            Row,
            AddNew,
        }
        public event Action<int> ItemRowClicked;
        public event EventHandler<EventArgs> AddNewClicked;

        /// <summary>
        /// Adds one extra position after the data rows; setting it does not itself notify the
        /// RecyclerView.
        /// </summary>
        public bool IsAllowAddNew { get; set; }

        private List<ObjectSelectionRefObjData> mDatas;
        public List<ObjectSelectionRefObjData> Datas
        {
            get
            {
                return mDatas;
            }

            set
            {
                // A null list is replaced by an empty one, so Datas is never null after the
                // constructor and reading Count is always possible.
                if (value == null)
                {
                    value = new List<ObjectSelectionRefObjData>();
                }
                // Only a different list reference triggers a full refresh; changes made inside the
                // same list are not notified here.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// -1 means that no row is selected.
        /// </summary>
        private int mValue = -1;
        public int Value
        {
            get
            {
                return mValue;
            }
            set
            {
                if (mValue != value)
                {
                    //oldValue
                    if (ItemCount > mValue && mValue >= 0)
                    {
                        NotifyItemChanged(mValue);
                    }
                    mValue = value;
                    //newValue;
                    if (ItemCount > mValue && mValue >= 0)
                    {
                        NotifyItemChanged(mValue);
                    }

                }
            }

        }

        public ObjectInputAdapter(List<ObjectSelectionRefObjData> datas) : base()
        {
            Datas = datas;
        }


        public override int GetItemViewType(int position)
        {
            // Positions past the data rows exist only when IsAllowAddNew is set. With 3 objects
            // ItemCount is 4, and position 3 is the add-new row.
            if (position >= Datas.Count)
            {
                return (int)ViewType.AddNew;
            }
            else
            {
                return (int)ViewType.Row;
            }
        }

        public override int ItemCount
        {
            get
            {
                if (IsAllowAddNew)
                {
                    return Datas.Count + 1;
                }
                return Datas.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewType = GetItemViewType(position);
            switch ((ViewType)viewType)
            {
                case ViewType.Row:
                    {
                        var vh = holder as ItemHolder;
                        var data = Datas[position];
                        vh.TxtInfo.Text = data.Name;
                        // Selection is compared with the holder's AdapterPosition rather than with
                        // the position passed in.
                        if (Value == vh.AdapterPosition)
                        {
                            vh.TxtInfo.SetTextColor(ContextCompat.GetColorStateList(vh.ItemView.Context, Resource.Drawable.app_textview_selector_orange));
                            vh.ImageTick.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            vh.TxtInfo.SetTextColor(ContextCompat.GetColorStateList(vh.ItemView.Context, Resource.Drawable.app_textview_selector_textblack));
                            vh.ImageTick.Visibility = ViewStates.Gone;
                        }
                        // Content descriptions are 1-based: the first row becomes
                        // ObjectSelectionScreen_Chk_Obj1.
                        vh.Layout.ContentDescription = string.Format("ObjectSelectionScreen_Chk_Obj{0}", position + 1);
                        break;
                    }
                case ViewType.AddNew:
                    {
                        var vh = holder as ButtonHolder;

                        // Detaching before attaching keeps a recycled holder at exactly one click
                        // handler; removing a handler that is not attached does nothing.
                        vh.Uninitialize();
                        vh.Textview_AddNew.Text = Strings.AddNew;
                        vh.Initialize();
                        break;
                    }
            }
        }



        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            RecyclerView.ViewHolder vh = null;
            // A view type other than the two enum values leaves vh null.
            switch ((ViewType)viewType)
            {
                case ViewType.Row:
                    {
                        var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.inputdialog_object_row, parent, false);
                       vh =new ItemHolder(view, RowClicked);
                        break;
                    }
                case ViewType.AddNew:
                    {
                        var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.inputdialog_object_row_addnew, parent, false);
                        vh = new ButtonHolder(view, AddNewOnClick);
                        break;
                    }
            }
            return vh;


        }


        void RowClicked(int position)
        {
            ItemRowClicked?.Invoke(position);
        }
 
        void AddNewOnClick(ButtonHolder vh, EventArgs e)
        {
            AddNewClicked?.Invoke(this, e);
        }

        private class ItemHolder : RecyclerView.ViewHolder
        {
            public LinearLayout Layout { get; private set; }
            public ImageView ImageTick { get; private set; }
            public TextView TxtInfo { get; private set; }

            public ItemHolder(View view, Action<int> holderClicked) : base(view)
            {
                Layout = view.FindViewById<LinearLayout>(Resource.Id.inputdialog_object_row_layout);
                ImageTick = view.FindViewById<ImageView>(Resource.Id.inputdialog_object_row_tick);
                TxtInfo = view.FindViewById<TextView>(Resource.Id.inputdialog_object_row_info);

                // AdapterPosition is read at click time, so the reported index follows the row if
                // it moved after binding.
                view.Click += delegate { holderClicked.Invoke(AdapterPosition); };
            }
        }

        private class ButtonHolder : RecyclerView.ViewHolder
        {
            public TextView Textview_AddNew { get; private set; }
            /// <summary>
            /// Adapter callback that receives this holder and the click arguments.
            /// </summary>
            private readonly Action<ButtonHolder, EventArgs> mClickListener;

            public ButtonHolder(View view, Action<ButtonHolder, EventArgs> clickListener) : base(view)
            {
                Textview_AddNew = view.FindViewById<TextView>(Resource.Id.ObjectInputDialog_Row_AddNew);
                mClickListener = clickListener;
            }

            public void Initialize()
            {
                Textview_AddNew.Click += Textview_AddNewOnClick;
            }
            public void Uninitialize()
            {
                Textview_AddNew.Click -= Textview_AddNewOnClick;
            }

            private void Textview_AddNewOnClick(object sender, EventArgs e)
            {
                mClickListener.Invoke(this, e);
            }
        }

        /// <summary>
        /// Event arguments that carry a clicked row position.
        /// </summary>
        public class ObjectItemClickedEventArgs : EventArgs
        {
            public int Position { get; set; }

            public ObjectItemClickedEventArgs(int position)
            {
                this.Position = position;
            }
        }


    }
}
