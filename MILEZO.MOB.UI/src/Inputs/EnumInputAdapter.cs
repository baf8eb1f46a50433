/*
 * Binds a list of strings to a RecyclerView whose selection is a list of item positions. Rows show
 * either a checkbox (Multiple) or text with a tick image, depending on the Multiple flag. Each
 * holder forwards both checkbox changes and row clicks to CheckedChanged, which toggles the
 * position in Value and raises ItemCheckedChanged.
 */
using System.Linq;
using System.Collections.Generic;

using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.UI.Inputs
{
    internal class EnumInputAdapter : RecyclerView.Adapter, IEnumInputAdapter
    {
        /// <summary>
        /// Holds the row views and sends its current AdapterPosition to the adapter's callback on
        /// checkbox change or row click.
        /// </summary>
        private class ItemHolder : RecyclerView.ViewHolder
        {
            private readonly System.Action<int> mCheckedChangeListener;

            private Android.Views.View mView;

            public Widget.CheckBox Checkbox { get; private set; }
            public LinearLayout Layout { get; private set; }
            public ImageView ImageTick { get; private set; }
            public Widget.TextView TxtInfo { get; private set; }

            public ItemHolder(Android.Views.View view, System.Action<int> checkedChangeListener)
                : base(view)
            {
                this.mView = view;
                this.Checkbox = view.FindViewById<Widget.CheckBox>(Resource.Id.inputdialog_enum_row_checkbox);
                this.Layout = view.FindViewById<LinearLayout>(Resource.Id.inputdialog_enum_row_layout);
                this.ImageTick = view.FindViewById<ImageView>(Resource.Id.inputdialog_enum_row_tick);
                this.TxtInfo = view.FindViewById<Widget.TextView>(Resource.Id.inputdialog_enum_row_info);

                this.mCheckedChangeListener = checkedChangeListener;
            }

            /// <summary>
            /// Attaches the handlers; it must be paired with Uninitialize to avoid duplicate
            /// subscriptions when a holder is rebound.
            /// </summary>
            public void Initialize()
            {
                this.Checkbox.CheckedChange += this.Checkbox_CheckedChange;
                this.mView.Click += this.View_Click;
            }

            public void Uninitialize()
            {
                this.Checkbox.CheckedChange -= this.Checkbox_CheckedChange;
                this.mView.Click -= this.View_Click;
            }

            private void Checkbox_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
            {
                this.mCheckedChangeListener(AdapterPosition);
            }

            private void View_Click(object sender, System.EventArgs e)
            {
                this.mCheckedChangeListener(AdapterPosition);
            }
        }

        /// <summary>
        /// Position is the row index; IsChecked is true when the position was just added to the
        /// selection.
        /// </summary>
        public class EnumItemCheckChangedEventArgs : System.EventArgs
        {
            public int Position { get; set; }
            public bool IsChecked { get; set; }
            public EnumItemCheckChangedEventArgs(int position, bool isChecked)
            {
                this.Position = position;
                this.IsChecked = isChecked;
            }
        }

        public event System.EventHandler<EnumItemCheckChangedEventArgs> ItemCheckedChanged;

        private List<string> mDatas;
        /// <summary>
        /// Null is replaced by an empty list. Assigning a different list instance triggers a full
        /// refresh, while assigning the same instance does nothing.
        /// </summary>
        public List<string> Datas
        {
            get
            {
                return mDatas;
            }

            set
            {
                if (value == null)
                    value = new List<string>();

                if (mDatas != value)
                {
                    mDatas = value;

                    this.NotifyDataSetChanged();
                }
            }
        }

        private List<int> mValue = new List<int>();
        /// <summary>
        /// Holds selected positions. A new list instance refreshes only the rows that changed, e.g.
        /// old {1, 3} and new {3, 4} rebind rows 1 and 4. Assigning the same instance does nothing.
        /// </summary>
        public List<int> Value
        {
            get
            {
                return mValue;
            }

            set
            {
                if (mValue != value)
                {
                    var oldValue = this.mValue;
                    var newValue = value;

                    var removed = oldValue.Where(v => !newValue.Contains(v));
                    var added = newValue.Where(v => !oldValue.Contains(v));

                    this.mValue = newValue;

                    foreach (var removedPosition in removed)
                    {
                        this.NotifyItemChanged(removedPosition);
                    }
                    foreach (var addedPosition in added)
                    {
                        this.NotifyItemChanged(addedPosition);
                    }
                }
            }
        }

        public bool Multiple { get; set; }

        public EnumInputAdapter()
        {
            Datas = new List<string>();
            Multiple = false;
        }


        public override int ItemCount
        {
            get
            {
                return this.Datas.Count;
            }
        }

        // Render item information
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Unsubscribing before setting Checked keeps the programmatic change from firing
            // CheckedChange and toggling the selection again; handlers are reattached at the end.
            int viewType = this.GetItemViewType(position);
            string itemValue = this.Datas[position];

            var itemViewHolder = holder as ItemHolder;
            itemViewHolder.Uninitialize();

            // Multiple shows the checkbox row; otherwise the text row shows an orange text colour
            // and a tick for selected positions.
            if ( this.Multiple )
            {
                itemViewHolder.Checkbox.Visibility = ViewStates.Visible;
                itemViewHolder.Checkbox.Text = itemValue;
                itemViewHolder.Checkbox.Checked = this.Value.Contains(position);
                itemViewHolder.Layout.Visibility = ViewStates.Gone;
            }
            else
            {
                itemViewHolder.Checkbox.Visibility = ViewStates.Gone;
                itemViewHolder.Layout.Visibility = ViewStates.Visible;
                itemViewHolder.TxtInfo.Text = itemValue;

                if (Value.Contains(position))
                {
                    itemViewHolder.TxtInfo.SetTextColor(ContextCompat.GetColorStateList(itemViewHolder.ItemView.Context, Resource.Drawable.app_textview_selector_orange));
                    itemViewHolder.ImageTick.Visibility = ViewStates.Visible;
                }
                else
                {
                    itemViewHolder.TxtInfo.SetTextColor(ContextCompat.GetColorStateList(itemViewHolder.ItemView.Context, Resource.Drawable.app_textview_selector_textblack));
                    itemViewHolder.ImageTick.Visibility = ViewStates.Gone;
                }
            }

            // Identifier numbers are 1-based, so position 0 becomes
            // "EnumSelectionScreen_Chk_Enum1".
            itemViewHolder.Layout.ContentDescription = $"EnumSelectionScreen_Chk_Enum{position + 1}";

            itemViewHolder.Initialize();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.inputdialog_enum_row, parent, false);
            return new ItemHolder(itemView, CheckedChanged);
        }

        /// <summary>
        /// Toggles by value: List&lt;int&gt;.Remove removes the entry equal to position, not the
        /// entry at that index. Subscribers receive the new checked state.
        /// </summary>
        private void CheckedChanged(int position)
        {
            var isChecked = false;

            if ( this.Value.Contains(position) )
            {
                this.Value.Remove(position);
            }
            else
            {
                this.Value.Add(position);
                isChecked = true;
            }

            this.ItemCheckedChanged?.Invoke(this, new EnumItemCheckChangedEventArgs(position, isChecked));
        }
    }
}
