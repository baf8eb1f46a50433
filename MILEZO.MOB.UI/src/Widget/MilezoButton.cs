/*
 * Composite button built as a RelativeLayout around an inflated layout holding a text view, a
 * divider and an image view. The constructors chain to the four-argument one, which inflates the
 * children first and then reads the MilezoButton styleable: a referenced textAppearance supplies
 * base text values, direct attributes override them, and the result goes to the children. The
 * divider shows only with text and a visible image. DrawableStateChanged copies the container's
 * state to the children and, when an image tint exists, recolors the image.
 */
using System;
using System.Globalization;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.UI.Widget
{
    public class MilezoButton : RelativeLayout
    {
        private Android.Widget.TextView mTxtButton;
        private View mViewDivider;
        private ImageView mImgButton;
        /// <summary>
        /// Set only from imageTint; while null the image keeps its own colors.
        /// </summary>
        private ColorStateList mImgColorStateList;

        /// <summary>
        /// Read only when Text is assigned, so it must be set before the text to take effect;
        /// existing text is not re-cased.
        /// </summary>
        public bool TextAllCaps { get; set; }

        public string Text
        {
            get
            {
                return mTxtButton.Text;
            }
            set
            {
                string newText = value;
                if (!string.IsNullOrEmpty(newText) && TextAllCaps)
                {
                    // For example "ok" becomes "OK"; casing follows the current culture.
                    newText = newText.ToUpper(CultureInfo.CurrentCulture);
                }
                mTxtButton.Text = newText;
                SetDivider();
            }
        }

        /// <summary>
        /// Delegates with null attributes, so only the theme attribute and default style supply
        /// values.
        /// </summary>
        public MilezoButton(Context context) :
            this(context, null){}

        /// <summary>
        /// Defaults come from the theme attribute milezoButtonStyle, then from the MilezoButton
        /// style.
        /// </summary>
        public MilezoButton(Context context, IAttributeSet attrs) :
            this(context, attrs, Resource.Attribute.milezoButtonStyle){}

        public MilezoButton(Context context, IAttributeSet attrs, int defStyleAttrs) :
            this(context, attrs, defStyleAttrs, Resource.Style.MilezoButton){}

        public MilezoButton(Context context, IAttributeSet attrs, int defStyleAttrs, int defStyleRes) : base(context, attrs, defStyleAttrs, defStyleRes)
        {
            // Children must exist before attributes are applied, since every setter below writes
            // to them.
            Initialize(context);
            var typeArray = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.MilezoButton, defStyleAttrs, defStyleRes);
            UpdateControlFromStyledAttributes(typeArray);
            typeArray.Recycle();
        }
        protected override void DrawableStateChanged()
        {
            base.DrawableStateChanged();

            // Mirroring enabled, focusable and pressed lets the children's state-dependent
            // drawables and colors follow the button.
            mImgButton.Enabled = Enabled;
            mImgButton.Focusable = Focusable;
            mImgButton.Pressed = Pressed;

            if (mImgColorStateList != null)
            {
                // The tint for the current state falls back to the list's default color when no
                // state matches.
                mImgButton.SetColorFilter(new Color(mImgColorStateList.GetColorForState(GetDrawableState(), new Color(mImgColorStateList.DefaultColor)))); 
            }

            mImgButton.Invalidate();

            mTxtButton.Enabled = Enabled;
            mTxtButton.Focusable = Focusable;
            mTxtButton.Pressed = Pressed;
            mTxtButton.Invalidate();
        }

        /// <summary>
        /// Public counterpart of SetButtonImage that also refreshes the divider; 0 hides the image.
        /// </summary>
        public void SetImageSrc(int resId)
        {
            if (resId == 0)
            {
                mImgButton.Visibility = ViewStates.Gone;
            }
            else
            {
                mImgButton.Visibility = ViewStates.Visible;
                mImgButton.SetImageResource(resId);
            }

            SetDivider();
        }

        private void UpdateControlFromStyledAttributes(TypedArray typeArray)
        {
            TypedArray textAppearance = null;
            // default values of properties
            ColorStateList textColor = null;
            // -1 means keep the layout's text size; opensans is the font when no fontFamily
            // attribute is given.
            int textSize = -1;
            int textStyle = 0;
            string fontFamily = "opensans";
            int imgSrc = 0;

            //Load base style
            var textAppearanceResId = typeArray.GetResourceId(Resource.Styleable.MilezoButton_textAppearance, -1);
            if (textAppearanceResId != -1)
            {
                textAppearance = Context.Theme.ObtainStyledAttributes(textAppearanceResId, Resource.Styleable.TextAppearance);
            }

            if (textAppearance != null)
            {
                int attributesCount = textAppearance.IndexCount;
                // Only attributes present in the appearance are visited, so absent ones keep the
                // defaults above.
                for (int i = 0; i < attributesCount; ++i)
                {
                    int attr = textAppearance.GetIndex(i);
                    if (attr == Resource.Styleable.TextAppearance_android_textColor)
                    {
                        textColor = textAppearance.GetColorStateList(attr);
                    }
                    else if (attr == Resource.Styleable.TextAppearance_android_textSize)
                    {
                        textSize = textAppearance.GetDimensionPixelSize(attr, textSize);
                    }
                    else if (attr == Resource.Styleable.TextAppearance_android_textStyle)
                    {
                        textStyle = textAppearance.GetInt(attr, textStyle);
                    }
                    else if (attr == Resource.Styleable.TextAppearance_textAllCaps)
                    {
                        TextAllCaps = textAppearance.GetBoolean(attr, TextAllCaps);
                    }
                }
            }

            //Overrides the custom attributes.
            Background = typeArray.GetDrawable(Resource.Styleable.MilezoButton_android_background);
            // Assigned after the appearance loop so an appearance's textAllCaps already applies;
            // the divider check here still sees the layout's image visibility, so it is repeated
            // at the end.
            Text = typeArray.GetText(Resource.Styleable.MilezoButton_text);
            // Direct attributes win over the appearance: an appearance size of 14sp with textSize
            // 18sp gives the pixel size of 18sp.
            textSize = typeArray.GetDimensionPixelSize(Resource.Styleable.MilezoButton_textSize, textSize);
            textStyle = (int)typeArray.GetInt(Resource.Styleable.MilezoButton_textStyle, textStyle);
            // Checked for null so the appearance's color survives when textColor is absent.
            var textColorOverride = typeArray.GetColorStateList(Resource.Styleable.MilezoButton_textColor);
            if (textColorOverride != null)
            {
                textColor = textColorOverride;
            }

            var fontFamilyOverride = typeArray.GetString(Resource.Styleable.MilezoButton_fontFamily);
            if (!string.IsNullOrEmpty(fontFamilyOverride))
            {
                fontFamily = fontFamilyOverride;
            }

            imgSrc = typeArray.GetResourceId(Resource.Styleable.MilezoButton_imageSrc, imgSrc);
            // The tint is only stored here; DrawableStateChanged applies it.
            var imgColor = typeArray.GetColorStateList(Resource.Styleable.MilezoButton_imageTint);
            if (imgColor != null)
            {
                mImgColorStateList = imgColor;
            }

            SetButtonText(textColor, textSize, (TextStyle)textStyle, fontFamily);
            SetButtonImage(imgSrc);
            SetDivider();
        }

        private void Initialize(Context context)
        {
            // Inflates with this as root, so the children are attached directly under this layout.
            Inflate(context, Resource.Layout.widget_fbpbutton, this);
            mTxtButton = FindViewById<Android.Widget.TextView>(Resource.Id.fbpbutton_text);
            mViewDivider = FindViewById<View>(Resource.Id.fbpbutton_divider);
            mImgButton = FindViewById<ImageView>(Resource.Id.fbpbutton_img);
        }

        private void SetButtonText(ColorStateList textColor, int textSize, TextStyle textStyle, string fontFamily)
        {
            if (textSize != -1)
            {
                // The size is applied in raw pixels because GetDimensionPixelSize already
                // converted it.
                mTxtButton.SetTextSize(ComplexUnitType.Px, textSize);
            }

            if (textColor != null)
            {
                mTxtButton.SetTextColor(textColor);
            }

            // The typeface is always set, falling back to the opensans family.
            mTxtButton.Typeface = TypefaceHelper.GetTypeFace(Context.Assets, fontFamily, textStyle);
        }

        private void SetButtonImage(int imgSrc)
        {
            if (imgSrc == 0)
            {
                mImgButton.Visibility = ViewStates.Gone;
            }
            else
            {
                mImgButton.Visibility = ViewStates.Visible;
                mImgButton.SetImageResource(imgSrc);
            }
        }

        private void SetDivider()
        {
            if (!string.IsNullOrEmpty(mTxtButton.Text) && (mImgButton.Visibility == ViewStates.Visible))
            {
                mViewDivider.Visibility = ViewStates.Visible;
            }
            else
            {
                mViewDivider.Visibility = ViewStates.Gone;
            }
        }
    }
}
