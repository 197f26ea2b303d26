/*
 * Imports a skinned, animated COLLADA file through the same "Importer" used for .xsi files. The
 * test checks the node tree: a plain "leg" node holding a hip-to-knee bone chain and a mesh. It
 * then checks the mesh's positions, indices, texture coordinates, material and per-vertex bone
 * weights, and finally the single "knee" animation channel.
 */
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Xunit;

namespace XW4XNA.Tests
{
    public class ColladaImportTests
    {
        [Fact]
        public void ImportsASkinnedAnimatedScene()
        {
            string l_File = Pipeline.Data("skinned.dae");
            NodeContent l_Root = Pipeline.Build<NodeContent>(l_File, "Importer");

            NodeContent l_Leg = Assert.Single(l_Root.Children);
            // The leg is the parent of bones but must itself stay a plain NodeContent.
            Assert.IsNotType<BoneContent>(l_Leg);
            // A pure translation can be compared exactly, while transforms with rotations go
            // through AssertNear.
            Assert.Equal(Matrix.CreateTranslation(0, 0, 3), l_Leg.Transform);
            BoneContent l_Hip = Assert.IsType<BoneContent>(l_Leg.Children[0]);
            Pipeline.AssertNear(Matrix.CreateRotationZ(MathHelper.PiOver2) * Matrix.CreateTranslation(0, 1, 0), l_Hip.Transform);
            BoneContent l_Knee = Assert.IsType<BoneContent>(Assert.Single(l_Hip.Children));

            // The mesh must come after the bone chain among the leg's children, at index 1.
            MeshContent l_Mesh = Assert.IsType<MeshContent>(l_Leg.Children[1]);
            Assert.Equal("skin-mesh", l_Mesh.Name);
            Assert.Equal(new[] { Vector3.Zero, Vector3.UnitX, new Vector3(0, 2, 0) }, l_Mesh.Positions);
            GeometryContent l_Geometry = Assert.Single(l_Mesh.Geometry);
            Assert.Equal(new[] { 0, 1, 2 }, l_Geometry.Vertices.PositionIndices);
            Assert.Equal(new[] { Vector2.UnitY, Vector2.One, Vector2.Zero }, l_Geometry.Vertices.Channels.Get<Vector2>(VertexChannelNames.TextureCoordinate(0)));
            BasicMaterialContent l_Skin = Assert.IsType<BasicMaterialContent>(l_Geometry.Material);
            Assert.Equal("skin", l_Skin.Name);
            // The texture path must come out absolute: the .dae file's own folder joined with
            // textures/checker.pic.
            Assert.Equal(Path.Combine(Path.GetDirectoryName(l_File), "textures", "checker.pic"), l_Skin.Texture.Filename);

            // Each vertex's weights are written as "bone weight" pairs in order. The middle vertex
            // is split 0.25 to the hip and 0.75 to the knee, and the other two are bound wholly to
            // one bone.
            Assert.Equal(new[] { "hip 1", "hip 0.25 knee 0.75", "knee 1" },
                l_Geometry.Vertices.Channels.Get<BoneWeightCollection>(VertexChannelNames.Weights(0)).Select(l_Weights => string.Join(" ", l_Weights.Select(l_Weight => l_Weight.BoneName + " " + l_Weight.Weight))));

            AnimationContent l_Clip = l_Root.Animations["default_animation"];
            AnimationChannel l_KneeChannel = Assert.Single(l_Clip.Channels).Value;
            // The second key is at one second and carries the knee's animated transform.
            Assert.Equal(System.TimeSpan.FromSeconds(1), l_KneeChannel[1].Time);
            Pipeline.AssertNear(Matrix.CreateRotationZ(MathHelper.PiOver2) * Matrix.CreateTranslation(0, 1, 0), l_KneeChannel[1].Transform);
            Assert.Equal("knee", l_Clip.Channels.Keys.Single());
        }
    }
}
