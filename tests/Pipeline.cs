/*
 * Test helper that runs one source file through MonoGame's PipelineManager and returns the
 * processed object. The project's importer assembly is loaded, and each call works in its own new
 * temporary folder. The default PassThroughProcessor returns the importer's output unchanged, so
 * tests inspect exactly what the importer built. Example and Data resolve files from the folder
 * four levels above the test binaries, so the tests depend on that layout.
 */
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using MonoGame.Framework.Content.Pipeline.Builder;
using XW4XNA;

namespace XW4XNA.Tests
{
    /// <summary>
    /// Runs content through the host's PipelineManager, as the content builder does.
    /// </summary>
    static class Pipeline
    {
        public static readonly string Example = Path.Combine(Root, "example", "arm.xsi");

        static string Root => Path.GetFullPath(Path.Combine(System.AppContext.BaseDirectory, "../../../.."));

        public static string Data(string in_Name) => Path.Combine(Root, "tests", "data", in_Name);

        public static T Build<T>(string in_File, string in_Importer, string in_Processor = "PassThroughProcessor")
        {
            string l_Work = Directory.CreateTempSubdirectory("xw4xna").FullName;
            // The project folder is the source file's own folder, so paths inside the file resolve
            // relative to it.
            PipelineManager l_Manager = new PipelineManager(Path.GetDirectoryName(in_File), Path.Combine(l_Work, "bin"), Path.Combine(l_Work, "obj"));
            // Importer errors then reach the test as exceptions instead of being only logged.
            l_Manager.RethrowExceptions = true;
            l_Manager.AddAssembly(typeof(Importer).Assembly.Location);
            PipelineBuildEvent l_Event = new PipelineBuildEvent { SourceFile = in_File, DestFile = Path.Combine(l_Work, "bin", "out.xnb"), Importer = in_Importer, Processor = in_Processor };
            return (T)l_Manager.ProcessContent(l_Event);
        }

        public static void AssertNear(Matrix in_Expected, Matrix in_Actual)
        {
            // Both matrices are flattened and each element is rounded to four decimals before
            // comparing, so rounding error from trigonometry does not fail a test.
            Xunit.Assert.Equal(Matrix.ToFloatArray(in_Expected).Select(l_Value => System.Math.Round(l_Value, 4)), Matrix.ToFloatArray(in_Actual).Select(l_Value => System.Math.Round(l_Value, 4)));
        }
    }
}
