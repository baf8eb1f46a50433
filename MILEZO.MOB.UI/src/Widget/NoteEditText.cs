/*
 * Draws ruled horizontal lines under the text of an editable field, like lined notepaper.
 * Initialize creates the scratch rectangle and a paint in the default line colour. Constructors
 * that get attributes then replace that colour and apply the font from the AppNoteEditStyle
 * values. OnDraw puts the rules down first, one per text row and at least enough to fill the view,
 * and the base class paints the text over them.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class NoteEditText : global::Android.Widget.EditText
    {
        /// <summary>
        /// Scratch rectangle that receives the first line's bounds on each draw, so drawing
        /// allocates nothing.
        /// </summary>
        private Rect mRect;
        private Paint mPaint;

        /// <summary>
        /// White at alpha 163 of 255, so the rules look semi-transparent.
        /// </summary>
        private static readonly Color DEFAULT_LINE_COLOR = new Color(255, 255, 255, 163);
        /// <summary>
        /// Fraction of the text size added below each baseline; at a 20 px text size the rule sits
        /// 3.42 px lower.
        /// </summary>
        private static readonly float RATIO_FROM_TEXT_TO_LINE = 0.171f;

        #region Constructors
        public NoteEditText(Context context) :
            base(context)
        {
            // Must run before styled attributes are read, because
            // UpdateControlFromStyledAttributes writes its colour into the paint created here.
            Initialize(context);
        }

        public NoteEditText(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            Initialize(context);

            var a = context.Theme.ObtainStyledAttributes(
                attrs,
                Resource.Styleable.AppNoteEditStyle,
                Resource.Attribute.appNoteEditStyle,
                Resource.Style.Widget_AppCompat_NoteEditText);
            UpdateControlFromStyledAttributes(context, a);
            a.Recycle();
        }

        public NoteEditText(Context context, IAttributeSet attrs, int defStyleAttr) :
            base(context, attrs, defStyleAttr)
        {
            Initialize(context);

            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.AppNoteEditStyle, defStyleAttr, 0);
            UpdateControlFromStyledAttributes(context, a);
            a.Recycle();
        }

        public NoteEditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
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
            // An absent lineColor falls back to the same default, so the paint keeps its initial
            // colour.
            Color lineColor = typedArray.GetColor(Resource.Styleable.AppNoteEditStyle_lineColor, (int)DEFAULT_LINE_COLOR);
            SetFont(context.Assets, typedArray);
            mPaint.Color = lineColor;
        }

        private void SetFont(AssetManager assets, TypedArray a)
        {
            var fontFamily = a.GetString(Resource.Styleable.AppNoteEditStyle_fontFamily);
            var textStyle = (TextStyle)a.GetInt(Resource.Styleable.AppNoteEditStyle_textStyle, 0);
            this.Typeface = TypefaceHelper.GetTypeFace(assets, fontFamily, textStyle);
        }

        protected override void OnDraw(Canvas canvas)
        {
            DrawLinesBelowText(canvas);
            base.OnDraw(canvas);
        }

        protected virtual void DrawLinesBelowText(Canvas canvas)
        {
            // Integer division counts the whole rows that fit: a 300 px view with 40 px rows gives
            // 7, and text of 10 lines raises it to 10, ruling below the visible area.
            int height = Height / LineHeight;

            if (LineCount > height)
            {
                height = LineCount;
            }

            Rect r = mRect;
            Paint paint = mPaint;

            // Returns the first line's baseline and fills r with its bounds, whose left edge
            // starts every rule.
            int baseline = GetLineBounds(0, r);

            // this is the space from the line to the text
            float extraBaseWidth = TextSize * RATIO_FROM_TEXT_TO_LINE;

            // full width for the line, this can be changed to draw a line from edge to another
            int width = Width - this.PaddingRight - this.PaddingLeft;

            float lineSpacingExtra = LineSpacingExtra + extraBaseWidth;
            for (int i = 0; i < height; i++)
            {
                var startX = r.Left;
                var startY = baseline + lineSpacingExtra;
                var stopX = r.Left + width;
                var stopY = baseline + lineSpacingExtra;
                canvas.DrawLine(startX, startY, stopX, stopY, paint);
                // With a first baseline of 30, row height 40, no extra spacing and a 3.42 px gap,
                // rules land at y 33.42, 73.42, 113.42 and so on.
                baseline += LineHeight;
            }
        }
    }
}
