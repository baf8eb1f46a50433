using Android.Text;
using Android.Text.Style;
using Android.Views;

namespace MILEZO.MOB.UI.Helper
{
    /// <summary>
    ///     A class that supports to span clickable event for <see cref="Android.Widget.TextView" /> text.
    /// </summary>
    public class ClickSpan : ClickableSpan
    {
        /// <summary>
        /// Passed unchanged to the listener on every click.
        /// </summary>
        private string mTag;
        private IOnClickListener mListener;

        /// <summary cref="ClickSpan">
        ///     Initialize an instance of <see cref="ClickSpan" />.
        /// </summary>
        /// <param name="tag">To specify tag so that the event subscriber can identify.</param>
        /// <param name="listener">To subscribe clickable event.</param>
        public ClickSpan(string tag, IOnClickListener listener)
        {
            mTag = tag;
            mListener = listener;
        }

        /// <inheritdoc />
        public override void OnClick(View widget)
        {
            // A null listener makes the click do nothing. The tag lets one listener tell several
            // spans apart.
            if (mListener != null)
                mListener.Click(mTag);
        }

        /// <summary>
        ///     This interface allow to subscribe clickable event in a text.
        /// </summary>
        public interface IOnClickListener
        {
            /// <summary>
            ///     An event raise when the text being click
            /// </summary>
            /// <param name="tag">An passed tag identifier</param>
            void Click(string tag);
        }
    }
}
