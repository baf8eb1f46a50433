/*
 * Shows the selections of one assessment question as rows in a RecyclerView. Each row has a value,
 * a description, an optional info icon and up to two images loaded from files under the demo data
 * folder. OnCreateViewHolder inflates a row, works out the image size from the screen width and
 * caches it, so ScreenSize needs to be set before the first holder is created. OnBindViewHolder
 * marks the row whose Value matches the answer's QuestionSelectionIndex, sizes the holder's image
 * list, loads bitmaps asynchronously and rebuilds the image strip only when its count changes.
 * Clicks on a row or its info icon are bounds-checked and then raised as events carrying the
 * position and the selection.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using System;
using System.Collections.Generic;
using System.IO;
using Path = System.IO.Path;
using System.Linq;
using Android.Widget;
using Android.Text;
using Android.Support.V4.Content;
using MILEZO.MOB.Plugins.Assessments.Core.Mock;
using MILEZO.MOB.Data.Assessments.QuestionSelections;
using MILEZO.MOB.UI;
using MILEZO.MOB.Plugins.Assessments.Core.Questions;
using MILEZO.MOB.Data.Assessments.Answers;

namespace MILEZO.MOB.Plugins.Assessments.UI.Questions
{
    internal class AssessmentQuestionAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Selection is the only member, and GetItemViewType returns it for every position, so
        /// every row uses the selection layout.
        /// </summary>
        private enum ViewType
        {
            Selection
        }
        private const int DefaultImagesCount = 2;
        private const int SeparatorWidthDp = 1;
        /// <summary>
        /// The available row width is divided by this value so that two images fit side by side.
        /// </summary>
        private const int MaxVisibleImage = 2;
        /// <summary>
        /// Supplies DemoParentFolder, the root under which the selections' image file names are
        /// resolved.
        /// </summary>
        private global::MOB.Common.IInputOutputHelper mIoHelper;
        private bool mIsEnabled = true;
        private Point mScreenSize;
        /// <summary>
        /// Zero until the first OnCreateViewHolder computes it. After that the value is kept and
        /// shared by every holder, and it is passed to ImageHelper as the target bitmap size.
        /// </summary>
        private int mImageWidth;
        private int mImageHeight;
        private int mSeparatorWidthPixel;
        private AssessmentQuestionInfo mDatas;
        public event Action<int, AssessmentQuestionSelection> ItemRowClicked;
        public event Action<int, AssessmentQuestionSelection> DescriptionInfoClicked;

        public bool IsEnabled
        {
            get
            {
                return mIsEnabled;
            }

            // A full data-set change makes every visible row bind again, so each item view picks
            // up the new Enabled value.
            set
            {
                mIsEnabled = value;
                NotifyDataSetChanged();
            }
        }

        public Point ScreenSize
        { 
            get
            {
                return mScreenSize;
            }
            set
            {
                mScreenSize = value;
            }
        }

        /// <summary>
        /// Scales by the density relative to the 160 dpi baseline, e.g. 24 dp at 480 dpi gives 24 *
        /// 3 = 72 px.
        /// </summary>
        public static float ConvertDpToPixel(float dp, Android.Content.Context context)
        {
            return dp * ((int)context.Resources.DisplayMetrics.DensityDpi / 160f);
        }

        /// <summary>
        /// Caches the row's child views. ImagesCount is how many image views are currently placed
        /// in ImageLayout; it starts at 0 and is compared with ImageViews.Count to decide whether
        /// the strip must be rebuilt.
        /// </summary>
        private class SelectionRowHolder : RecyclerView.ViewHolder
        {
            public ViewGroup Layout { get; private set; }
            public View Indicator { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView ValueTextView { get; private set; }
            public LinearLayout ImageLayout { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView DescriptionTextView { get; private set; }
            public ImageView DescriptionInfoImage { get; private set; }
            public int ImagesCount { get; set; }
            public List<ImageView> ImageViews { get; private set; } = new List<ImageView>();

            public SelectionRowHolder(View view, Action<int> rowViewClicked, Action<int> descriptionInfoClicked) : base(view)
            {
                this.Layout = view.FindViewById<ViewGroup>(Resource.Id.assessmentquestion_row_layout);
                this.Indicator = view.FindViewById<View>(Resource.Id.assessmentquestion_row_status);
                this.ValueTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.assessmentquestion_row_value);
                this.ImageLayout = view.FindViewById<LinearLayout>(Resource.Id.assessmentquestion_row_imglyt);
                this.DescriptionTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.assessmentquestion_row_lbldescription);
                this.DescriptionInfoImage = view.FindViewById<ImageView>(Resource.Id.assessmentquestion_row_imgdescription);
                
                // LayoutPosition is read when the click happens, not when the holder is built, so
                // a recycled holder reports the row it currently shows.
                view.Click += (sender, e) =>
                {
                    rowViewClicked(this.LayoutPosition);
                };
                this.DescriptionInfoImage.Click += (sender, e) =>
                {
                    descriptionInfoClicked(this.LayoutPosition);
                };
            }
        }

        public AssessmentQuestionInfo Datas
        {
            get
            {
                return this.mDatas;
            }

            // A null value is replaced with an empty info object, so ItemCount and binding always
            // have an object to read.
            set
            {
                if (value == null)
                {
                    value = new AssessmentQuestionInfo();
                }
                if (this.mDatas != value)
                {
                    this.mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public AssessmentQuestionAdapter(global::MOB.Common.IInputOutputHelper ioHelper)
        {
            this.mIoHelper = ioHelper;
            this.mDatas = new AssessmentQuestionInfo();
        }

        public override int GetItemViewType(int position)
        {
            return (int)ViewType.Selection;
        }

        public override int ItemCount
        {
            get
            {
                // Gives 0 when either Datas or its Selections is null.
                return this.Datas?.Selections?.Count ?? 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int viewType = GetItemViewType(position);

            switch (viewType)
            {
                case (int)ViewType.Selection:
                    {
                        SelectionRowHolder selectionholder = holder as SelectionRowHolder;
                        selectionholder.ItemView.Enabled = IsEnabled;
                        AssessmentQuestionSelection row = mDatas.Selections.ElementAt(position);
                        AssessmentAnswer answer;
                        answer = mDatas?.Answer;
                        this.BindSelectionView(position, selectionholder, row, answer);
                        // Gives each row a distinct content description built from its position.
                        selectionholder.ItemView.ContentDescription = $"assessmentquestion_view_item{position}";
                        break;
                    }
            }
        }

        /// <summary>
        /// Declared async void, so the caller does not wait for image loading. The colours are
        /// chosen by comparing the answer's QuestionSelectionIndex with this selection's Value, and
        /// the remaining row fields are then filled from the selection.
        /// </summary>
        private async void BindSelectionView(int position, SelectionRowHolder vh, AssessmentQuestionSelection selection, AssessmentAnswer answer)
        {
            if (answer?.QuestionSelectionIndex == selection.Value) // selected answer
            {
                vh.Indicator.SetBackgroundColor(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.textview_orange_normal)));
                vh.ValueTextView.SetTextColor(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Drawable.app_textview_selector_orange)));
            }
            else
            {
                vh.Indicator.SetBackgroundColor(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.textview_black_disabled)));
                vh.ValueTextView.SetTextColor(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Drawable.app_textview_selector_textblack)));
            }
            vh.Indicator.Visibility = ViewStates.Visible;
            vh.ValueTextView.Text = selection.Value.ToString();
            vh.DescriptionTextView.Text = selection.Description;
            // Invisible, unlike Gone, keeps the icon's space in the layout when there is no long
            // description.
            vh.DescriptionInfoImage.Visibility = String.IsNullOrEmpty(selection.LongDescription) ? ViewStates.Invisible : ViewStates.Visible;
            List<bool> images = new List<bool>();
            images.Add(!string.IsNullOrEmpty(selection.Image1));
            images.Add(!string.IsNullOrEmpty(selection.Image2));
            // Counts the non-empty image names, e.g. both set gives 2, one gives 1, none gives 0.
            // CreateImageViews then trims or grows the holder's list to that count.
            int imageCount = images.Where(x => x == true).Count();
            AssessmentQuestionAdapter.CreateImageViews(vh, imageCount);

            for (int i = 0; i < vh.ImageViews.Count; i++)
            {
                string filePath = string.Empty;
                if (i == 0 && !string.IsNullOrEmpty(selection.Image1))
                {
                    filePath = Path.Combine(mIoHelper.DemoParentFolder, AssessmentDataJson.DATA_FOLDER, selection.Image1);
                }
                else if (i == 1 && !string.IsNullOrEmpty(selection.Image2))
                {
                    filePath = Path.Combine(mIoHelper.DemoParentFolder, AssessmentDataJson.DATA_FOLDER, selection.Image2);
                }
                if (!string.IsNullOrEmpty(filePath))
                {
                    // When the view's tag already holds this path, the bitmap is already there or
                    // being loaded, so a rebind of the same row does not load it again.
                    if (vh.ImageViews[i].Tag?.ToString() != filePath)
                    {
                        var imageView = vh.ImageViews[i];
                        imageView.Tag = filePath;
                        // This method is async void, so OnBindViewHolder returns before the bitmap
                        // arrives. A recycled holder may meanwhile be bound to another row, so the
                        // bitmap is only set while the tag still holds this path.
                        var bitmap = await ImageHelper.GetDisplayBitmap(filePath, mImageWidth, mImageHeight);
                        // The return ends the whole bind, which skips the later images and the
                        // layout update; a newer bind of this holder does that work instead.
                        if (imageView.Tag?.ToString() != filePath)
                            return;
                        imageView.SetImageBitmap(bitmap);
                    }
                }
                else
                {
                    // Clearing the tag makes sure a later bind that does have a path passes the
                    // check above and loads its bitmap.
                    vh.ImageViews[i].Tag = null;
                    vh.ImageViews[i].SetImageBitmap(null);
                }
            }

            AssessmentQuestionAdapter.UpdateImageLayout(vh, mSeparatorWidthPixel, mImageWidth, mImageHeight);
        }

        /// <summary>
        /// Rebuilds the image strip only when its image count differs from what was last laid out.
        /// One image gets a weighted filler view on each side, which centres it. Two images get a
        /// separator view of separatorWidth by imageHeight between them. Zero images leave the
        /// strip empty.
        /// </summary>
        private static void UpdateImageLayout(SelectionRowHolder vh, int separatorWidth, int imageWidth, int imageHeight)
        {
            if (vh.ImagesCount != vh.ImageViews.Count)
            {
                vh.ImageLayout.RemoveAllViews();
                if (vh.ImageViews.Count == 1)
                {
                    var view = new View(vh.ItemView.Context);
                    view.SetBackgroundColor(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.color003)));
                    var param = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent);
                    param.Weight = 1;
                    vh.ImageLayout.AddView(view, param);
                }
                for (int i = 0; i < vh.ImageViews.Count; i++)
                {
                    if (i > 0)
                    {
                        vh.ImageLayout.AddView(new View(vh.ItemView.Context), separatorWidth, imageHeight);
                    }
                    vh.ImageLayout.AddView(vh.ImageViews[i], imageWidth, imageHeight);
                }

                if (vh.ImageViews.Count == 1)
                {
                    var view = new View(vh.ItemView.Context);
                    view.SetBackgroundColor(new Color(ContextCompat.GetColor(vh.ItemView.Context, Resource.Color.color003)));
                    var param = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent);
                    param.Weight = 1;
                    vh.ImageLayout.AddView(view, param);
                }

                // Records the laid-out count, so a later bind with the same count skips the
                // rebuild.
                vh.ImagesCount = vh.ImageViews.Count;
            }
        }

        /// <summary>
        /// Grows or trims the holder's list to exactly limit views. Views added here have no tag,
        /// so their first bind loads a bitmap. Trimmed views stay in ImageLayout until
        /// UpdateImageLayout sees the count mismatch and removes all of them.
        /// </summary>
        private static void CreateImageViews(SelectionRowHolder vh, int limit)
        {
            if (vh.ImageViews.Count < limit)
            {
                for (int i = vh.ImageViews.Count; i < limit; i++)
                {
                    vh.ImageViews.Add(new ImageView(vh.ItemView.Context));
                }
            }
            else if (vh.ImageViews.Count > limit)
            {
                vh.ImageViews.RemoveRange(limit, vh.ImageViews.Count - limit);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view;
            RecyclerView.ViewHolder holder = null;


            switch (viewType)
            {
                case (int)ViewType.Selection:

                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.fragment_assessment_question_selection_row, parent, false);

                    SelectionRowHolder selectionholder = new SelectionRowHolder(view, RowView_Clicked, DescriptionInfo_Clicked);

                    // Runs only once, for the first holder. The width of "0" in the value text's
                    // font is taken as the value column's width. That width, 24 dp and one
                    // separator are subtracted from the screen width, and the rest is halved.
                    // Example: screen 1080 px at 480 dpi, separator 3 px, 24 dp = 72 px and a text
                    // width of 30 give a space of 105, a width of (1080 - 105) / 2 = 487 and a
                    // height of 487 * 3 / 4 = 365.
                    if (mImageWidth == 0 || mImageHeight == 0)
                    {
                        var rect = new Rect();
                        var txtPaint = selectionholder.ValueTextView.Paint;
                        var text = "0";
                        txtPaint.GetTextBounds(text, 0, text.Length, rect);

                        mSeparatorWidthPixel = (int)ConvertDpToPixel(SeparatorWidthDp, (Android.Content.Context)parent.Context);

                        float space = ConvertDpToPixel(24.0f, (Android.Content.Context)parent.Context) + mSeparatorWidthPixel;
                        space += rect.Width();
                        mImageWidth = (int)((mScreenSize.X - space) / MaxVisibleImage);
                        mImageHeight = mImageWidth * 3 / 4;
                    }

                    // A new holder starts with one image view and a laid-out strip; the bind then
                    // adjusts both to the selection's actual image count.
                    CreateImageViews(selectionholder, 1);

                    UpdateImageLayout(selectionholder, mSeparatorWidthPixel, mImageWidth, mImageHeight);
                    holder = selectionholder;
                    break;
            }

            // The holder stays null for any viewType other than Selection.
            return holder;
        }

        private void RowView_Clicked(int position)
        {
            // The handler returns early when the position is negative or not below Count.
            if (mDatas == null || position < 0 || (mDatas.Selections.Count) <= position)
                return;

            // The event is raised only for a non-null selection at that position.
            var info = this.mDatas.Selections.ElementAt(position);
            if (info != null)
                this.ItemRowClicked?.Invoke(position, info);
        }

        private void DescriptionInfo_Clicked(int position)
        {
            // Uses the same bounds checks as the row click, so a stale or invalid position raises
            // no event.
            if (mDatas == null || position < 0 || (mDatas.Selections.Count) <= position)
                return;

            var info = this.mDatas.Selections.ElementAt(position);
            if (info != null)
                this.DescriptionInfoClicked?.Invoke(position, info);
        }

        /// <summary>
        /// Stores the text as the answer's notes, which requires Datas to hold a non-null Answer.
        /// </summary>
        private void NoteViewText_Changed(int position, string text)
        {
            this.mDatas.Answer.Notes = text;
        }
    }

}
