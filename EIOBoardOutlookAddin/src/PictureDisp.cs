using System;
using System.Drawing;
using stdole;

namespace EIOBoard_Outlook_Addin
{
    /// <summary>
    /// Images as the pictures command bar buttons take: the picture itself, and its mask (black
    /// where the image shows, white where it is transparent).
    /// </summary>
    public static class PictureDisp
    {
        public static IPictureDisp GetPicture(Image image)
        {
            return image == null ? null : new Picture(new Bitmap(image));
        }

        public static IPictureDisp GetMask(Image image)
        {
            if (image == null)
                return null;
            Bitmap source = new Bitmap(image);
            Bitmap mask = new Bitmap(source.Width, source.Height);
            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                    mask.SetPixel(x, y, source.GetPixel(x, y).A < 128 ? Color.White : Color.Black);
            }
            source.Dispose();
            return new Picture(mask);
        }

        /// <summary>A bitmap as a command bar button's picture.</summary>
        public class Picture : IPictureDisp
        {
            public Picture(Bitmap bitmap)
            {
                Bitmap = bitmap;
            }

            public Bitmap Bitmap { get; private set; }
        }
    }
}
