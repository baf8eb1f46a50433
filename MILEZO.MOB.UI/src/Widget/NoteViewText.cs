/*
 * Read-only text view that paints horizontal rules beneath its rows, using the same attributes,
 * default style and drawing steps as the editable note field. Every constructor first builds the
 * paint in the default colour. Those given attributes then apply lineColor and the font, and
 * OnDraw lays the rules down before the text.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class NoteViewText : global::Android.Widget.TextView
    {
        private Rect mRect;
        private Paint mPaint;

        /// <summary>
        /// Rules are white at alpha 163 of 255 when no lineColor is given.
        /// </summary>
        private static readonly Color DEFAULT_LINE_COLOR = new Color(255, 255, 255, 163);
        private static readonly float RATIO_FROM_TEXT_TO_LINE = 0.171f;

        #region Constructors
        /// <summary>
        /// Without attributes only the default line colour is set; the font stays the platform
        /// default.
        /// </summary>
        public NoteViewText(Context context) :
            base(context)
        {
            Initialize(context);
        }

        public NoteViewText(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            Initialize(context);

            // Reads the note edit styleable and style, so both note widgets are themed by one set
            // of attributes.
            var a = context.Theme.ObtainStyledAttributes(
                attrs,
                Resource.Styleable.AppNoteEditStyle,
                Resource.Attribute.appNoteEditStyle,
                Resource.Style.Widget_AppCompat_NoteEditText);
            UpdateControlFromStyledAttributes(context, a);
            a.Recycle();
        }

        public NoteViewText(Context context, IAttributeSet attrs, int defStyleAttr) :
            base(context, attrs, defStyleAttr)
        {
            Initialize(context);

            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppNoteEditStyle, defStyleAttr, 0);
            UpdateControlFromStyledAttributes(context, a);
            a.Recycle();
        }

        public NoteViewText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize(context);

            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppNoteEditStyle, defStyleAttr, defStyleRes);
            UpdateControlFromStyledAttributes(context, a);
            a.Recycle();
        }
        #endregion Constructors

        private void Initialize(Context context)
        {
            mRect = new Rect();
            mPaint = new Paint();
            mPaint.Color = DEFAULT_LINE_COLOR;
        }

        private void UpdateControlFromStyledAttributes(Context context, TypedArray typedArray)
        {
            Color lineColor = typedArray.GetColor(Resource.Styleable.AppNoteEditStyle_lineColor, (int)DEFAULT_LINE_COLOR);
            SetFont(context.Assets, typedArray);
            // Assigned after SetFont, overriding the default colour that Initialize set.
            mPaint.Color = lineColor;
        }

        private void SetFont(AssetManager assets, TypedArray a)
        {
            var fontFamily = a.GetString(Resource.Styleable.AppNoteEditStyle_fontFamily);
            var textStyle = (TextStyle)a.GetInt(Resource.Styleable.AppNoteEditStyle_textStyle, 0);
            Typeface = TypefaceHelper.GetTypeFace(assets, fontFamily, textStyle);
        }

        protected override void OnDraw(Canvas canvas)
        {
            DrawLinesBelowText(canvas);
            // Rules are painted before the text, so glyphs are drawn over them.
            base.OnDraw(canvas);
        }

        protected virtual void DrawLinesBelowText(Canvas canvas)
        {
            // The row count is the height over the line height, rounded down, and is raised to the
            // real line count when the text is longer, so 5 text lines in a 3-row view draw 5
            // rules.
            int height = Height / LineHeight;

            if (LineCount > height)
            {
                height = LineCount;
            }

            Rect r = mRect;
            Paint paint = mPaint;

            int baseline = GetLineBounds(0, r);

            // this is the space from the line to the text
            float extraBaseWidth = TextSize * RATIO_FROM_TEXT_TO_LINE;

            // full width for the line, this can be changed to draw a line from edge to another
            int width = Width - this.PaddingRight - this.PaddingLeft;

            // Each rule's gap below its baseline combines the view's line spacing extra with 0.171
            // of the text size, so a 4 px extra and 30 px text give 9.13 px.
            float lineSpacingExtra = LineSpacingExtra + extraBaseWidth;
            for (int i = 0; i < height; i++)
            {
                var startX = r.Left;
                var startY = baseline + lineSpacingExtra;
                // The rule spans from the first line's left bound across the view's width minus
                // horizontal padding.
                var stopX = r.Left + width;
                var stopY = baseline + lineSpacingExtra;
                canvas.DrawLine(startX, startY, stopX, stopY, paint);
                baseline += LineHeight;
            }
        }
    }
}
