/*
 * Runs scenes through the importer and processor together and checks the built model: the skinning
 * data stored in its Tag, and that a mesh's transform is moved into its vertex data.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using XSIXNARuntime;
using Xunit;

namespace XW4XNA.Tests
{
    public class ProcessorTests
    {
        [Fact]
        public void AttachesTheSkinningDataToTheModel()
        {
            ModelContent l_Model = Pipeline.Build<ModelContent>(Pipeline.Example, "Importer", "Processor");

            XSIAnimationData l_Data = Assert.IsType<XSIAnimationData>(l_Model.Tag);
            Assert.Equal(new[] { "upper", "lower" }, l_Data.BoneNames);
            // Lower sits one unit above upper, so its inverse bind pose is translation (0, -1, 0),
            // while upper's is identity.
            Assert.Equal(new[] { Matrix.Identity, Matrix.CreateTranslation(0, -1, 0) }, l_Data.BoneInvBindPoses);
            Assert.True(l_Data.AnimationContentDictionary.ContainsKey("default_animation"));
        }

        [Fact]
        public void BakesTheMeshTransformIntoTheBuiltModel()
        {
            ModelContent l_Model = Pipeline.Build<ModelContent>(Pipeline.Data("offset-mesh.xsi"), "Importer", "Processor");

            ModelMeshContent l_Mesh = Assert.Single(l_Model.Meshes);
            Assert.Equal(Matrix.Identity, l_Mesh.ParentBone.Transform);
            // Bytes 8 to 11 hold the third float of the first vertex; a value of 2 there, with an
            // identity parent bone, shows the transform was applied to the vertices.
            Assert.Equal(2f, System.BitConverter.ToSingle(l_Mesh.MeshParts[0].VertexBuffer.VertexData, 8));
        }
    }
}
