using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using TImport = Microsoft.Xna.Framework.Content.Pipeline.Graphics.TextureContent;

namespace XW4XNA
{
    public unsafe partial class ImageImporter
    {
        /// <summary>
        /// Called by the framework when importing a .pic file: reads it through the toolkit's PIC
        /// driver into a texture with a single mip level.
        /// </summary>
        /// <param name="filename">Name of a game asset file</param>
        /// <param name="context">Contains information for importing a game asset, such as a logger interface</param>
        /// <returns>The imported texture</returns>
        public override TImport Import(string filename, ContentImporterContext context)
        {
            CSIBCPixMap l_PixMap;
            if (CSIILPICFileDriver.Load(filename, &l_PixMap) != CSIILPICFileDriver.SI_SUCCESS)
            {
                throw new InvalidContentException("Could not read the PIC image " + filename, new ContentIdentity(filename));
            }

            PixelBitmapContent<Color> l_Bitmap = new PixelBitmapContent<Color>(l_PixMap.Width, l_PixMap.Height);
            for (int l_Y = 0; l_Y < l_PixMap.Height; l_Y++)
            {
                for (int l_X = 0; l_X < l_PixMap.Width; l_X++)
                {
                    byte l_Red, l_Green, l_Blue, l_Alpha;
                    l_PixMap.GetPixel(l_X, l_Y, out l_Red, out l_Green, out l_Blue, out l_Alpha);
                    l_Bitmap.SetPixel(l_X, l_Y, new Color(l_Red, l_Green, l_Blue, l_Alpha));
                }
            }
            l_PixMap.Free();

            Texture2DContent l_Texture = new Texture2DContent();
            l_Texture.Identity = new ContentIdentity(filename);
            l_Texture.Mipmaps.Add(l_Bitmap);
            return l_Texture;
        }
    }
}
