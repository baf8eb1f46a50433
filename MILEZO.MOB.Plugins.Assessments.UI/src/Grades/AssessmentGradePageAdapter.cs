/*
 * Turns the Answers of one GradeResult into RecyclerView rows. ResultViewType supplies a single
 * view type for every position; OnCreateViewHolder turns that type into a table or chart layout
 * wrapped in its holder, and OnBindViewHolder reads the same type back, casts the holder and fills
 * it from the answer at that position. AssessmentGradePageFragment sets Datas and ResultViewType
 * from outside, then calls NotifyDataSetChanged so rows are rebound. Question status icons come
 * from SetStatusIcon, while each table cell's colour comes from GetStatusColor on that item's
 * grade state.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Widget;
using MILEZO.MOB.Plugins.Assessments.Core.Grades;
using MILEZO.Shared.Plugins.Assessment.Enums;
using Android.Graphics;
using Android.Support.V4.Content;
using OxyPlot.Xamarin.Android;

namespace MILEZO.MOB.Plugins.Assessments.UI.Grades
{
    /// <summary>
    /// Binds one grade category's answers as table rows or chart rows, depending on ResultViewType.
    /// </summary>
    class AssessmentGradePageAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Shared by all rows. The page fragment sets it from the controller and follows each
        /// change with NotifyDataSetChanged, so RecyclerView asks for view types again and creates
        /// holders of the matching kind.
        /// </summary>
        public GradeResultViewType ResultViewType { set; get; }

        /// <summary>
        /// May be null. ItemCount then reports zero, so no bind runs and Answers is never indexed.
        /// </summary>
        public GradeResult Datas { get; internal set; }

        /// <summary>
        /// Holds the title, status icon and plot view of a chart row. They are looked up once when
        /// the holder is made, so later binds don't search the view tree again.
        /// </summary>
        private class ChartRowViewHolder : RecyclerView.ViewHolder
        {
            public MOB.UI.Widget.TextView TitleView { get; private set; }
            public ImageView StatusView { get; private set; }
            public PlotView ChartView { get; private set; }

            public ChartRowViewHolder(View itemView) : base(itemView)
            {
                ChartView = itemView.FindViewById<PlotView>(Resource.Id.plot_view);
                TitleView = itemView.FindViewById<MOB.UI.Widget.TextView>(Resource.Id.assessmentgrade_page_row_lbl_title);
                StatusView = itemView.FindViewById<ImageView>(Resource.Id.assessmentgrade_page_row_img_status);
            }
        }

        /// <summary>
        /// Holds a table row's title and status icon, plus three cells of name, value and colour
        /// swatch. The three cells are filled from the answer's first three result items.
        /// </summary>
        private class TableRowViewHolder : RecyclerView.ViewHolder
        {
            public MOB.UI.Widget.TextView TitleView { get; private set; }
            public ImageView StatusView { get; private set; }

            public MOB.UI.Widget.TextView Name1View { get; private set; }
            public MOB.UI.Widget.TextView Value1View { get; private set; }
            public View Value1Status { get; private set; }

            public MOB.UI.Widget.TextView Name2View { get; private set; }
            public MOB.UI.Widget.TextView Value2View { get; private set; }
            public View Value2Status { get; private set; }

            public MOB.UI.Widget.TextView Name3View { get; private set; }
            public MOB.UI.Widget.TextView Value3View { get; private set; }
            public View Value3Status { get; private set; }

            public TableRowViewHolder(View itemView) : base(itemView)
            {
                TitleView = itemView.FindViewById<MOB.UI.Widget.TextView>(Resource.Id.assessmentgrade_page_row_lbl_title);
                StatusView = itemView.FindViewById<ImageView>(Resource.Id.assessmentgrade_page_row_img_status);

                Name1View = itemView.FindViewById<MOB.UI.Widget.TextView>(Resource.Id.assessmentgrade_page_row_lbl_name1);
                Value1View = itemView.FindViewById<MOB.UI.Widget.TextView>(Resource.Id.assessmentgrade_page_row_lbl_value1);
                Value1Status = itemView.FindViewById<View>(Resource.Id.assessmentgrade_page_row_img_status1);

                Name2View = itemView.FindViewById<MOB.UI.Widget.TextView>(Resource.Id.assessmentgrade_page_row_lbl_name2);
                Value2View = itemView.FindViewById<MOB.UI.Widget.TextView>(Resource.Id.assessmentgrade_page_row_lbl_value2);
                Value2Status = itemView.FindViewById<View>(Resource.Id.assessmentgrade_page_row_img_status2);

                Name3View = itemView.FindViewById<MOB.UI.Widget.TextView>(Resource.Id.assessmentgrade_page_row_lbl_name3);
                Value3View = itemView.FindViewById<MOB.UI.Widget.TextView>(Resource.Id.assessmentgrade_page_row_lbl_value3);
                Value3Status = itemView.FindViewById<View>(Resource.Id.assessmentgrade_page_row_img_status3);
            }
        }

        /// <summary>
        /// Example: five answers give five rows, and a GradeResult whose Answers is null gives
        /// none.
        /// </summary>
        public override int ItemCount
        {
            // With no data or no answers the list is empty instead of throwing.
            get { return Datas?.Answers?.Count ?? 0; }
        }

        /// <summary>
        /// Every row uses the same type, so a change of ResultViewType needs a full data refresh
        /// before rows are rebuilt with the other layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            // The position is ignored. Example: Chart returns its enum value as an int, and
            // OnCreateViewHolder casts that back to choose the chart layout.
            return (int)ResultViewType;
        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The type is read again instead of being taken from the holder. The cast below
            // matches only while ResultViewType equals its value when the holder was created,
            // which the paired refresh keeps true.
            int itemType = GetItemViewType(position);
            switch ((GradeResultViewType)itemType)
            {
                case GradeResultViewType.Table:
                default:
                    // Any type other than Chart falls back to the table layout, matching
                    // OnCreateViewHolder.
                    var tableRowHolder = holder as TableRowViewHolder;
                    // Title and status icon come from the answer itself. The three cells below
                    // come from its result items.
                    tableRowHolder.TitleView.Text = Datas.Answers[position].QuestionName;
                    SetStatusIcon(tableRowHolder.StatusView, Datas.Answers[position].QuestionState);

                    // Only the first three result items are shown; with fewer than three the cells
                    // are cleared so a recycled row shows nothing from before.
                    if (Datas.Answers[position].ResultItems.Count >= 3)
                    {
                        tableRowHolder.Name1View.Text = Datas.Answers[position].ResultItems[0].Name;
                        // The percentage is shown as its plain ToString text, and no unit or sign
                        // is added here.
                        tableRowHolder.Value1View.Text = Datas.Answers[position].ResultItems[0].GradePercentage.ToString();
                        // GetStatusColor gives a colour resource id, and ContextCompat resolves it
                        // against the swatch view's context into the colour drawn as its
                        // background.
                        tableRowHolder.Value1Status.SetBackgroundColor(new Color(ContextCompat.GetColor(tableRowHolder.Value1Status.Context, Datas.Answers[position].ResultItems[0].GradeState.GetStatusColor())));

                        tableRowHolder.Name2View.Text = Datas.Answers[position].ResultItems[1].Name;
                        tableRowHolder.Value2View.Text = Datas.Answers[position].ResultItems[1].GradePercentage.ToString();
                        tableRowHolder.Value2Status.SetBackgroundColor(new Color(ContextCompat.GetColor(tableRowHolder.Value2Status.Context, Datas.Answers[position].ResultItems[1].GradeState.GetStatusColor())));

                        tableRowHolder.Name3View.Text = Datas.Answers[position].ResultItems[2].Name;
                        tableRowHolder.Value3View.Text = Datas.Answers[position].ResultItems[2].GradePercentage.ToString();
                        tableRowHolder.Value3Status.SetBackgroundColor(new Color(ContextCompat.GetColor(tableRowHolder.Value2Status.Context, Datas.Answers[position].ResultItems[2].GradeState.GetStatusColor())));
                    }
                    else
                    {
                        // Transparent rather than hidden, so the row keeps its column layout even
                        // when its cells are empty.
                        tableRowHolder.Name1View.Text = string.Empty;
                        tableRowHolder.Value1View.Text = string.Empty;
                        tableRowHolder.Value1Status.SetBackgroundColor(Color.Transparent);

                        tableRowHolder.Name2View.Text = string.Empty;
                        tableRowHolder.Value2View.Text = string.Empty;
                        tableRowHolder.Value2Status.SetBackgroundColor(Color.Transparent);

                        tableRowHolder.Name3View.Text = string.Empty;
                        tableRowHolder.Value3View.Text = string.Empty;
                        tableRowHolder.Value3Status.SetBackgroundColor(Color.Transparent);
                    }
                    break;

                case GradeResultViewType.Chart:
                    // This holder came from OnCreateViewHolder for the same Chart type, so the
                    // cast matches the chart layout.
                    var chartRowHolder = holder as ChartRowViewHolder;
                    chartRowHolder.TitleView.Text = Datas.Answers[position].QuestionName;
                    // A new plot model is built on every bind, including after the holder is
                    // recycled.
                    chartRowHolder.ChartView.Model = Datas.Answers[position].GetPlotModel(holder.ItemView.Context);
                    SetStatusIcon(chartRowHolder.StatusView, Datas.Answers[position].QuestionState);
                    break;
            }
        }

        /// <summary>
        /// viewType is the value GetItemViewType returned. Any value other than Chart falls to the
        /// table layout, just as it does in OnBindViewHolder.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch ((GradeResultViewType)viewType)
            {
                case GradeResultViewType.Table:
                default:
                    // attachToRoot is false because RecyclerView attaches the row itself. Passing
                    // the parent still lets the layout's own size parameters apply.
                    var viewTable = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.fragment_assessment_grade_page_tablerow, parent, false);
                    return new TableRowViewHolder(viewTable);

                case GradeResultViewType.Chart:
                    var view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.fragment_assessment_grade_page_chartrow, parent, false);
                    return new ChartRowViewHolder(view);
            }
        }

        /// <summary>
        /// Attention and not satisfied share the alert icon and differ only in tint; any other
        /// state counts as in progress.
        /// </summary>
        private void SetStatusIcon(ImageView view, AssessmentState state)
        {
            // Both the icon and its tint are set on every call, so a recycled status view never
            // keeps the previous row's image or colour.
            if (state == AssessmentState.ActionRequired)
            {
                view.SetImageResource(Resource.Drawable.ico_alert);
                view.SetColorFilter(new Color(ContextCompat.GetColor(view.Context, Resource.Color.assessment_status_action)));
            }
            else if (state == AssessmentState.AttentionRequired)
            {
                view.SetImageResource(Resource.Drawable.ico_alert);
                view.SetColorFilter(new Color(ContextCompat.GetColor(view.Context, Resource.Color.assessment_status_attention)));
            }
            else if (state == AssessmentState.Good)
            {
                view.SetImageResource(Resource.Drawable.ico_reminders);
                view.SetColorFilter(new Color(ContextCompat.GetColor(view.Context, Resource.Color.assessment_status_good)));
            }
            else
            {
                // Fallback for every state not matched above, so each row always gets an icon.
                view.SetImageResource(Resource.Drawable.ico_inprogress);
                view.SetColorFilter(new Color(ContextCompat.GetColor(view.Context, Resource.Color.assessment_status_inprogress)));
            }
        }
    }
}
