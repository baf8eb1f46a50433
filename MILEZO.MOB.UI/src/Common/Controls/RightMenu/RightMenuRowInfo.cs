/*
 * Holds one right-menu row: a value, left and right icon resource ids, text given as a string or a
 * string resource id, and an enabled flag. -1 marks an absent resource, and GetText resolves the
 * text for display.
 */
using Android.Content;
using Android.Runtime;

namespace MILEZO.MOB.UI.Common.Controls.RightMenu
{
    public class RightMenuRowInfo<TValue>
    {
        public bool IsEnabled
        {
            get;
            set;
        }

        public TValue Value
        {
            get;
            set;
        }

        /// <summary>
        /// Resource hình bên trái
        /// </summary>
        public int LeftIconResId
        {
            get;
            set;
        }

        /// <summary>
        /// Resource hình bên phải
        /// </summary>
        public int RightIconResId
        {
            get;
            set;
        }

        public int TextResId
        {
            // The getter is protected; outside code reads the text through GetText.
            protected get;
            set;
        }

        public string Text
        {
            protected get;
            set;
        }

        /// <summary>
        /// No icons and no text resource, enabled.
        /// </summary>
        public RightMenuRowInfo() :
            this(-1, -1, -1, true)
        {

        }

        public RightMenuRowInfo(int textId) :
            this(-1, textId, -1, true)
        {

        }

        public RightMenuRowInfo(string text) :
            this(-1, text, -1, true)
        {

        }

        public RightMenuRowInfo(int leftIcon, int textId) :
            this(leftIcon, textId, -1, true)
        {

        }

        public RightMenuRowInfo(int leftIcon, int textId, int rightIcon, bool isEnabled = true)
        {
            LeftIconResId = leftIcon;
            TextResId = textId;
            RightIconResId = rightIcon;
            IsEnabled = isEnabled;
        }

        /// <summary>
        /// Thiết lập hình bên trái và chuỗi
        /// </summary>
        public RightMenuRowInfo(int leftIcon, string text) :
            this(leftIcon, text, -1, true)
        {

        }

        /// <summary>
        /// Thiết lập hình bên trái và chuỗi
        /// </summary>
        public RightMenuRowInfo(int leftIcon, string text, int rightIcon, bool isEnabled = true)
        {
            LeftIconResId = leftIcon;
            // A string-based row has no text resource, so GetText uses Text.
            TextResId = -1;
            RightIconResId = rightIcon;
            Text = text;
            IsEnabled = isEnabled;
        }

        public string GetText(Context context)
        {
            // Text wins whenever it is not null, so Text "Sync" returns "Sync" whatever TextResId
            // holds. With Text null, an id of -1 gives null and any other id is looked up with
            // context.GetString.
            return this.Text ?? ((TextResId == -1) ? null : context.GetString(TextResId));
        }
    }
}
