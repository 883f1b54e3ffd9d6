namespace DevExpress.Tutorials.Win
{
    /// <summary>
    /// Declared in DevExpress.Tutorials.Win, not CydeDor, so users need that namespace.
    /// </summary>
    public delegate void ToolTipCalcSizeEventHandler(object sender, ToolTipCalcSizeEventArgs e);
    public delegate void ToolTipCanShowEventHandler(object sender, ToolTipCanShowEventArgs e);
    public delegate void ToolTipCustomDrawEventHandler(object sender, ToolTipCustomDrawEventArgs e);
}
