/*
 * Writes tiny Softimage .pic files byte by byte into fresh temporary folders and builds them with
 * "ImageImporter". Each test compares the single mipmap's pixels row by row against expected
 * colours. The cases are a mixed run-length RGBA image, uncompressed RGB where alpha must default
 * to 255, and chained packets that fill colour and alpha separately. A last case checks that a
 * file whose first four bytes differ is refused with an error naming the file.
 */
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Xunit;

namespace XW4XNA.Tests
{
    public class PicImportTests
    {
        /// <summary>
        /// Writes a .pic file: the 104-byte header, then the packets and the pixel data.
        /// </summary>
        static string WritePic(uint in_Magic, int in_Width, int in_Height, params byte[] in_PacketsAndData)
        {
            MemoryStream l_File = new MemoryStream();
            // The magic number is written big-endian, most significant byte first.
            l_File.Write(new byte[] { (byte)(in_Magic >> 24), (byte)(in_Magic >> 16), (byte)(in_Magic >> 8), (byte)in_Magic });
            l_File.Write(new byte[84]);
            l_File.Write("PICT"u8);
            // Width and height take two big-endian bytes each with the high byte zero, so only
            // sizes up to 255 can be written. With the 4 + 84 + 4 + 4 + 8 bytes, this makes the
            // 104-byte header.
            l_File.Write(new byte[] { 0, (byte)in_Width, 0, (byte)in_Height });
            l_File.Write(new byte[8]);
            l_File.Write(in_PacketsAndData);
            string l_Path = Path.Combine(Directory.CreateTempSubdirectory("xw4xna").FullName, "image.pic");
            File.WriteAllBytes(l_Path, l_File.ToArray());
            return l_Path;
        }

        static void AssertPixels(string in_Path, params Color[] in_Pixels)
        {
            // Everything goes through the pipeline as the builder would run it, so the importer's
            // output type is also checked.
            Texture2DContent l_Texture = Pipeline.Build<Texture2DContent>(in_Path, "ImageImporter");
            PixelBitmapContent<Color> l_Bitmap = Assert.IsType<PixelBitmapContent<Color>>(Assert.Single(l_Texture.Mipmaps));
            Assert.Equal(in_Pixels, Enumerable.Range(0, l_Bitmap.Height).SelectMany(l_Y => l_Bitmap.GetRow(l_Y)));
        }

        [Fact]
        public void ReadsMixedRunLengthRGBA()
        {
            // The packet says not chained, 8 bits, mixed run-length, with red, green, blue and
            // alpha. Then 0 gives one literal pixel (1,2,3,4). 129 repeats (5,6,7,8) 129-127 = 2
            // times. 128 reads a 16-bit count of 3 for (9,10,11,12). That gives the six pixels of
            // the 3 by 2 image.
            AssertPixels(WritePic(0x5380F634, 3, 2,
                    0, 8, 2, 0xF0,
                    0, 1, 2, 3, 4, 129, 5, 6, 7, 8,
                    128, 0, 3, 9, 10, 11, 12),
                new Color(1, 2, 3, 4), new Color(5, 6, 7, 8), new Color(5, 6, 7, 8),
                new Color(9, 10, 11, 12), new Color(9, 10, 11, 12), new Color(9, 10, 11, 12));
        }

        [Fact]
        public void ReadsUncompressedRGBWithOpaqueAlpha()
        {
            // The only packet holds red, green and blue with no alpha, so both raw pixels must
            // come out with alpha 255.
            AssertPixels(WritePic(0x5380F634, 2, 1, 0, 8, 0, 0xE0, 1, 2, 3, 4, 5, 6),
                new Color(1, 2, 3, 255), new Color(4, 5, 6, 255));
        }

        [Fact]
        public void ReadsChainedPacketsOneAfterTheOther()
        {
            // Pure run-length RGB, then uncompressed alpha, for each row.
            AssertPixels(WritePic(0x5380F634, 2, 1, 1, 8, 1, 0xE0, 0, 8, 0, 0x10, 2, 7, 8, 9, 50, 60),
                new Color(7, 8, 9, 50), new Color(7, 8, 9, 60));
        }

        [Fact]
        public void RefusesAWrongMagicNumber()
        {
            string l_Path = WritePic(0x12345678, 1, 1, 0, 8, 0, 0xE0, 1, 2, 3);
            // Import is called directly with no context, so the check on the magic number must
            // come before anything needs one.
            InvalidContentException l_Error = Assert.Throws<InvalidContentException>(() => new ImageImporter().Import(l_Path, null));
            Assert.Contains(l_Path, l_Error.Message);
        }
    }
}
