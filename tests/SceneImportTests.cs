/*
 * Tests the importer on its own, covering three cases. The first is the bone-marking pass over a
 * raw scene reached through CSLScene pointers, which is why the class is unsafe. The second is the
 * node tree, mesh, material and skin weights built from the sample scene. The third is the error
 * raised for a file with a bad header.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Xunit;

namespace XW4XNA.Tests
{
    public unsafe class SceneImportTests
    {
        [Fact]
        public void MarkBonesFlagsTheDeformerChainOnly()
        {
            CSLScene* l_pScene = CSLScene.Open(Pipeline.Example);
            new Importer().MarkBones(l_pScene, null);

            // Only the deformer chain, upper and lower, gets the flag value; arm, their parent
            // node, and flesh, the weighted mesh, stay at zero.
            Assert.Equal(0x10000000u, l_pScene->FindModel("upper")->Flags);
            Assert.Equal(0x10000000u, l_pScene->FindModel("lower")->Flags);
            Assert.Equal(0u, l_pScene->FindModel("arm")->Flags);
            Assert.Equal(0u, l_pScene->FindModel("flesh")->Flags);
            CSLScene.Close(l_pScene);
        }

        [Fact]
        public void ImportsTheSampleScene()
        {
            NodeContent l_Root = Pipeline.Build<NodeContent>(Pipeline.Example, "Importer");

            // The root has a single child, arm, which stays a plain node while the bones beneath
            // it become BoneContent.
            NodeContent l_Arm = Assert.Single(l_Root.Children);
            Assert.Equal("arm", l_Arm.Name);
            Assert.IsNotType<BoneContent>(l_Arm);
            BoneContent l_Upper = Assert.IsType<BoneContent>(l_Arm.Children[0]);
            BoneContent l_Lower = Assert.IsType<BoneContent>(Assert.Single(l_Upper.Children));
            Assert.Equal("lower", l_Lower.Name);
            Assert.Equal(Matrix.CreateTranslation(0, 1, 0), l_Lower.Transform);

            MeshContent l_Flesh = Assert.IsType<MeshContent>(l_Arm.Children[1]);
            Assert.Equal(4, l_Flesh.Positions.Count);
            Assert.Equal(new Vector3(0.5f, 2, 0), l_Flesh.Positions[2]);
            GeometryContent l_Geometry = Assert.Single(l_Flesh.Geometry);
            // Three indices make one triangle, so the four positions are split into two triangles.
            Assert.Equal(2, l_Geometry.Indices.Count / 3);
            // Channels are indexed per vertex, not per position.
            Assert.Equal(new Vector2(1, 0), l_Geometry.Vertices.Channels.Get<Vector2>(VertexChannelNames.TextureCoordinate(0))[2]);

            BasicMaterialContent l_Skin = Assert.IsType<BasicMaterialContent>(l_Geometry.Material);
            Assert.Equal("skin", l_Skin.Name);
            Assert.Equal(new Vector3(0.8f, 0.6f, 0.4f), l_Skin.DiffuseColor);
            Assert.Equal(20, l_Skin.SpecularPower);
            // The texture path is resolved against the folder of the scene file.
            Assert.Equal(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Pipeline.Example), "checker.pic"), l_Skin.Texture.Filename);

            // Vertex order can differ from position order, so the test first finds the vertex that
            // uses position 2, (0.5, 2, 0), and then reads that vertex's weights.
            int l_Vertex = l_Geometry.Vertices.PositionIndices.ToList().IndexOf(2);
            BoneWeightCollection l_Weights = l_Geometry.Vertices.Channels.Get<BoneWeightCollection>(VertexChannelNames.Weights(0))[l_Vertex];
            Assert.Equal(new[] { ("upper", 0.4f), ("lower", 0.6f) }, l_Weights.Select(l_Weight => (l_Weight.BoneName, l_Weight.Weight)));
        }

        [Fact]
        public void RefusesAFileWithABadHeader()
        {
            // Import is called with a null context, and the error message must name the offending
            // file.
            InvalidContentException l_Error = Assert.Throws<InvalidContentException>(() => new Importer().Import(Pipeline.Data("bad-header.xsi"), null));
            Assert.Contains("bad-header.xsi", l_Error.Message);
        }
    }
}
