using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;

namespace XSIXNARuntime
{
    /// <summary>
    /// The skinning data that Processor puts in the model's Tag: BoneNames[i] is the bone whose
    /// inverse bind pose is BoneInvBindPoses[i], and the clips are the imported animations.
    /// </summary>
    public class XSIAnimationData
    {
        public List<Matrix> BoneInvBindPoses { get; set; }

        public List<string> BoneNames { get; set; }

        public AnimationContentDictionary AnimationContentDictionary { get; set; }
    }
}
