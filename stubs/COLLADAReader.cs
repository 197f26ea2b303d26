// Stand-in for the scene toolkit: its reader of .dae (COLLADA 1.4) files, which fills the same
// objects as the .xsi reader.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;

static unsafe class COLLADAReader
{
    static readonly string[] s_Semantics = { "VERTEX", "NORMAL", "TEXCOORD", "COLOR" };

    internal static bool Read(CSLScene* in_pScene, string in_FileName)
    {
        XElement l_Collada;
        try
        {
            l_Collada = XDocument.Load(in_FileName).Root;
        }
        catch (System.Xml.XmlException)
        {
            return false;
        }
        XNamespace l_Ns = l_Collada.Name.Namespace;
        if (l_Collada.Name.LocalName != "COLLADA")
        {
            return false;
        }

        Dictionary<string, XElement> l_Ids = new Dictionary<string, XElement>();
        foreach (XElement l_Element in l_Collada.Descendants().Where(l_Element => l_Element.Attribute("id") != null))
        {
            l_Ids.TryAdd((string)l_Element.Attribute("id"), l_Element);
        }
        Func<string, XElement> l_Find = in_Url => l_Ids[in_Url.TrimStart('#')];

        List<IntPtr> l_Images = new List<IntPtr>();
        foreach (XElement l_Image in l_Collada.Descendants(l_Ns + "image"))
        {
            l_Images.Add((IntPtr)XSIReader.NewImage(in_pScene, (string)l_Image.Attribute("id"), Uri.UnescapeDataString(l_Image.Element(l_Ns + "init_from").Value.Trim())));
        }

        List<IntPtr> l_Materials = new List<IntPtr>();
        foreach (XElement l_Material in l_Collada.Descendants(l_Ns + "material"))
        {
            l_Materials.Add((IntPtr)ReadMaterial(in_pScene, l_Ns, MaterialName(l_Material), l_Find((string)l_Material.Element(l_Ns + "instance_effect").Attribute("url"))));
        }
        XSIReader.SetLibraries(in_pScene, l_Images, l_Materials);

        XElement l_InstanceScene = l_Collada.Descendants(l_Ns + "instance_visual_scene").FirstOrDefault();
        XElement l_VisualScene = l_InstanceScene != null ? l_Find((string)l_InstanceScene.Attribute("url")) : l_Collada.Descendants(l_Ns + "visual_scene").First();
        Dictionary<XElement, IntPtr> l_Models = new Dictionary<XElement, IntPtr>();
        foreach (XElement l_Node in l_VisualScene.Elements(l_Ns + "node"))
        {
            ReadNode(in_pScene, l_Ns, l_Find, in_pScene->pRoot, l_Node, l_Models);
        }

        // Skin controllers: the skinned node is the deformed model, each joint a deformer.
        List<IntPtr> l_Envelopes = new List<IntPtr>();
        foreach (KeyValuePair<XElement, IntPtr> l_Pair in l_Models)
        {
            XElement l_Instance = l_Pair.Key.Element(l_Ns + "instance_controller");
            if (l_Instance == null)
            {
                continue;
            }
            XElement l_Skin = l_Find((string)l_Instance.Attribute("url")).Element(l_Ns + "skin");
            XElement l_VertexWeights = l_Skin.Element(l_Ns + "vertex_weights");
            XElement l_JointInput = l_VertexWeights.Elements(l_Ns + "input").First(l_Input => (string)l_Input.Attribute("semantic") == "JOINT");
            XElement l_WeightInput = l_VertexWeights.Elements(l_Ns + "input").First(l_Input => (string)l_Input.Attribute("semantic") == "WEIGHT");
            string[] l_Joints = l_Find((string)l_JointInput.Attribute("source")).Elements().First(l_Array => l_Array.Name.LocalName.EndsWith("_array")).Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            float[] l_WeightValues = Floats(l_Find((string)l_WeightInput.Attribute("source")).Element(l_Ns + "float_array"));
            int[] l_Counts = Ints(l_VertexWeights.Element(l_Ns + "vcount"));
            int[] l_Values = Ints(l_VertexWeights.Element(l_Ns + "v"));
            int l_Stride = l_VertexWeights.Elements(l_Ns + "input").Max(l_Input => (int)l_Input.Attribute("offset")) + 1;
            int l_JointOffset = (int)l_JointInput.Attribute("offset");
            int l_WeightOffset = (int)l_WeightInput.Attribute("offset");

            List<SLVertexWeight>[] l_Weights = l_Joints.Select(l_Joint => new List<SLVertexWeight>()).ToArray();
            int l_Position = 0;
            for (int l_Vertex = 0; l_Vertex < l_Counts.Length; l_Vertex++)
            {
                for (int i = 0; i < l_Counts[l_Vertex]; i++, l_Position += l_Stride)
                {
                    int l_Joint = l_Values[l_Position + l_JointOffset];
                    float l_Weight = l_WeightValues[l_Values[l_Position + l_WeightOffset]];
                    l_Weights[l_Joint].Add(new SLVertexWeight { iVertexIndex = l_Vertex, fWeight = 100 * l_Weight });
                }
            }

            for (int l_Joint = 0; l_Joint < l_Joints.Length; l_Joint++)
            {
                XElement l_JointNode = new[] { "sid", "name", "id" }
                    .Select(l_Attribute => l_Models.Keys.FirstOrDefault(l_Node => (string)l_Node.Attribute(l_Attribute) == l_Joints[l_Joint]))
                    .First(l_Node => l_Node != null);
                l_Envelopes.Add((IntPtr)XSIReader.NewEnvelope(in_pScene, (CSLModel*)l_Pair.Value, (CSLModel*)l_Models[l_JointNode], l_Weights[l_Joint]));
            }
        }
        if (l_Envelopes.Count > 0)
        {
            XSIReader.SetEnvelopes(in_pScene, l_Envelopes);
        }

        // Animation channels "node id/transform sid.X" (or .Y, .Z, .ANGLE), keyed in seconds.
        foreach (XElement l_Channel in l_Collada.Descendants(l_Ns + "channel"))
        {
            string[] l_Target = ((string)l_Channel.Attribute("target")).Split('/', '.');
            XElement l_Node = l_Find(l_Target[0]);
            XElement l_Transform = l_Node.Elements().First(l_Element => (string)l_Element.Attribute("sid") == l_Target[1]);
            int l_Index = l_Transform.Name.LocalName == "rotate" ? 3 + RotationAxis(Floats(l_Transform)) :
                (l_Transform.Name.LocalName == "scale" ? 0 : 6) + (l_Target[2][0] - 'X');

            XElement l_Sampler = l_Find((string)l_Channel.Attribute("source"));
            Func<string, XElement> l_SamplerSource = in_Semantic => l_Find((string)l_Sampler.Elements(l_Ns + "input").First(l_Input => (string)l_Input.Attribute("semantic") == in_Semantic).Attribute("source"));
            float[] l_Times = Floats(l_SamplerSource("INPUT").Element(l_Ns + "float_array"));
            float[] l_Outputs = Floats(l_SamplerSource("OUTPUT").Element(l_Ns + "float_array"));
            List<float> l_Keys = new List<float>();
            for (int i = 0; i < l_Times.Length; i++)
            {
                l_Keys.Add(l_Times[i] * in_pScene->fFrameRate);
                l_Keys.Add(l_Outputs[i]);
            }
            CSLTemplate.EFCurveInterpolationType l_Interpolation = l_SamplerSource("INTERPOLATION").Element(l_Ns + "Name_array").Value.Trim().StartsWith("STEP") ? CSLTemplate.EFCurveInterpolationType.CONSTANT : CSLTemplate.EFCurveInterpolationType.LINEAR;
            ((CSLModel*)l_Models[l_Node])->pTransform->AddFCurve(XSIReader.NewFCurve(in_pScene, null, l_Index, l_Interpolation, l_Keys));
        }
        return true;
    }

    static string MaterialName(XElement in_Material)
    {
        return (string)in_Material.Attribute("name") ?? (string)in_Material.Attribute("id");
    }

    /// <summary>
    /// A material with one shader holding the effect's phong, blinn or lambert values, and the
    /// image of its diffuse texture as the "diffuse" connection.
    /// </summary>
    static CSLXSIMaterial* ReadMaterial(CSLScene* in_pScene, XNamespace in_Ns, string in_Name, XElement in_Effect)
    {
        XElement l_Shading = in_Effect.Descendants().First(l_Element => l_Element.Name.LocalName is "phong" or "blinn" or "lambert");
        Func<string, XElement> l_NewParameter = in_Sid => in_Effect.Descendants(in_Ns + "newparam").FirstOrDefault(l_Parameter => (string)l_Parameter.Attribute("sid") == in_Sid);
        List<IntPtr> l_Parameters = new List<IntPtr>();
        List<IntPtr> l_Connections = new List<IntPtr>();

        foreach (string l_Input in new[] { "diffuse", "specular" })
        {
            XElement l_Color = l_Shading.Element(in_Ns + l_Input)?.Element(in_Ns + "color");
            if (l_Color != null)
            {
                float[] l_Values = Floats(l_Color);
                l_Parameters.Add((IntPtr)XSIReader.NewParameter(in_pScene, l_Input + ".red", l_Values[0]));
                l_Parameters.Add((IntPtr)XSIReader.NewParameter(in_pScene, l_Input + ".green", l_Values[1]));
                l_Parameters.Add((IntPtr)XSIReader.NewParameter(in_pScene, l_Input + ".blue", l_Values[2]));
            }
        }
        foreach (string[] l_Input in new[] { new[] { "shininess", "shiny" }, new[] { "transparency", "transparency" } })
        {
            XElement l_Value = l_Shading.Element(in_Ns + l_Input[0])?.Element(in_Ns + "float");
            if (l_Value != null)
            {
                l_Parameters.Add((IntPtr)XSIReader.NewParameter(in_pScene, l_Input[1], Floats(l_Value)[0]));
            }
        }

        XElement l_Texture = l_Shading.Element(in_Ns + "diffuse")?.Element(in_Ns + "texture");
        if (l_Texture != null)
        {
            // The texture names an image, or a sampler2D newparam whose source is a surface newparam.
            string l_Image = (string)l_Texture.Attribute("texture");
            XElement l_Sampler = l_NewParameter(l_Image)?.Element(in_Ns + "sampler2D");
            if (l_Sampler != null)
            {
                l_Image = l_NewParameter(l_Sampler.Element(in_Ns + "source").Value.Trim()).Element(in_Ns + "surface").Element(in_Ns + "init_from").Value.Trim();
            }
            l_Connections.Add((IntPtr)XSIReader.NewConnection(in_pScene, "diffuse", l_Image));
        }

        return XSIReader.NewMaterial(in_pScene, in_Name, new List<IntPtr> { (IntPtr)XSIReader.NewShader(in_pScene, l_Parameters, l_Connections) });
    }

    static void ReadNode(CSLScene* in_pScene, XNamespace in_Ns, Func<string, XElement> in_Find, CSLModel* in_pParent, XElement in_Node, Dictionary<XElement, IntPtr> io_Models)
    {
        CSLModel* l_pModel = in_pScene->NewModel(in_pParent, (string)in_Node.Attribute("name") ?? (string)in_Node.Attribute("id"), true);
        io_Models[in_Node] = (IntPtr)l_pModel;
        float* l_pValues = l_pModel->pTransform->Values;

        foreach (XElement l_Element in in_Node.Elements())
        {
            float[] l_Floats = l_Element.Name.LocalName is "matrix" or "translate" or "scale" or "rotate" ? Floats(l_Element) : null;
            switch (l_Element.Name.LocalName)
            {
                case "matrix":
                    // Column vectors in the file; XNA's row vectors take the transpose.
                    Matrix l_Matrix = Matrix.Transpose(new Matrix(l_Floats[0], l_Floats[1], l_Floats[2], l_Floats[3], l_Floats[4], l_Floats[5], l_Floats[6], l_Floats[7],
                        l_Floats[8], l_Floats[9], l_Floats[10], l_Floats[11], l_Floats[12], l_Floats[13], l_Floats[14], l_Floats[15]));
                    l_Matrix.Decompose(out Vector3 l_Scale, out Quaternion l_Rotation, out Vector3 l_Translation);
                    Matrix l_R = Matrix.CreateFromQuaternion(l_Rotation);
                    // Rotation X x Rotation Y x Rotation Z has M13 = -sin Y, M23 / M33 = tan X, M12 / M11 = tan Z.
                    float[] l_Decomposed = { l_Scale.X, l_Scale.Y, l_Scale.Z,
                        MathHelper.ToDegrees(MathF.Atan2(l_R.M23, l_R.M33)), MathHelper.ToDegrees(MathF.Asin(-l_R.M13)), MathHelper.ToDegrees(MathF.Atan2(l_R.M12, l_R.M11)),
                        l_Translation.X, l_Translation.Y, l_Translation.Z };
                    for (int i = 0; i < 9; i++)
                    {
                        l_pValues[i] = l_Decomposed[i];
                    }
                    break;
                case "translate":
                case "scale":
                    int l_First = l_Element.Name.LocalName == "scale" ? 0 : 6;
                    for (int i = 0; i < 3; i++)
                    {
                        l_pValues[l_First + i] = l_Floats[i];
                    }
                    break;
                case "rotate":
                    l_pValues[3 + RotationAxis(l_Floats)] = l_Floats[3];
                    break;
                case "instance_geometry":
                case "instance_controller":
                    XElement l_Geometry = in_Find((string)l_Element.Attribute("url"));
                    if (l_Geometry.Name.LocalName == "controller")
                    {
                        l_Geometry = in_Find((string)l_Geometry.Element(in_Ns + "skin").Attribute("source"));
                    }
                    Dictionary<string, string> l_Bindings = l_Element.Descendants(in_Ns + "instance_material").ToDictionary(
                        l_Binding => (string)l_Binding.Attribute("symbol"), l_Binding => MaterialName(in_Find((string)l_Binding.Attribute("target"))));
                    ReadMesh(in_pScene, in_Ns, in_Find, l_pModel, l_Geometry.Element(in_Ns + "mesh"), l_Bindings);
                    break;
                case "node":
                    ReadNode(in_pScene, in_Ns, in_Find, l_pModel, l_Element, io_Models);
                    break;
            }
        }
    }

    /// <summary>
    /// The shape takes the source of each semantic (the first texture coordinate set); each
    /// triangles (or all-triangle polylist) element becomes a triangle list.
    /// </summary>
    static void ReadMesh(CSLScene* in_pScene, XNamespace in_Ns, Func<string, XElement> in_Find, CSLModel* in_pModel, XElement in_Mesh, Dictionary<string, string> in_Bindings)
    {
        List<XElement> l_Primitives = in_Mesh.Elements().Where(l_Element => l_Element.Name.LocalName == "triangles" ||
            (l_Element.Name.LocalName == "polylist" && Ints(l_Element.Element(in_Ns + "vcount")).All(l_Count => l_Count == 3))).ToList();
        List<XElement> l_Inputs = l_Primitives.SelectMany(l_Primitive => l_Primitive.Elements(in_Ns + "input")).OrderBy(l_Input => (int?)l_Input.Attribute("set") ?? 0).ToList();

        CSLXSISubComponentAttributeList** l_ppAttributeLists = XSIReader.NewAttributeLists(in_pScene);
        string[] l_Sources = new string[s_Semantics.Length];
        for (int l_Type = 0; l_Type < s_Semantics.Length; l_Type++)
        {
            XElement l_Input = l_Inputs.FirstOrDefault(l_Element => (string)l_Element.Attribute("semantic") == s_Semantics[l_Type]);
            if (l_Input == null)
            {
                continue;
            }
            l_Sources[l_Type] = (string)l_Input.Attribute("source");
            XElement l_Source = in_Find(l_Type == (int)CSLXSISubComponentAttributeList.EAttributeType.POSITION ? (string)in_Find(l_Sources[l_Type]).Elements(in_Ns + "input").First(l_Position => (string)l_Position.Attribute("semantic") == "POSITION").Attribute("source") : l_Sources[l_Type]);
            float[] l_Values = Floats(l_Source.Element(in_Ns + "float_array"));
            int l_Stride = (int?)l_Source.Descendants(in_Ns + "accessor").First().Attribute("stride") ?? 1;
            List<float> l_List = new List<float>();
            for (int l_Start = 0; l_Start + l_Stride <= l_Values.Length; l_Start += l_Stride)
            {
                for (int i = 0; i < CSLXSISubComponentAttributeList.Dimensions[l_Type]; i++)
                {
                    // The file's t counts up from the bottom row; a missing alpha is opaque.
                    float l_Value = i < l_Stride ? l_Values[l_Start + i] : 1;
                    l_List.Add(l_Type == (int)CSLXSISubComponentAttributeList.EAttributeType.TEXCOORD && i == 1 ? 1 - l_Value : l_Value);
                }
            }
            l_ppAttributeLists[l_Type] = XSIReader.NewAttributeList(in_pScene, l_List.Count / CSLXSISubComponentAttributeList.Dimensions[l_Type], l_List);
        }

        List<IntPtr> l_TriangleLists = new List<IntPtr>();
        foreach (XElement l_Primitive in l_Primitives)
        {
            int l_NbTriangles = (int)l_Primitive.Attribute("count");
            int[] l_P = Ints(l_Primitive.Element(in_Ns + "p"));
            int l_Stride = l_Primitive.Elements(in_Ns + "input").Max(l_Input => (int)l_Input.Attribute("offset")) + 1;
            int** l_ppIndices = XSIReader.NewIndexLists(in_pScene);
            foreach (XElement l_Input in l_Primitive.Elements(in_Ns + "input"))
            {
                int l_Type = Array.IndexOf(l_Sources, (string)l_Input.Attribute("source"));
                if (l_Type >= 0)
                {
                    int l_Offset = (int)l_Input.Attribute("offset");
                    l_ppIndices[l_Type] = in_pScene->NewArray(Enumerable.Range(0, 3 * l_NbTriangles).Select(l_Corner => l_P[l_Corner * l_Stride + l_Offset]).ToList());
                }
            }
            string l_Symbol = (string)l_Primitive.Attribute("material") ?? "";
            l_TriangleLists.Add((IntPtr)XSIReader.NewTriangleList(in_pScene, l_NbTriangles, in_Bindings.GetValueOrDefault(l_Symbol, l_Symbol), l_ppIndices));
        }
        XSIReader.SetMesh(in_pScene, in_pModel, l_ppAttributeLists, l_TriangleLists);
    }

    /// <summary>
    /// 0, 1 or 2 for a rotation about X, Y or Z.
    /// </summary>
    static int RotationAxis(float[] in_Rotate)
    {
        return in_Rotate[0] != 0 ? 0 : (in_Rotate[1] != 0 ? 1 : 2);
    }

    static float[] Floats(XElement in_Element)
    {
        return in_Element.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(l_Value => float.Parse(l_Value, CultureInfo.InvariantCulture)).ToArray();
    }

    static int[] Ints(XElement in_Element)
    {
        return in_Element.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
    }
}
