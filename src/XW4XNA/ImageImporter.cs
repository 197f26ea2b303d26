using Microsoft.Xna.Framework.Content.Pipeline;
using TImport = Microsoft.Xna.Framework.Content.Pipeline.Graphics.TextureContent;

namespace XW4XNA
{
    /// <summary>
    /// This class will be instantiated by the XNA Framework Content Pipeline
    /// to import a file from disk into the specified type, TImport.
    /// 
    /// This should be part of a Content Pipeline Extension Library project.
    /// </summary>
    [ContentImporter(".pic", CacheImportedData=true, DisplayName = "Selvatec .PIC Importer")]
    public partial class ImageImporter : ContentImporter<TImport>
    {
    }
}
