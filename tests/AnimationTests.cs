/*
 * Builds .xsi scenes with the project's "Importer" and checks the animation clips in the resulting
 * root node. The example arm scene has to give exactly one clip, "default_animation", with a
 * single channel for "upper". A file with a mixer has to give one clip per action, named after the
 * action. Each keyframe is checked through AssertKeyframe, which needs an exact time and a
 * transform equal to four decimals.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Xunit;

namespace XW4XNA.Tests
{
    public class AnimationTests
    {
        /// <summary>
        /// The time must match exactly, while the transform goes through Pipeline.AssertNear, so
        /// float error from the rotations below does not fail the test.
        /// </summary>
        static void AssertKeyframe(double in_Seconds, Matrix in_Transform, AnimationKeyframe in_Keyframe)
        {
            Assert.Equal(TimeSpan.FromSeconds(in_Seconds), in_Keyframe.Time);
            Pipeline.AssertNear(in_Transform, in_Keyframe.Transform);
        }

        [Fact]
        public void ReadsTheSceneAnimationIntoTheDefaultClip()
        {
            NodeContent l_Root = Pipeline.Build<NodeContent>(Pipeline.Example, "Importer");

            // Assert.Single fails if the importer produced more than one clip, so the scene's
            // curves must all land in the default clip.
            AnimationContent l_Clip = Assert.Single(l_Root.Animations).Value;
            Assert.Equal("default_animation", l_Clip.Name);
            Assert.Equal(TimeSpan.FromSeconds(1), l_Clip.Duration);
            AnimationChannel l_Upper = l_Clip.Channels["upper"];
            // This also fails if any model other than "upper" got a channel.
            Assert.Single(l_Clip.Channels);
            Assert.Equal(2, l_Upper.Count);
            AssertKeyframe(0, Matrix.Identity, l_Upper[0]);
            AssertKeyframe(1, Matrix.CreateRotationZ(MathHelper.ToRadians(45)), l_Upper[1]);
        }

        [Fact]
        public void ReadsEachActionIntoItsOwnClip()
        {
            NodeContent l_Root = Pipeline.Build<NodeContent>(Pipeline.Data("actions.xsi"), "Importer");

            // The names are sorted first, so the check does not depend on the dictionary's order.
            Assert.Equal(new[] { "Run", "Walk" }, l_Root.Animations.Keys.OrderBy(l_Name => l_Name));

            // Walk's curve replaces the one the model had in the file.
            AnimationChannel l_Walker = Assert.Single(l_Root.Animations["Walk"].Channels, l_Pair => l_Pair.Key == "walker").Value;
            // Walk must hold only the "walker" channel, and its second key must be the action's
            // translation of 3 along X.
            Assert.Single(l_Root.Animations["Walk"].Channels);
            AssertKeyframe(1, Matrix.CreateTranslation(3, 0, 0), l_Walker[1]);

            // A key at every frame where one curve has one; CONSTANT holds, LINEAR interpolates,
            // and both hold their end values outside their keys.
            AnimationContent l_Run = l_Root.Animations["Run"];
            // The clip lasts as long as its last keyframe, at 2 seconds.
            Assert.Equal(TimeSpan.FromSeconds(2), l_Run.Duration);
            AnimationChannel l_Leg = Assert.Single(l_Run.Channels).Value;
            // The rotation comes first, then the translation, matching Matrix multiplication order
            // in XNA.
            Func<float, float, float, Matrix> l_Leg_Transform = (l_RotationX, l_Y, l_Z) => Matrix.CreateRotationX(MathHelper.ToRadians(l_RotationX)) * Matrix.CreateTranslation(0, l_Y, l_Z);
            // There are four keys, at 0, 0.5, 1.5 and 2 seconds. The expected Z values 0, 1.5, 4.5
            // and 6 lie on one line of 3 per second, so Z is linear. Rotation (10, 20, 20, 30) and
            // Y (-1, -1, -3, -3) step and then hold, as constant keys do.
            Assert.Equal(4, l_Leg.Count);
            AssertKeyframe(0, l_Leg_Transform(10, -1, 0), l_Leg[0]);
            AssertKeyframe(0.5, l_Leg_Transform(20, -1, 1.5f), l_Leg[1]);
            AssertKeyframe(1.5, l_Leg_Transform(20, -3, 4.5f), l_Leg[2]);
            AssertKeyframe(2, l_Leg_Transform(30, -3, 6), l_Leg[3]);
        }
    }
}
