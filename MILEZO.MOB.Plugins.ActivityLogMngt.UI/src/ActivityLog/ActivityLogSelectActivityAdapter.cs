/*
 * Binds a string-to-string dictionary to a RecyclerView, with one text row for each entry. A row's
 * position is the index of its entry in the dictionary's enumeration order. Only the values are
 * shown. A click reports the position through ItemRowClicked, and the owner maps it back to a key
 * using the same ordering.
 */
using Android.Content;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog
{
  internal class ActivityLogSelectActivityAdapter : RecyclerView.Adapter
  {
    Dictionary<string, string> mDatas;

    public event Action<int> ItemRowClicked;

    public enum ViewType
    {
      Row,
    }

    public Dictionary<string, string> Datas
    {
      get { return this.mDatas; }
      // A null assignment becomes an empty dictionary, so ItemCount and binding never receive null
      // through this setter. Change detection is by reference: mutating the current dictionary in
      // place does not refresh the list, and only assigning a different instance does.
      set
      {
        if (value == null)
        {
          value = new Dictionary<string, string>();
        }
        if (this.mDatas != value)
        {
          this.mDatas = value;
          this.NotifyDataSetChanged();
        }
      }
    }

    public ActivityLogSelectActivityAdapter(Dictionary<string, string> data)
    {
      this.Datas = data;
    }

    class ItemHolder : RecyclerView.ViewHolder
    {
      public LinearLayout Layout { get; private set; }

      public MILEZO.MOB.UI.Widget.TextView Text1 { get; private set; }

      public ImageView RightImage { get; private set; }

      public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
      {
        this.Layout = view.FindViewById<LinearLayout>(Resource.Id.activitylogselectactivity_row_layout);
        this.Text1 = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.activitylogselectactivity_row_text1);
        this.RightImage = view.FindViewById<ImageView>(Resource.Id.activitylogselectactivity_row_imgright);
        // AdapterPosition is read when the click happens, not when the holder is built, so a
        // holder recycled for another row reports its current position.
        view.Click += (sender, e) => { rowViewClicked(this.AdapterPosition); };
      }
    }

    public override int GetItemViewType(int position)
    {
      // Every row uses the single Row type, so the default branch in OnCreateViewHolder is never
      // reached through this adapter's own type ids.
      return (int)ViewType.Row;
    }

    public override int ItemCount
    {
      get
      {
        if (this.Datas == null)
        {
          return 0;
        }
        return this.Datas.Count;
      }
    }

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
      var viewType = this.GetItemViewType(position);
      // ElementAt walks the dictionary enumeration on each bind; for entries a:"X", b:"Y", c:"Z",
      // position 2 shows "Z".
      var data = this.Datas.ElementAt(position).Value;
      switch ((ViewType)viewType)
      {
        case ViewType.Row:
          var itemholder = holder as ItemHolder;
          itemholder.Text1.Text = data;
          break;
      }
    }
    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
      var viewholderType = (ViewType)viewType;
      View view;
      RecyclerView.ViewHolder holder;
      switch (viewholderType)
      {
        case ViewType.Row:
          view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_activitylogselectactivity_row, parent, false);
          holder = new ItemHolder(view, this.RowView_Clicked);
          break;
        default:
          view = null;
          holder = null;
          break;
      }
      return holder;
    }

    void RowView_Clicked(int position)
    {
      // Nothing is raised when no handler is subscribed; the fragments attach one only between
      // OnResume and OnPause.
      this.ItemRowClicked?.Invoke(position);
    }
  }
}
