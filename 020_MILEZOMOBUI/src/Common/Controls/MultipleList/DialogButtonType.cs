namespace MILEZO.MOB.UI.Common.Controls.MultipleList
{
    /// <summary>
    /// The dialog button that the user pressed.
    /// </summary>
    public enum DialogButtonType
    {
        Positive,
        Negative
    }
}
