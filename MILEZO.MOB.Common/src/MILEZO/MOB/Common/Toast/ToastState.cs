/*
 * Lists the kinds of toast notification; Info is zero and so the default.
 */
namespace MILEZO.MOB.Common.Toast
{
    public enum ToastState
    {
        Info, Error, Warning, Success, None, Default, Message
    }
}
