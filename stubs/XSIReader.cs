// Stand-in for the scene toolkit: its reader of .xsi text files, which parses the file into a
// tree of templates and builds the scene's objects from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

/// <summary>
/// A template of the file: `Type [Name] { items }`, its numbers and strings in Values, its nested
/// templates in Children.
/// </summary>
sealed class XSITemplate
{
    internal string Type;
    internal string Name;
    internal List<object> Values = new List<object>();
    internal List<XSITemplate> Children = new List<XSITemplate>();

    internal IEnumerable<XSITemplate> All(string in_Type)
    {
        return Children.Where(l_Child => l_Child.Type == in_Type);
    }

    internal float Number(int in_Index)
    {
        return (float)Values[in_Index];
    }

    internal string Text(int in_Index)
    {
        return (string)Values[in_Index];
    }
}

static unsafe class XSIReader
{
    static readonly string[] s_TargetKinds = { "SCALING", "ROTATION", "TRANSLATION" };

    internal static bool Read(CSLScene* in_pScene, string in_FileName)
    {
        string l_Text = File.ReadAllText(in_FileName);
        string[] l_Header = l_Text.Split('\n')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Only the text form is accepted here: a header naming the binary form makes this stub
        // return false, whereas the toolkit's reader also reads binary .xsi files.
        if (l_Header.Length < 3 || l_Header[0] != "xsi" || !l_Header[1].Contains("txt"))
        {
            return false;
        }

        XSITemplate l_File = new XSITemplate();
        int l_Position = l_Text.IndexOf('\n');
        ParseItems(l_Text, ref l_Position, l_File);

        foreach (XSITemplate l_SceneInfo in l_File.All("SI_Scene"))
        {
            in_pScene->fFrameRate = l_SceneInfo.Number(3);
        }

        List<IntPtr> l_Images = new List<IntPtr>();
        foreach (XSITemplate l_Image in l_File.All("XSI_ImageLibrary").SelectMany(l_Library => l_Library.All("XSI_Image")))
        {
            l_Images.Add((IntPtr)NewImage(in_pScene, l_Image.Name, l_Image.Text(0)));
        }

        List<IntPtr> l_Materials = new List<IntPtr>();
        foreach (XSITemplate l_Material in l_File.All("XSI_MaterialLibrary").SelectMany(l_Library => l_Library.All("XSI_Material")))
        {
            List<IntPtr> l_Shaders = new List<IntPtr>();
            foreach (XSITemplate l_Shader in l_Material.All("XSI_Shader"))
            {
                // "program id", p, p pairs "parameter", number, c, c pairs "parameter", "image".
                List<IntPtr> l_Parameters = new List<IntPtr>();
                List<IntPtr> l_Connections = new List<IntPtr>();
                int l_NbParameters = (int)l_Shader.Number(1);
                for (int i = 0; i < l_NbParameters; i++)
                {
                    l_Parameters.Add((IntPtr)NewParameter(in_pScene, l_Shader.Text(2 + 2 * i), l_Shader.Number(3 + 2 * i)));
                }
                int l_First = 3 + 2 * l_NbParameters;
                for (int i = 0; i < (int)l_Shader.Number(l_First - 1); i++)
                {
                    l_Connections.Add((IntPtr)NewConnection(in_pScene, l_Shader.Text(l_First + 2 * i), l_Shader.Text(l_First + 2 * i + 1)));
                }
                l_Shaders.Add((IntPtr)NewShader(in_pScene, l_Parameters, l_Connections));
            }
            l_Materials.Add((IntPtr)NewMaterial(in_pScene, l_Material.Name, l_Shaders));
        }
        SetLibraries(in_pScene, l_Images, l_Materials);

        foreach (XSITemplate l_Model in l_File.All("SI_Model"))
        {
            ReadModel(in_pScene, in_pScene->pRoot, l_Model);
        }

        foreach (XSITemplate l_EnvelopeList in l_File.All("SI_EnvelopeList"))
        {
            List<IntPtr> l_Envelopes = new List<IntPtr>();
            foreach (XSITemplate l_Envelope in l_EnvelopeList.All("SI_Envelope"))
            {
                List<SLVertexWeight> l_Weights = new List<SLVertexWeight>();
                for (int i = 0; i < (int)l_Envelope.Number(2); i++)
                {
                    l_Weights.Add(new SLVertexWeight { iVertexIndex = (int)l_Envelope.Number(3 + 2 * i), fWeight = l_Envelope.Number(4 + 2 * i) });
                }
                l_Envelopes.Add((IntPtr)NewEnvelope(in_pScene, in_pScene->FindModel(l_Envelope.Text(0)), in_pScene->FindModel(l_Envelope.Text(1)), l_Weights));
            }
            SetEnvelopes(in_pScene, l_Envelopes);
        }
        return true;
    }

    static void ReadModel(CSLScene* in_pScene, CSLModel* in_pParent, XSITemplate in_Model)
    {
        CSLModel* l_pModel = in_pScene->NewModel(in_pParent, in_Model.Name, true);

        foreach (XSITemplate l_Transform in in_Model.All("XSI_Transform"))
        {
            for (int i = 0; i < 9; i++)
            {
                l_pModel->pTransform->Values[i] = l_Transform.Number(i);
            }
            foreach (XSITemplate l_FCurve in l_Transform.All("SI_FCurve"))
            {
                l_pModel->pTransform->AddFCurve(ReadFCurve(in_pScene, l_FCurve));
            }
        }

        foreach (XSITemplate l_Mesh in in_Model.All("XSI_Mesh"))
        {
            CSLXSISubComponentAttributeList** l_ppAttributeLists = NewAttributeLists(in_pScene);
            foreach (XSITemplate l_List in l_Mesh.All("XSI_Shape").SelectMany(l_Shape => l_Shape.All("XSI_SubComponentAttributeList")))
            {
                int l_Type = AttributeType(l_List.Text(0));
                int l_Count = (int)l_List.Number(1);
                List<float> l_Values = l_List.Values.Skip(2).Take(l_Count * CSLXSISubComponentAttributeList.Dimensions[l_Type]).Cast<float>().ToList();
                l_ppAttributeLists[l_Type] = NewAttributeList(in_pScene, l_Count, l_Values);
            }

            List<IntPtr> l_TriangleLists = new List<IntPtr>();
            foreach (XSITemplate l_Triangles in l_Mesh.All("XSI_TriangleList"))
            {
                int l_NbTriangles = (int)l_Triangles.Number(0);
                int** l_ppIndices = NewIndexLists(in_pScene);
                foreach (XSITemplate l_List in l_Triangles.All("XSI_SubComponentList"))
                {
                    l_ppIndices[AttributeType(l_List.Text(0))] = in_pScene->NewArray(l_List.Values.Skip(1).Take(3 * l_NbTriangles).Select(l_Index => (int)(float)l_Index).ToList());
                }
                l_TriangleLists.Add((IntPtr)NewTriangleList(in_pScene, l_NbTriangles, l_Triangles.Text(1), l_ppIndices));
            }
            SetMesh(in_pScene, l_pModel, l_ppAttributeLists, l_TriangleLists);
        }

        foreach (XSITemplate l_Mixer in in_Model.All("XSI_Mixer"))
        {
            SetMixer(in_pScene, l_pModel, l_Mixer.All("XSI_Action").Select(l_Action => new KeyValuePair<string, List<IntPtr>>(
                l_Action.Name, l_Action.All("SI_FCurve").Select(l_FCurve => (IntPtr)ReadFCurve(in_pScene, l_FCurve)).ToList())).ToList());
        }

        foreach (XSITemplate l_Child in in_Model.All("SI_Model"))
        {
            ReadModel(in_pScene, l_pModel, l_Child);
        }
    }

    /// <summary>
    /// "target", "CONSTANT" or "LINEAR", n, then n pairs frame, value. In an action the target
    /// is "model name.TARGET".
    /// </summary>
    static CSLFCurve* ReadFCurve(CSLScene* in_pScene, XSITemplate in_FCurve)
    {
        string l_Target = in_FCurve.Text(0);
        string l_ModelName = null;
        int l_Dot = l_Target.LastIndexOf('.');
        if (l_Dot >= 0)
        {
            l_ModelName = l_Target.Substring(0, l_Dot);
            l_Target = l_Target.Substring(l_Dot + 1);
        }
        string[] l_Parts = l_Target.Split('-');
        int l_Index = 3 * Array.IndexOf(s_TargetKinds, l_Parts[0]) + (l_Parts[1][0] - 'X');
        List<float> l_Keys = in_FCurve.Values.Skip(3).Take(2 * (int)in_FCurve.Number(2)).Cast<float>().ToList();
        // Any interpolation other than CONSTANT becomes LINEAR in this stub, whereas dotXSI curves
        // can also be HERMITE or CUBIC, which the toolkit keeps as their own key types.
        return NewFCurve(in_pScene, l_ModelName, l_Index, in_FCurve.Text(1) == "CONSTANT" ? CSLTemplate.EFCurveInterpolationType.CONSTANT : CSLTemplate.EFCurveInterpolationType.LINEAR, l_Keys);
    }

    static int AttributeType(string in_Semantic)
    {
        return (int)Enum.Parse<CSLXSISubComponentAttributeList.EAttributeType>(in_Semantic);
    }

    /// <summary>
    /// Reads items up to the closing brace or the end of the text: numbers, "strings" and nested
    /// templates, separated by commas and white space; `//` starts a comment.
    /// </summary>
    static void ParseItems(string in_Text, ref int io_Position, XSITemplate in_Template)
    {
        while (true)
        {
            while (io_Position < in_Text.Length && (char.IsWhiteSpace(in_Text[io_Position]) || in_Text[io_Position] == ','))
            {
                io_Position++;
            }
            if (io_Position >= in_Text.Length)
            {
                return;
            }
            char l_Char = in_Text[io_Position];
            if (l_Char == '}')
            {
                io_Position++;
                return;
            }
            if (in_Text.Substring(io_Position).StartsWith("//"))
            {
                io_Position = in_Text.IndexOf('\n', io_Position) < 0 ? in_Text.Length : in_Text.IndexOf('\n', io_Position);
            }
            else if (l_Char == '"')
            {
                int l_End = in_Text.IndexOf('"', io_Position + 1);
                in_Template.Values.Add(in_Text.Substring(io_Position + 1, l_End - io_Position - 1));
                io_Position = l_End + 1;
            }
            else
            {
                string l_Word = ReadWord(in_Text, ref io_Position);
                if (char.IsDigit(l_Char) || l_Char == '-' || l_Char == '+' || l_Char == '.')
                {
                    in_Template.Values.Add(float.Parse(l_Word, CultureInfo.InvariantCulture));
                    continue;
                }
                XSITemplate l_Child = new XSITemplate { Type = l_Word };
                SkipWhiteSpace(in_Text, ref io_Position);
                if (in_Text[io_Position] != '{')
                {
                    l_Child.Name = ReadWord(in_Text, ref io_Position);
                    SkipWhiteSpace(in_Text, ref io_Position);
                }
                io_Position++;
                ParseItems(in_Text, ref io_Position, l_Child);
                in_Template.Children.Add(l_Child);
            }
        }
    }

    static void SkipWhiteSpace(string in_Text, ref int io_Position)
    {
        while (char.IsWhiteSpace(in_Text[io_Position]))
        {
            io_Position++;
        }
    }

    static string ReadWord(string in_Text, ref int io_Position)
    {
        int l_Start = io_Position;
        while (io_Position < in_Text.Length && !char.IsWhiteSpace(in_Text[io_Position]) && "{},\"".IndexOf(in_Text[io_Position]) < 0)
        {
            io_Position++;
        }
        return in_Text.Substring(l_Start, io_Position - l_Start);
    }

    // Builders shared with the COLLADA reader.

    /// <summary>
    /// An image whose file is relative to the scene file, with `/` or `\` separators.
    /// </summary>
    internal static CSLImage* NewImage(CSLScene* in_pScene, string in_Name, string in_FileName)
    {
        CSLImage* l_pImage = in_pScene->New<CSLImage>();
        l_pImage->pName = in_pScene->NewString(in_Name);
        l_pImage->pFileName = in_pScene->NewString(in_FileName.Replace('\\', '/'));
        return l_pImage;
    }

    internal static void SetLibraries(CSLScene* in_pScene, List<IntPtr> in_Images, List<IntPtr> in_Materials)
    {
        in_pScene->pImageLibrary->ppImages = (CSLImage**)in_pScene->NewArray(in_Images);
        in_pScene->pImageLibrary->iNbImages = in_Images.Count;
        in_pScene->pMaterialLibrary->ppMaterials = (CSLXSIMaterial**)in_pScene->NewArray(in_Materials);
        in_pScene->pMaterialLibrary->iNbMaterials = in_Materials.Count;
    }

    internal static CSLXSISubComponentAttributeList** NewAttributeLists(CSLScene* in_pScene)
    {
        return (CSLXSISubComponentAttributeList**)in_pScene->NewArray(new List<IntPtr>(new IntPtr[4]));
    }

    internal static int** NewIndexLists(CSLScene* in_pScene)
    {
        return (int**)in_pScene->NewArray(new List<IntPtr>(new IntPtr[4]));
    }

    internal static CSLXSISubComponentAttributeList* NewAttributeList(CSLScene* in_pScene, int in_Count, List<float> in_Values)
    {
        CSLXSISubComponentAttributeList* l_pList = in_pScene->New<CSLXSISubComponentAttributeList>();
        l_pList->iCount = in_Count;
        l_pList->pValues = in_pScene->NewArray(in_Values);
        return l_pList;
    }

    internal static CSLXSITriangleList* NewTriangleList(CSLScene* in_pScene, int in_NbTriangles, string in_MaterialName, int** in_ppIndices)
    {
        CSLXSITriangleList* l_pTriangles = in_pScene->New<CSLXSITriangleList>();
        l_pTriangles->iNbTriangles = in_NbTriangles;
        l_pTriangles->pMaterialName = in_pScene->NewString(in_MaterialName);
        l_pTriangles->ppIndices = in_ppIndices;
        return l_pTriangles;
    }

    internal static void SetMesh(CSLScene* in_pScene, CSLModel* in_pModel, CSLXSISubComponentAttributeList** in_ppAttributeLists, List<IntPtr> in_TriangleLists)
    {
        in_pModel->pMesh = in_pScene->New<CSLXSIMesh>();
        in_pModel->pMesh->pShape = in_pScene->New<CSLXSIShape>();
        in_pModel->pMesh->pShape->ppAttributeLists = in_ppAttributeLists;
        in_pModel->pMesh->ppTriangleLists = (CSLXSITriangleList**)in_pScene->NewArray(in_TriangleLists);
        in_pModel->pMesh->iNbTriangleLists = in_TriangleLists.Count;
    }

    internal static CSLFCurve* NewFCurve(CSLScene* in_pScene, string in_ModelName, int in_Target, CSLTemplate.EFCurveInterpolationType in_Interpolation, List<float> in_Keys)
    {
        CSLFCurve* l_pFCurve = in_pScene->New<CSLFCurve>();
        l_pFCurve->pModelName = in_ModelName == null ? null : in_pScene->NewString(in_ModelName);
        l_pFCurve->iTarget = in_Target;
        l_pFCurve->Interpolation = in_Interpolation;
        l_pFCurve->iNbKeys = in_Keys.Count / 2;
        l_pFCurve->pKeys = in_pScene->NewArray(in_Keys);
        return l_pFCurve;
    }

    /// <summary>
    /// Gives the model a mixer with these actions, and lists their names in its lite part.
    /// </summary>
    static void SetMixer(CSLScene* in_pScene, CSLModel* in_pModel, List<KeyValuePair<string, List<IntPtr>>> in_Actions)
    {
        List<IntPtr> l_Actions = new List<IntPtr>();
        List<IntPtr> l_Names = new List<IntPtr>();
        foreach (KeyValuePair<string, List<IntPtr>> l_Pair in in_Actions)
        {
            CSLAction* l_pAction = in_pScene->New<CSLAction>();
            l_pAction->pName = in_pScene->NewString(l_Pair.Key);
            l_pAction->ppFCurves = (CSLFCurve**)in_pScene->NewArray(l_Pair.Value);
            l_pAction->iNbFCurves = l_Pair.Value.Count;
            l_Actions.Add((IntPtr)l_pAction);
            l_Names.Add((IntPtr)l_pAction->pName);
        }
        in_pModel->pMixer = in_pScene->New<CSLMixer>();
        in_pModel->pMixer->ppActions = (CSLAction**)in_pScene->NewArray(l_Actions);
        in_pModel->pMixer->iNbActions = l_Actions.Count;
        in_pModel->pXSILitePart->pActionNamesList = in_pScene->New<CSIBCStringList>();
        in_pModel->pXSILitePart->pActionNamesList->ppString = (CSIBCString**)in_pScene->NewArray(l_Names);
        in_pModel->pXSILitePart->pActionNamesList->iCount = l_Names.Count;
    }

    internal static CSLVariantParameter* NewParameter(CSLScene* in_pScene, string in_Name, float in_Value)
    {
        CSLVariantParameter* l_pParameter = in_pScene->New<CSLVariantParameter>();
        l_pParameter->pName = in_pScene->NewString(in_Name);
        l_pParameter->fValue = in_Value;
        return l_pParameter;
    }

    internal static CSLShaderConnectionPoint* NewConnection(CSLScene* in_pScene, string in_Name, string in_ImageName)
    {
        CSLShaderConnectionPoint* l_pConnection = in_pScene->New<CSLShaderConnectionPoint>();
        l_pConnection->pName = in_pScene->NewString(in_Name);
        l_pConnection->pImageName = in_pScene->NewString(in_ImageName);
        return l_pConnection;
    }

    internal static CSLXSIShader* NewShader(CSLScene* in_pScene, List<IntPtr> in_Parameters, List<IntPtr> in_Connections)
    {
        CSLXSIShader* l_pShader = in_pScene->New<CSLXSIShader>();
        l_pShader->ppParameters = (CSLVariantParameter**)in_pScene->NewArray(in_Parameters);
        l_pShader->iNbParameters = in_Parameters.Count;
        l_pShader->ppConnections = (CSLShaderConnectionPoint**)in_pScene->NewArray(in_Connections);
        l_pShader->iNbConnections = in_Connections.Count;
        return l_pShader;
    }

    internal static CSLXSIMaterial* NewMaterial(CSLScene* in_pScene, string in_Name, List<IntPtr> in_Shaders)
    {
        CSLXSIMaterial* l_pMaterial = in_pScene->New<CSLXSIMaterial>();
        l_pMaterial->pName = in_pScene->NewString(in_Name);
        l_pMaterial->ppShaders = (CSLXSIShader**)in_pScene->NewArray(in_Shaders);
        l_pMaterial->iNbShaders = in_Shaders.Count;
        return l_pMaterial;
    }

    internal static CSLEnvelope* NewEnvelope(CSLScene* in_pScene, CSLModel* in_pDeformed, CSLModel* in_pDeformer, List<SLVertexWeight> in_Weights)
    {
        CSLEnvelope* l_pEnvelope = in_pScene->New<CSLEnvelope>();
        l_pEnvelope->pDeformed = in_pDeformed;
        l_pEnvelope->pDeformer = in_pDeformer;
        l_pEnvelope->pWeights = in_pScene->NewArray(in_Weights);
        l_pEnvelope->iNbWeights = in_Weights.Count;
        return l_pEnvelope;
    }

    internal static void SetEnvelopes(CSLScene* in_pScene, List<IntPtr> in_Envelopes)
    {
        in_pScene->pEnvelopeList = in_pScene->New<CSLEnvelopeList>();
        in_pScene->pEnvelopeList->ppEnvelopes = (CSLEnvelope**)in_pScene->NewArray(in_Envelopes);
        in_pScene->pEnvelopeList->iNbEnvelopes = in_Envelopes.Count;
    }
}
