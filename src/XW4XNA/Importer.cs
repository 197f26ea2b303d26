using Microsoft.Xna.Framework.Content.Pipeline;

namespace XW4XNA
{
    /// <summary>
    /// This class will be instantiated by the XNA Framework Content Pipeline
    /// to import a file from disk into a NodeContent.
    /// 
    /// This should be part of a Content Pipeline Extension Library project.
    /// </summary>
    [ContentImporter(".xsi", ".dae", DefaultProcessor = "Processor", CacheImportedData=true, DisplayName = "Crosswalk Importer")]
    public unsafe partial class Importer : ContentImporter<Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent>
    {
        /// <summary>
        /// The root node of the scene
        /// </summary>
        Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent m_Root;

        /// <summary>
        /// A collection of materials encountered while processing the scene
        /// </summary>
        Microsoft.Xna.Framework.Content.Pipeline.Graphics.MaterialContent[] m_MaterialLibrary;

        /// <summary>
        /// A collection of all nodes
        /// </summary>
        System.Collections.Generic.Dictionary<string, Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent> m_Nodes;

        /// <summary>
        /// A pointer to the Crosswalk Scene
        /// </summary>
        CSLScene* m_pFTKScene;

        /// <summary>
        /// Builds m_Root's animation clips from the Crosswalk scene and returns 0 on every path
        /// shown. Materials come before the hierarchy, and bones are marked before it too, so the
        /// node conversion can see both.
        /// </summary>
        public int ConvertSceneFromCrosswalk(ContentImporterContext context)
        {
            // A fresh dictionary on each call, so nodes from an earlier import never leak into
            // this one.
            m_Nodes = new System.Collections.Generic.Dictionary<string, Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent>();

            // Convert materials first since they will be needed when we convert the mesh(es)
            ConvertMaterialLibraryFromCrosswalk(FTKUtil.FTKSceneUtility.GetMaterialLibrary(m_pFTKScene), context);

            // Mark the bones
            MarkBones(m_pFTKScene, context);

            // Next, we convert the scene hierarchy
            ConvertNodeFromCrosswalk(FTKUtil.FTKSceneUtility.GetRootModel(m_pFTKScene), null, context);

            // Get the animations
            // Get the first scene model node
            CSLModel* l_pFTKModel = FindFirstModel(FTKUtil.FTKSceneUtility.GetRootModel(m_pFTKScene));

            // Set only when the first model lists at least one named action. When it stays false,
            // all scene animation goes into a single "default_animation" clip.
            bool l_Bool_3dsMaxAnimations = false;
            if ((l_pFTKModel != null) && ( l_pFTKModel->pXSILitePart->pActionNamesList != null ) )
            {
                int l_ActionsCount = l_pFTKModel->pXSILitePart->pActionNamesList->iCount;
                if ( l_ActionsCount != 0 )
                {
                    l_Bool_3dsMaxAnimations = true;
                }
    
                // Each named action becomes its own clip. With 2 actions, "Walk" and "Run", the
                // tree is cleared, the action is applied and the animation is read, once per name.
                for (int i = 0; i < l_ActionsCount; ++i)
                {
                    // Transform animation is disabled first, so channels left over from the
                    // previous action do not get read into this clip.
                    RemoveNodeAnimation(l_pFTKModel, context);
                    
                    ApplyAction(l_pFTKModel, l_pFTKModel->pXSILitePart->pActionNamesList->ppString[i], context);
                    System.String l_ClipName = CSIBCString2String(l_pFTKModel->pXSILitePart->pActionNamesList->ppString[i]);
                    // The clip name doubles as the key in m_Root.Animations. A repeated action
                    // name therefore adds its channels to the clip that already exists.
                    ConvertNodeAnimationFromCrosswalk(FTKUtil.FTKSceneUtility.GetRootModel(m_pFTKScene), m_Root, l_ClipName, context);
                }
    
                // If no actions, try and grab any animation from the scene
            }
            
            // Also reached when the first model has no action list at all, or when no first model
            // is found.
            if ( !l_Bool_3dsMaxAnimations )
            {
                ConvertNodeAnimationFromCrosswalk(FTKUtil.FTKSceneUtility.GetRootModel(m_pFTKScene), m_Root, "default_animation", context);
            }
            
            // Compute the duration of the animations
            foreach (System.Collections.Generic.KeyValuePair<System.String, Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationContent> l_AnimationPair in m_Root.Animations)
            {
                Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationContent l_Animation = l_AnimationPair.Value;
    
                // Duration is the latest keyframe time across all channels. Keys at 0.5s and 2.0s
                // give a duration of 2.0s. A clip with no keyframes keeps whatever Duration it
                // started with.
                foreach (System.Collections.Generic.KeyValuePair<System.String, Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationChannel> l_ChannelPair in l_Animation.Channels)
                {
                    Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationChannel l_Channel = l_ChannelPair.Value;
    
                    foreach (Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationKeyframe l_Keyframe in l_Channel)
                    {
                        if (l_Keyframe.Time > l_Animation.Duration)
                        {
                            l_Animation.Duration = l_Keyframe.Time;
                        }
                    }
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Depth-first search for a node that has a template and no 3D-model parent. The loop stops
        /// at the first child whose subtree gives one.
        /// </summary>
        public CSLModel* FindFirstModel(CSLModel* in_pNode)
        {
            CSLModel* l_pModel = null;

            if ( (FTKUtil.FTKNodeUtility.GetParent3DModel(in_pNode) == null) && (FTKUtil.FTKModelUtility.GetCrosswalkTemplate(in_pNode) != null))
            {
                l_pModel = in_pNode;
            }
            else
            {
                int l_nbChildren = FTKUtil.FTKNodeUtility.GetChildCount(in_pNode);

                for (int i = 0; (l_pModel == null) && (i < l_nbChildren); ++i)
                {
                    l_pModel = FindFirstModel(in_pNode->ppChildren[i]);
                }
            }
            
            return l_pModel;
        }

        /// <summary>
        /// Based on what we see in the FTK scene graph, we'll reorder the progenitors.
        /// We need to be sure that the progenitors list reflects the order observed in the scene graph. This information will
        /// be used later on in the Graphics pipeline to efficiently transforms bones.
        ///
        /// The stored progenitors list plus the 3D model envelope list are equivalent to the ENVL Selvatec 3D input structure.
        /// Basically it tells the graphics pipleine what vertices are affected by what bone and how much.
        /// 
        /// The in_pScene contains a copy of the GLOBAL data, which happened to be a copy of the selected subset of the scene
        /// given to the exporter.
        /// </summary>
        /// <param name="in_pScene">The scene (cut down to the export selection) </param>
        /// <param name="context">Context Object</param>
        public void MarkBones(CSLScene* in_pScene, ContentImporterContext context)
        {
            // When the scene has no envelope manager, nothing is flagged as a bone.
            if (FTKUtil.FTKSceneUtility.GetTempEnvelopeManager(in_pScene) == null)
            {
                return;
            }

            int l_NbEnvelopes = FTKUtil.TempEnvlManagerUtility.GetEnvelopeCount(FTKUtil.FTKSceneUtility.GetTempEnvelopeManager(in_pScene));

            // First, we need to flag the bones that are contained in the progenitor list as part of the skel="ik/simple" cluster
            for (int i = 0; i < l_NbEnvelopes; ++i)
            {
                CSLEnvelope* l_pEnvelope = (FTKUtil.TempEnvlManagerUtility.GetEnvelopes(FTKUtil.FTKSceneUtility.GetTempEnvelopeManager(in_pScene)))[i];

                // Get the progenitor and set its flag
                FTKUtil.FTKNodeUtility.SetFlag(FTKUtil.FTKEnvelopeUtility.GetDeformer(l_pEnvelope), FTKUtil.FTKNodeUtility.GetFlag(l_pEnvelope) | 0x10000000u);

                CSLModel* l_pGuide = FTKUtil.FTKNodeUtility.GetParent(FTKUtil.FTKEnvelopeUtility.GetDeformer(l_pEnvelope));
                // Walks up from the deformer's parent and flags each ancestor. It stops at the
                // scene root or at a node with no 3D-model parent, so neither of those gets
                // flagged.
                while (l_pGuide != FTKUtil.FTKSceneUtility.GetRootModel(in_pScene) && FTKUtil.FTKNodeUtility.GetParent3DModel(l_pGuide) != null)
                {
                    FTKUtil.FTKNodeUtility.SetFlag(l_pGuide, FTKUtil.FTKNodeUtility.GetFlag(l_pEnvelope) | 0x10000000u);
                    l_pGuide = FTKUtil.FTKNodeUtility.GetParent(l_pGuide);
                }                
            }

            // A second pass after every deformer chain is flagged, so that flagged nodes are
            // skipped when subtrees are completed.
            for (int i = 0; i < l_NbEnvelopes; ++i)
            {
                CSLEnvelope* l_pEnvelope = FTKUtil.TempEnvlManagerUtility.GetEnvelopes(FTKUtil.FTKSceneUtility.GetTempEnvelopeManager(in_pScene))[i];
                CompleteEnvelopes(FTKUtil.FTKEnvelopeUtility.GetDeformable(l_pEnvelope), FTKUtil.FTKEnvelopeUtility.GetDeformer(l_pEnvelope), context);
            }
        }

        /// <summary>
        /// Recursive function to flag the bones belonging to an envelope.
        /// </summary>
        /// <param name="in_pCrosswalkNode">Crosswalk model</param>
        /// <param name="in_pBone">Crosswalk Bone</param>
        /// <param name="context">Context object</param>
        public void CompleteEnvelopes(CSLModel* in_pCrosswalkNode, CSLModel* in_pBone, ContentImporterContext context)
        {
            // Only nodes whose flag is still 0 get the bone bit. Nodes that already carry any flag
            // keep it unchanged.
            if (FTKUtil.FTKNodeUtility.GetFlag(in_pBone) == 0)
            {
                FTKUtil.FTKNodeUtility.SetFlag(in_pBone, FTKUtil.FTKNodeUtility.GetFlag(in_pBone) | 0x10000000u);
            }
          
            int l_NbChildren = FTKUtil.FTKNodeUtility.GetChildCount(in_pBone);
            for (int i = 0; i < l_NbChildren; ++i)
            {
                // Recurses through the whole subtree below the deformer. The deformable model is
                // passed down unchanged.
                CompleteEnvelopes(in_pCrosswalkNode, FTKUtil.FTKNodeUtility.GetChild(in_pBone, i), context);
            }
        }

        /// <summary>
        /// Treat Animations from Crosswalk and convert it to XNA AnimationContent
        /// 
        /// We don't need to treat skeletal animation, because there is no such input for crosswalk scene graph (XSI 3D)
        /// All animation will come from one of the following type: Vertex animation, Transformation animation and
        /// no named animation.
        /// </summary>
        /// <param name="in_pCrosswalkNode">Crosswalk node to look for animation</param>
        /// <param name="in_Node">Node for which to get the animation</param>
        /// <param name="in_Root">Root node</param>
        /// <param name="AnimationClipName">NameSpace for animations</param>
        /// <param name="context">Context object</param>
        public void ConvertTransformAnimationsFromCrosswalk
            (CSLModel* in_pCrosswalkNode, Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent in_Node, Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent in_Root, System.String AnimationClipName, ContentImporterContext context)
        {
            Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationContent l_Animation = null;

            // Nodes without a template carry no transform animation, and no clip is created for
            // them.
            if (FTKUtil.FTKModelUtility.GetCrosswalkTemplate(in_pCrosswalkNode) == null)
            {
                return;
            }

            // Create a new animation clip
            if (in_Root.Animations.ContainsKey(AnimationClipName))
            {
                l_Animation = in_Root.Animations[AnimationClipName];
            }
            else
            {
                l_Animation  = new Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationContent();
                l_Animation.Name = AnimationClipName;
                in_Root.Animations.Add(AnimationClipName, l_Animation);
            }

            ConvertTransformAnimationFromCrosswalk(in_pCrosswalkNode, in_Node, l_Animation, context);
        }

        /// <summary>
        /// Covert a Crosswalk String into a CLR String
        /// </summary>
        /// <param name="in_FTKString">The crosswalk formatted string</param>
        /// <returns>A CLR String</returns>
        public unsafe static System.String CSIBCString2String(CSIBCString* in_FTKString)
        {
            return new System.String(FTKUtil.FTKUtil.CSIBCString2FixString(in_FTKString));
        }


        /// <summary>
        /// Find the XNA converted material for a specific XSI Material
        /// </summary>
        /// <param name="l_Name">name of material</param>
        /// <returns>Extracted Material</returns>
        public Microsoft.Xna.Framework.Content.Pipeline.Graphics.MaterialContent FindMaterial(System.String l_Name)
        {
            int l_Index;
            Microsoft.Xna.Framework.Content.Pipeline.Graphics.MaterialContent l_Material = null;

            // Linear search by exact, case-sensitive name. m_MaterialLibrary must already be
            // filled, which means the material conversion has to run first.
            for (l_Index = 0; l_Index < m_MaterialLibrary.Length; l_Index++)
            {
                l_Material = m_MaterialLibrary[l_Index];
                if (l_Material.Name == l_Name)
                {
                    return l_Material;
                }
            }
            // No material with that name gives null, and callers must handle that.
            return null;
        }

        /// <summary>
        /// Recursive function which removes animation at a given depth
        /// </summary>
        /// <param name="in_pNode">FTK node</param>
        /// <param name="context">Context object</param>
        public unsafe void RemoveNodeAnimation(CSLModel* in_pNode, ContentImporterContext context)
        {
            // Disable the transformation animation if the node has a template
            if (FTKUtil.FTKModelUtility.GetCrosswalkTemplate(in_pNode) != null)
            {
                // Transform animation is switched off on every templated node in the subtree,
                // including in_pNode itself.
                FTKUtil.FTKTemplateUtility.DisableTransformationAnimation(FTKUtil.FTKModelUtility.GetCrosswalkTemplate(in_pNode));
            }
            
            int l_nbChildren = FTKUtil.FTKNodeUtility.GetChildCount(in_pNode);
            
            for (int i = 0; i < l_nbChildren; ++i)
            {
                RemoveNodeAnimation(FTKUtil.FTKNodeUtility.GetChild(in_pNode, i), context);
            }
        }
    }
}
