// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress drawing): the Graphics that
// custom-draw events hand to their handlers.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>
    /// Wraps the Graphics a cell or node is drawn on.
    /// </summary>
    public class GraphicsCache
    {
        /// <summary>
        /// Wraps <paramref name="graphics"/>.
        /// </summary>
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        /// <summary>The Graphics to draw on.</summary>
        public Graphics Graphics { get; }
    }
}
