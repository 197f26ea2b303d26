using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Xna.Framework;
using XSIXNARuntime;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;


namespace XW4XNA
{
    /// <summary>
    /// A custom processor extends the builtin framework ModelProcessor class.
    ///
    /// Calls the standard model processor, so the only thing we need
    /// to add is the code to build up the skinning data.
    /// </summary>
    [ContentProcessor(DisplayName = "Crosswalk Model Processor")]
    public class Processor : ContentProcessor<NodeContent, ModelContent>
    {
        /// <summary>
        /// Gathers the skinning data and freezes the mesh transforms on the input, then runs the
        /// stock ModelProcessor and attaches that data to the model's Tag: bone names, inverse bind
        /// poses and the imported clips.
        /// </summary>
        public override ModelContent Process(NodeContent input, ContentProcessorContext context)
        {
            XSIAnimationData l_AnimationData = null;
            ModelContent l_ModelContent = null;

            l_AnimationData = new XSIAnimationData();

            l_AnimationData.BoneInvBindPoses = new List<Matrix>();
            l_AnimationData.BoneNames = new List<string>();


            // This must run on the input before FreezeMeshTransform changes mesh transforms. Bone
            // order is depth-first, and BoneNames[i] pairs with BoneInvBindPoses[i].
            ComputeInverseBindPose(input, l_AnimationData);
            l_AnimationData.AnimationContentDictionary = input.Animations;

            // Mesh transforms are frozen only when bones exist. Otherwise meshes keep their node
            // transforms.
            if (l_AnimationData.BoneNames.Count > 0)
            {
                FreezeMeshTransform(input);
            }

            ModelProcessor l_Processor = new ModelProcessor();
            l_ModelContent = l_Processor.Process(input, context);

            l_ModelContent.Tag = l_AnimationData; 

            return (l_ModelContent);
        }


        /// <summary>
        /// FreezeMeshTransform -- algorithm from Microsoft with just a slight modifiaction.
        /// </summary>
        /// <param name="input">Node whose child meshes get their transform frozen</param>
        public void FreezeMeshTransform(NodeContent input)
        {
            foreach (NodeContent l_child in input.Children)
            {
                MeshContent l_Mesh = l_child as MeshContent;
                if (l_Mesh != null)
                {
                    // Transform is the mesh's local transform, not its absolute one. Vertices are
                    // baked by it, and then it is reset to identity so it is not applied twice.
                    MeshHelper.TransformScene(l_Mesh, l_Mesh.Transform);
                    l_Mesh.Transform = Matrix.Identity;
                }
                FreezeMeshTransform(l_child);
            }
        }


        /// <summary>
        /// Recursive function that compute the inverse bind pose of the bone
        /// </summary>
        /// <param name="input">Bone, in this case</param>
        /// <param name="in_AnimationData">pointer to the struct that will hold the animation info</param>
        public void ComputeInverseBindPose(NodeContent input, XSIAnimationData in_AnimationData)
        {
            BoneContent l_Bone = null;

            foreach (NodeContent l_child in input.Children)
            {
                // If this is a bone, we store it.
                l_Bone = l_child as BoneContent;
                if (l_Bone != null)
                {
                    // The inverse of the bone's absolute transform at bind time maps model space
                    // into bone space for skinning.
                    Matrix l_InvBindPose = Matrix.Invert(l_Bone.AbsoluteTransform);
                    in_AnimationData.BoneInvBindPoses.Add(l_InvBindPose);

                    in_AnimationData.BoneNames.Add(l_Bone.Name);
                }

                ComputeInverseBindPose(l_child, in_AnimationData);
            }
        }
    }
}
