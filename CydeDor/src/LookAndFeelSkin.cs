namespace CydeDor
{
    /// <summary>
    /// Skins 
    /// </summary>
    public enum LookAndFeelSkin
    {
        /// <summary>DevEx_Style</summary>
        DevExpress_Style,
        /// <summary>Office_2010_Black</summary> 
        Office_2010_Black,
        /// <summary>VS2010</summary> 
        VS2010,
        /// <summary>Office_2016_Colorful</summary> 
        Office_2016_Colorful
    }
}
