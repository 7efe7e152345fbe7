namespace TalriLix.BaseControl
{
    /// <summary>
    /// Colour presets of ArcButton.BackColorEx. Blue is the default.
    /// </summary>
    public enum ArcButtonBackColor
    {
        Blue,
        Orange,
        Yellow,
        Green,
        Gray,
        Transparent,
        UserColor,
        Cyan
    }
}
