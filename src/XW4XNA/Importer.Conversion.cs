using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;

namespace XW4XNA
{
    public unsafe partial class Importer
    {
        /// <summary>
        /// Called by the framework when importing a .xsi or .dae file: reads it through the
        /// Crosswalk toolkit and converts the scene.
        /// </summary>
        /// <param name="filename">Name of a game asset file</param>
        /// <param name="context">Contains information for importing a game asset, such as a logger interface</param>
        /// <returns>The root node of the converted scene</returns>
        public override Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent Import(string filename, ContentImporterContext context)
        {
            m_pFTKScene = CSLScene.Open(filename);
            if (m_pFTKScene == null)
            {
                throw new InvalidContentException("Could not read the Crosswalk scene " + filename, new ContentIdentity(filename));
            }

            try
            {
                ConvertSceneFromCrosswalk(context);
            }
            finally
            {
                CSLScene.Close(m_pFTKScene);
                m_pFTKScene = null;
            }

            m_Root.Identity = new ContentIdentity(filename);
            return m_Root;
        }

        /// <summary>
        /// Converts each Crosswalk material into a BasicMaterialContent of the same name, kept in
        /// m_MaterialLibrary for FindMaterial.
        /// </summary>
        /// <param name="in_pMaterialLibrary">The scene's material library</param>
        /// <param name="context">Context object</param>
        public void ConvertMaterialLibraryFromCrosswalk(CSLMaterialLibrary* in_pMaterialLibrary, ContentImporterContext context)
        {
            m_MaterialLibrary = new Microsoft.Xna.Framework.Content.Pipeline.Graphics.MaterialContent[in_pMaterialLibrary->iNbMaterials];

            for (int i = 0; i < in_pMaterialLibrary->iNbMaterials; ++i)
            {
                CSLXSIMaterial* l_pFTKMaterial = in_pMaterialLibrary->ppMaterials[i];
                Microsoft.Xna.Framework.Content.Pipeline.Graphics.BasicMaterialContent l_Material = new Microsoft.Xna.Framework.Content.Pipeline.Graphics.BasicMaterialContent();
                l_Material.Name = CSIBCString2String(l_pFTKMaterial->pName);

                for (int l_ShaderIndex = 0; l_ShaderIndex < l_pFTKMaterial->iNbShaders; ++l_ShaderIndex)
                {
                    CSLXSIShader* l_pShader = l_pFTKMaterial->ppShaders[l_ShaderIndex];

                    for (int j = 0; j < l_pShader->iNbParameters; ++j)
                    {
                        System.String l_Name = CSIBCString2String(l_pShader->ppParameters[j]->pName);
                        float l_Value = l_pShader->ppParameters[j]->fValue;

                        if (l_Name.StartsWith("diffuse."))
                        {
                            l_Material.DiffuseColor = SetColorComponent(l_Material.DiffuseColor, l_Name, l_Value);
                        }
                        else if (l_Name.StartsWith("specular."))
                        {
                            l_Material.SpecularColor = SetColorComponent(l_Material.SpecularColor, l_Name, l_Value);
                        }
                        else if (l_Name == "shiny")
                        {
                            l_Material.SpecularPower = l_Value;
                        }
                        else if (l_Name == "transparency")
                        {
                            l_Material.Alpha = 1 - l_Value;
                        }
                    }

                    // The image connected to the diffuse input becomes the texture. Its file is
                    // relative to the scene file.
                    for (int j = 0; j < l_pShader->iNbConnections; ++j)
                    {
                        if (CSIBCString2String(l_pShader->ppConnections[j]->pName) != "diffuse")
                        {
                            continue;
                        }

                        CSLImage* l_pImage = m_pFTKScene->pImageLibrary->FindImage(CSIBCString2String(l_pShader->ppConnections[j]->pImageName));
                        if (l_pImage != null)
                        {
                            l_Material.Texture = new ExternalReference<Microsoft.Xna.Framework.Content.Pipeline.Graphics.TextureContent>(
                                CSIBCString2String(l_pImage->pFileName), new ContentIdentity(CSIBCString2String(m_pFTKScene->pFileName)));
                        }
                    }
                }

                m_MaterialLibrary[i] = l_Material;
            }
        }

        /// <summary>
        /// Sets the red, green or blue component that a parameter such as "diffuse.red" names.
        /// </summary>
        static Vector3? SetColorComponent(Vector3? in_Color, System.String in_ParameterName, float in_Value)
        {
            Vector3 l_Color = in_Color ?? Vector3.Zero;
            switch (in_ParameterName.Substring(in_ParameterName.IndexOf('.') + 1))
            {
                case "red": l_Color.X = in_Value; break;
                case "green": l_Color.Y = in_Value; break;
                case "blue": l_Color.Z = in_Value; break;
            }
            return l_Color;
        }

        /// <summary>
        /// Recursive function that converts a Crosswalk model and its children into nodes: a
        /// BoneContent for a model flagged by MarkBones, a MeshContent for a model with a mesh,
        /// else a NodeContent.
        /// </summary>
        /// <param name="in_pCrosswalkNode">Crosswalk model</param>
        /// <param name="in_Parent">Node that receives the new node, null for the root</param>
        /// <param name="context">Context object</param>
        public void ConvertNodeFromCrosswalk(CSLModel* in_pCrosswalkNode, Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent in_Parent, ContentImporterContext context)
        {
            Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent l_Node = null;

            if ((FTKUtil.FTKNodeUtility.GetFlag(in_pCrosswalkNode) & 0x10000000u) != 0)
            {
                l_Node = new Microsoft.Xna.Framework.Content.Pipeline.Graphics.BoneContent();
            }
            else if (in_pCrosswalkNode->pMesh != null)
            {
                l_Node = ConvertMeshFromCrosswalk(in_pCrosswalkNode);
            }
            else
            {
                l_Node = new Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent();
            }

            l_Node.Name = CSIBCString2String(in_pCrosswalkNode->pName);
            if (FTKUtil.FTKModelUtility.GetCrosswalkTemplate(in_pCrosswalkNode) != null)
            {
                l_Node.Transform = ComputeLocalTransform(FTKUtil.FTKModelUtility.GetCrosswalkTemplate(in_pCrosswalkNode)->Values);
            }
            m_Nodes[l_Node.Name] = l_Node;

            if (in_Parent == null)
            {
                m_Root = l_Node;
            }
            else
            {
                in_Parent.Children.Add(l_Node);
            }

            int l_NbChildren = FTKUtil.FTKNodeUtility.GetChildCount(in_pCrosswalkNode);
            for (int i = 0; i < l_NbChildren; ++i)
            {
                ConvertNodeFromCrosswalk(FTKUtil.FTKNodeUtility.GetChild(in_pCrosswalkNode, i), l_Node, context);
            }
        }

        /// <summary>
        /// Builds the mesh of a model: its positions, and one geometry per triangle list with a
        /// vertex per triangle corner, the channels its attribute lists give, and the weights of
        /// the envelopes that deform the model.
        /// </summary>
        Microsoft.Xna.Framework.Content.Pipeline.Graphics.MeshContent ConvertMeshFromCrosswalk(CSLModel* in_pCrosswalkNode)
        {
            Microsoft.Xna.Framework.Content.Pipeline.Graphics.MeshContent l_Mesh = new Microsoft.Xna.Framework.Content.Pipeline.Graphics.MeshContent();
            CSLXSISubComponentAttributeList** l_ppAttributeLists = in_pCrosswalkNode->pMesh->pShape->ppAttributeLists;
            CSLXSISubComponentAttributeList* l_pPositions = l_ppAttributeLists[(int)CSLXSISubComponentAttributeList.EAttributeType.POSITION];

            for (int i = 0; i < l_pPositions->iCount; ++i)
            {
                l_Mesh.Positions.Add(new Vector3(l_pPositions->pValues[3 * i], l_pPositions->pValues[3 * i + 1], l_pPositions->pValues[3 * i + 2]));
            }

            for (int l_ListIndex = 0; l_ListIndex < in_pCrosswalkNode->pMesh->iNbTriangleLists; ++l_ListIndex)
            {
                CSLXSITriangleList* l_pTriangles = in_pCrosswalkNode->pMesh->ppTriangleLists[l_ListIndex];
                Microsoft.Xna.Framework.Content.Pipeline.Graphics.GeometryContent l_Geometry = new Microsoft.Xna.Framework.Content.Pipeline.Graphics.GeometryContent();
                int l_NbCorners = 3 * l_pTriangles->iNbTriangles;

                l_Geometry.Material = FindMaterial(CSIBCString2String(l_pTriangles->pMaterialName));
                for (int i = 0; i < l_NbCorners; ++i)
                {
                    l_Geometry.Vertices.Add(l_pTriangles->ppIndices[(int)CSLXSISubComponentAttributeList.EAttributeType.POSITION][i]);
                    l_Geometry.Indices.Add(i);
                }

                // Normals, texture coordinates and colors, where both the shape and the triangles
                // have them.
                for (int l_Type = (int)CSLXSISubComponentAttributeList.EAttributeType.NORMAL; l_Type <= (int)CSLXSISubComponentAttributeList.EAttributeType.COLOR; ++l_Type)
                {
                    CSLXSISubComponentAttributeList* l_pList = l_ppAttributeLists[l_Type];
                    int* l_pIndices = l_pTriangles->ppIndices[l_Type];
                    if (l_pList == null || l_pIndices == null)
                    {
                        continue;
                    }

                    int l_Dimension = CSLXSISubComponentAttributeList.Dimensions[l_Type];
                    Vector4[] l_Values = new Vector4[l_NbCorners];
                    for (int i = 0; i < l_NbCorners; ++i)
                    {
                        float* l_pValue = l_pList->pValues + l_Dimension * l_pIndices[i];
                        l_Values[i] = new Vector4(l_pValue[0], l_pValue[1], l_Dimension > 2 ? l_pValue[2] : 0, l_Dimension > 3 ? l_pValue[3] : 0);
                    }

                    switch ((CSLXSISubComponentAttributeList.EAttributeType)l_Type)
                    {
                        case CSLXSISubComponentAttributeList.EAttributeType.NORMAL:
                            l_Geometry.Vertices.Channels.Add(Microsoft.Xna.Framework.Content.Pipeline.Graphics.VertexChannelNames.Normal(0), l_Values.Select(l_Value => new Vector3(l_Value.X, l_Value.Y, l_Value.Z)));
                            break;
                        case CSLXSISubComponentAttributeList.EAttributeType.TEXCOORD:
                            l_Geometry.Vertices.Channels.Add(Microsoft.Xna.Framework.Content.Pipeline.Graphics.VertexChannelNames.TextureCoordinate(0), l_Values.Select(l_Value => new Vector2(l_Value.X, l_Value.Y)));
                            break;
                        default:
                            l_Geometry.Vertices.Channels.Add(Microsoft.Xna.Framework.Content.Pipeline.Graphics.VertexChannelNames.Color(0), l_Values.Select(l_Value => new Color(l_Value)));
                            break;
                    }
                }

                CSLEnvelopeList* l_pEnvelopeList = FTKUtil.FTKSceneUtility.GetTempEnvelopeManager(m_pFTKScene);
                if (l_pEnvelopeList != null)
                {
                    bool l_Skinned = false;
                    Microsoft.Xna.Framework.Content.Pipeline.Graphics.BoneWeightCollection[] l_Weights = new Microsoft.Xna.Framework.Content.Pipeline.Graphics.BoneWeightCollection[l_NbCorners];
                    for (int i = 0; i < l_NbCorners; ++i)
                    {
                        l_Weights[i] = new Microsoft.Xna.Framework.Content.Pipeline.Graphics.BoneWeightCollection();
                    }

                    for (int l_EnvelopeIndex = 0; l_EnvelopeIndex < FTKUtil.TempEnvlManagerUtility.GetEnvelopeCount(l_pEnvelopeList); ++l_EnvelopeIndex)
                    {
                        CSLEnvelope* l_pEnvelope = FTKUtil.TempEnvlManagerUtility.GetEnvelopes(l_pEnvelopeList)[l_EnvelopeIndex];
                        if (FTKUtil.FTKEnvelopeUtility.GetDeformable(l_pEnvelope) != in_pCrosswalkNode)
                        {
                            continue;
                        }

                        l_Skinned = true;
                        System.String l_BoneName = CSIBCString2String(FTKUtil.FTKEnvelopeUtility.GetDeformer(l_pEnvelope)->pName);
                        for (int j = 0; j < l_pEnvelope->iNbWeights; ++j)
                        {
                            for (int i = 0; i < l_NbCorners; ++i)
                            {
                                if (l_Geometry.Vertices.PositionIndices[i] == l_pEnvelope->pWeights[j].iVertexIndex)
                                {
                                    l_Weights[i].Add(new Microsoft.Xna.Framework.Content.Pipeline.Graphics.BoneWeight(l_BoneName, l_pEnvelope->pWeights[j].fWeight / 100));
                                }
                            }
                        }
                    }

                    if (l_Skinned)
                    {
                        l_Geometry.Vertices.Channels.Add(Microsoft.Xna.Framework.Content.Pipeline.Graphics.VertexChannelNames.Weights(0), l_Weights);
                    }
                }

                l_Mesh.Geometry.Add(l_Geometry);
            }

            return l_Mesh;
        }

        /// <summary>
        /// Scale x Rotation X x Rotation Y x Rotation Z x Translation, from the nine values of a
        /// transform template (rotations in degrees).
        /// </summary>
        static Matrix ComputeLocalTransform(float* in_pValues)
        {
            return Matrix.CreateScale(in_pValues[0], in_pValues[1], in_pValues[2]) *
                Matrix.CreateRotationX(MathHelper.ToRadians(in_pValues[3])) *
                Matrix.CreateRotationY(MathHelper.ToRadians(in_pValues[4])) *
                Matrix.CreateRotationZ(MathHelper.ToRadians(in_pValues[5])) *
                Matrix.CreateTranslation(in_pValues[6], in_pValues[7], in_pValues[8]);
        }

        /// <summary>
        /// Recursive function that reads the transform animation of a model and of the models
        /// below it into the named clip, for each model converted into a node.
        /// </summary>
        /// <param name="in_pCrosswalkNode">Crosswalk model</param>
        /// <param name="in_Root">Root node, which holds the clips</param>
        /// <param name="AnimationClipName">Name of the clip</param>
        /// <param name="context">Context object</param>
        public void ConvertNodeAnimationFromCrosswalk(CSLModel* in_pCrosswalkNode, Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent in_Root, System.String AnimationClipName, ContentImporterContext context)
        {
            System.String l_Name = CSIBCString2String(in_pCrosswalkNode->pName);
            if (m_Nodes.ContainsKey(l_Name))
            {
                ConvertTransformAnimationsFromCrosswalk(in_pCrosswalkNode, m_Nodes[l_Name], in_Root, AnimationClipName, context);
            }

            int l_NbChildren = FTKUtil.FTKNodeUtility.GetChildCount(in_pCrosswalkNode);
            for (int i = 0; i < l_NbChildren; ++i)
            {
                ConvertNodeAnimationFromCrosswalk(FTKUtil.FTKNodeUtility.GetChild(in_pCrosswalkNode, i), in_Root, AnimationClipName, context);
            }
        }

        /// <summary>
        /// Adds a channel named after the node to the clip, with a keyframe at each frame where one
        /// of the template's curves has a key: the local transform, its animated values evaluated
        /// at that frame.
        /// </summary>
        /// <param name="in_pCrosswalkNode">Crosswalk model</param>
        /// <param name="in_Node">Node converted from the model</param>
        /// <param name="in_Animation">Clip that receives the channel</param>
        /// <param name="context">Context object</param>
        public void ConvertTransformAnimationFromCrosswalk(CSLModel* in_pCrosswalkNode, Microsoft.Xna.Framework.Content.Pipeline.Graphics.NodeContent in_Node, Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationContent in_Animation, ContentImporterContext context)
        {
            CSLXSITransform* l_pTemplate = FTKUtil.FTKModelUtility.GetCrosswalkTemplate(in_pCrosswalkNode);
            int l_NbAnimations = FTKUtil.FTKTemplateUtility.GetNbAnimations(l_pTemplate);
            if (l_NbAnimations == 0)
            {
                return;
            }

            System.Collections.Generic.SortedSet<float> l_Frames = new System.Collections.Generic.SortedSet<float>();
            for (int i = 0; i < l_NbAnimations; ++i)
            {
                for (int j = 0; j < l_pTemplate->ppFCurves[i]->iNbKeys; ++j)
                {
                    l_Frames.Add(l_pTemplate->ppFCurves[i]->pKeys[2 * j]);
                }
            }

            Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationChannel l_Channel = new Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationChannel();
            float* l_pValues = stackalloc float[9];
            foreach (float l_Frame in l_Frames)
            {
                for (int i = 0; i < 9; ++i)
                {
                    l_pValues[i] = l_pTemplate->Values[i];
                }

                for (int i = 0; i < l_NbAnimations; ++i)
                {
                    // The key at or before the frame: a CONSTANT curve holds it, a LINEAR one
                    // moves toward the next key. Outside its keys a curve holds its end values.
                    CSLFCurve* l_pFCurve = l_pTemplate->ppFCurves[i];
                    float* l_pKeys = l_pFCurve->pKeys;
                    int l_Key = 0;
                    while (l_Key < l_pFCurve->iNbKeys - 1 && l_pKeys[2 * (l_Key + 1)] <= l_Frame)
                    {
                        ++l_Key;
                    }

                    float l_Value = l_pKeys[2 * l_Key + 1];
                    if (l_pFCurve->Interpolation == CSLTemplate.EFCurveInterpolationType.LINEAR && l_Key < l_pFCurve->iNbKeys - 1 && l_Frame > l_pKeys[2 * l_Key])
                    {
                        float l_Amount = (l_Frame - l_pKeys[2 * l_Key]) / (l_pKeys[2 * l_Key + 2] - l_pKeys[2 * l_Key]);
                        l_Value = MathHelper.Lerp(l_Value, l_pKeys[2 * l_Key + 3], l_Amount);
                    }
                    l_pValues[l_pFCurve->iTarget] = l_Value;
                }

                l_Channel.Add(new Microsoft.Xna.Framework.Content.Pipeline.Graphics.AnimationKeyframe(System.TimeSpan.FromSeconds(l_Frame / m_pFTKScene->fFrameRate), ComputeLocalTransform(l_pValues)));
            }

            in_Animation.Channels.Add(in_Node.Name, l_Channel);
        }

        /// <summary>
        /// Attaches the curves of the named action of the model's mixer to the templates of the
        /// models they animate, so that the clip read next holds that action's keys.
        /// </summary>
        /// <param name="in_pModel">Model whose mixer holds the action</param>
        /// <param name="in_pActionName">Name of the action</param>
        /// <param name="context">Context object</param>
        public void ApplyAction(CSLModel* in_pModel, CSIBCString* in_pActionName, ContentImporterContext context)
        {
            System.String l_ActionName = CSIBCString2String(in_pActionName);

            for (int i = 0; i < in_pModel->pMixer->iNbActions; ++i)
            {
                CSLAction* l_pAction = in_pModel->pMixer->ppActions[i];
                if (CSIBCString2String(l_pAction->pName) != l_ActionName)
                {
                    continue;
                }

                for (int j = 0; j < l_pAction->iNbFCurves; ++j)
                {
                    CSLModel* l_pTarget = m_pFTKScene->FindModel(CSIBCString2String(l_pAction->ppFCurves[j]->pModelName));
                    if (l_pTarget != null && FTKUtil.FTKModelUtility.GetCrosswalkTemplate(l_pTarget) != null)
                    {
                        FTKUtil.FTKModelUtility.GetCrosswalkTemplate(l_pTarget)->AddFCurve(l_pAction->ppFCurves[j]);
                    }
                }
                return;
            }
        }
    }
}
