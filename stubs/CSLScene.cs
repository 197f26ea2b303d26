// Stand-in for the scene toolkit: the scene and the objects that the importers walk. Opening a
// file builds them in native memory that the scene owns; CSLScene.Close frees all of it.
using System.Collections.Generic;
using System.Runtime.InteropServices;

public unsafe struct CSIBCString
{
    /// <summary>Null-terminated UTF-8 text.</summary>
    public sbyte* pText;
}

public unsafe struct CSIBCStringList
{
    public int iCount;
    public CSIBCString** ppString;
}

public unsafe struct CSLXSILitePart
{
    /// <summary>The names of the actions in the model's XSI_Mixer; null when it has none.</summary>
    public CSIBCStringList* pActionNamesList;
}

public unsafe struct CSLModel
{
    public CSIBCString* pName;
    public CSLModel* pParent;
    public CSLModel** ppChildren;
    public int iChildCount;
    public uint Flags;
    /// <summary>The transform template; null for the scene root.</summary>
    public CSLXSITransform* pTransform;
    public CSLXSIMesh* pMesh;
    public CSLMixer* pMixer;
    public CSLXSILitePart* pXSILitePart;
}

public unsafe struct CSLTemplate
{
    public enum EFCurveInterpolationType
    {
        CONSTANT,
        LINEAR
    }
}

public unsafe struct CSLXSITransform
{
    /// <summary>Scale x, y, z, rotation x, y, z in degrees, translation x, y, z.</summary>
    public fixed float Values[9];
    /// <summary>Room for one curve per value.</summary>
    public CSLFCurve** ppFCurves;
    public int iNbFCurves;

    /// <summary>Attaches a curve, in place of one that animates the same value.</summary>
    public void AddFCurve(CSLFCurve* in_pFCurve)
    {
        int l_Index = 0;
        while (l_Index < iNbFCurves && ppFCurves[l_Index]->iTarget != in_pFCurve->iTarget)
        {
            l_Index++;
        }
        ppFCurves[l_Index] = in_pFCurve;
        if (l_Index == iNbFCurves)
        {
            iNbFCurves++;
        }
    }
}

public unsafe struct CSLFCurve
{
    /// <summary>In an action, the name of the model the curve animates; else null.</summary>
    public CSIBCString* pModelName;
    /// <summary>The index of the animated value in CSLXSITransform.Values.</summary>
    public int iTarget;
    public CSLTemplate.EFCurveInterpolationType Interpolation;
    public int iNbKeys;
    /// <summary>Frame and value of each key, by increasing frame.</summary>
    public float* pKeys;
}

public unsafe struct CSLAction
{
    public CSIBCString* pName;
    public CSLFCurve** ppFCurves;
    public int iNbFCurves;
}

public unsafe struct CSLMixer
{
    public CSLAction** ppActions;
    public int iNbActions;
}

public unsafe struct CSLXSIMesh
{
    public CSLXSIShape* pShape;
    public CSLXSITriangleList** ppTriangleLists;
    public int iNbTriangleLists;
}

public unsafe struct CSLXSIShape
{
    /// <summary>One list per EAttributeType, null where the shape has none.</summary>
    public CSLXSISubComponentAttributeList** ppAttributeLists;
}

public unsafe struct CSLXSISubComponentAttributeList
{
    public enum EAttributeType
    {
        POSITION,
        NORMAL,
        TEXCOORD,
        COLOR
    }

    /// <summary>The number of floats in each value, by EAttributeType.</summary>
    public static readonly int[] Dimensions = { 3, 3, 2, 4 };

    public int iCount;
    public float* pValues;
}

public unsafe struct CSLXSITriangleList
{
    public int iNbTriangles;
    public CSIBCString* pMaterialName;
    /// <summary>Three indices a triangle per EAttributeType, null where the triangles use none.</summary>
    public int** ppIndices;
}

public unsafe struct CSLMaterialLibrary
{
    public CSLXSIMaterial** ppMaterials;
    public int iNbMaterials;
}

public unsafe struct CSLXSIMaterial
{
    public CSIBCString* pName;
    public CSLXSIShader** ppShaders;
    public int iNbShaders;
}

public unsafe struct CSLXSIShader
{
    public CSLVariantParameter** ppParameters;
    public int iNbParameters;
    public CSLShaderConnectionPoint** ppConnections;
    public int iNbConnections;
}

public unsafe struct CSLVariantParameter
{
    public CSIBCString* pName;
    public float fValue;
}

public unsafe struct CSLShaderConnectionPoint
{
    public CSIBCString* pName;
    /// <summary>The name of the connected image in the image library.</summary>
    public CSIBCString* pImageName;
}

public unsafe struct CSLImageLibrary
{
    public CSLImage** ppImages;
    public int iNbImages;

    public CSLImage* FindImage(string in_Name)
    {
        for (int i = 0; i < iNbImages; i++)
        {
            if (CSLScene.ToString(ppImages[i]->pName) == in_Name)
            {
                return ppImages[i];
            }
        }
        return null;
    }
}

public unsafe struct CSLImage
{
    public CSIBCString* pName;
    /// <summary>The file, relative to the scene file.</summary>
    public CSIBCString* pFileName;
}

public unsafe struct CSLEnvelopeList
{
    public CSLEnvelope** ppEnvelopes;
    public int iNbEnvelopes;
}

public unsafe struct CSLEnvelope
{
    public CSLModel* pDeformed;
    public CSLModel* pDeformer;
    public SLVertexWeight* pWeights;
    public int iNbWeights;
    public uint Flags;
}

public struct SLVertexWeight
{
    public int iVertexIndex;
    /// <summary>In percent.</summary>
    public float fWeight;
}

public unsafe struct CSLScene
{
    public CSIBCString* pFileName;
    public CSLModel* pRoot;
    public CSLMaterialLibrary* pMaterialLibrary;
    public CSLImageLibrary* pImageLibrary;
    /// <summary>Null when the file has no envelope.</summary>
    public CSLEnvelopeList* pEnvelopeList;
    public float fFrameRate;
    /// <summary>The last block allocated for the scene; each block starts with the one before.</summary>
    void** m_pAllocations;

    /// <summary>
    /// Reads a .xsi or .dae file into a new scene. Returns null when the file is missing or is
    /// not a scene file.
    /// </summary>
    public static CSLScene* Open(string in_FileName)
    {
        CSLScene* l_pScene = (CSLScene*)NativeMemory.AllocZeroed((nuint)sizeof(CSLScene));
        l_pScene->pFileName = l_pScene->NewString(in_FileName);
        l_pScene->fFrameRate = 30;
        l_pScene->pRoot = l_pScene->NewModel(null, "Scene_Root", false);
        l_pScene->pMaterialLibrary = l_pScene->New<CSLMaterialLibrary>();
        l_pScene->pImageLibrary = l_pScene->New<CSLImageLibrary>();

        bool l_Read = System.IO.File.Exists(in_FileName) &&
            (in_FileName.EndsWith(".dae", System.StringComparison.OrdinalIgnoreCase) ? COLLADAReader.Read(l_pScene, in_FileName) : XSIReader.Read(l_pScene, in_FileName));
        if (!l_Read)
        {
            Close(l_pScene);
            return null;
        }
        return l_pScene;
    }

    /// <summary>
    /// Frees the scene and everything it owns.
    /// </summary>
    public static void Close(CSLScene* in_pScene)
    {
        while (in_pScene->m_pAllocations != null)
        {
            void** l_pBlock = in_pScene->m_pAllocations;
            in_pScene->m_pAllocations = (void**)*l_pBlock;
            NativeMemory.Free(l_pBlock);
        }
        NativeMemory.Free(in_pScene);
    }

    /// <summary>
    /// Depth-first search of the model tree for a model of that name; null when there is none.
    /// </summary>
    public CSLModel* FindModel(string in_Name)
    {
        return FindModel(pRoot, in_Name);
    }

    static CSLModel* FindModel(CSLModel* in_pModel, string in_Name)
    {
        if (ToString(in_pModel->pName) == in_Name)
        {
            return in_pModel;
        }
        for (int i = 0; i < in_pModel->iChildCount; i++)
        {
            CSLModel* l_pFound = FindModel(in_pModel->ppChildren[i], in_Name);
            if (l_pFound != null)
            {
                return l_pFound;
            }
        }
        return null;
    }

    internal static string ToString(CSIBCString* in_pString)
    {
        return new string(in_pString->pText);
    }

    internal T* New<T>() where T : unmanaged
    {
        return (T*)NewBytes(sizeof(T));
    }

    internal T* NewArray<T>(List<T> in_Items) where T : unmanaged
    {
        T* l_pItems = (T*)NewBytes(in_Items.Count * sizeof(T));
        for (int i = 0; i < in_Items.Count; i++)
        {
            l_pItems[i] = in_Items[i];
        }
        return l_pItems;
    }

    /// <summary>
    /// Zeroed memory that the scene frees when it is closed.
    /// </summary>
    byte* NewBytes(int in_Size)
    {
        void** l_pBlock = (void**)NativeMemory.AllocZeroed((nuint)(sizeof(void*) + in_Size));
        *l_pBlock = m_pAllocations;
        m_pAllocations = l_pBlock;
        return (byte*)(l_pBlock + 1);
    }

    internal CSIBCString* NewString(string in_Text)
    {
        byte[] l_Bytes = System.Text.Encoding.UTF8.GetBytes(in_Text);
        CSIBCString* l_pString = New<CSIBCString>();
        l_pString->pText = (sbyte*)NewBytes(l_Bytes.Length + 1);
        Marshal.Copy(l_Bytes, 0, (System.IntPtr)l_pString->pText, l_Bytes.Length);
        return l_pString;
    }

    /// <summary>
    /// A new model, added to its parent's children; with a template when in_Transform is set,
    /// at unit scale.
    /// </summary>
    internal CSLModel* NewModel(CSLModel* in_pParent, string in_Name, bool in_Transform)
    {
        CSLModel* l_pModel = New<CSLModel>();
        l_pModel->pName = NewString(in_Name);
        l_pModel->pParent = in_pParent;
        l_pModel->pXSILitePart = New<CSLXSILitePart>();
        if (in_Transform)
        {
            l_pModel->pTransform = New<CSLXSITransform>();
            l_pModel->pTransform->ppFCurves = (CSLFCurve**)NewBytes(9 * sizeof(void*));
            l_pModel->pTransform->Values[0] = l_pModel->pTransform->Values[1] = l_pModel->pTransform->Values[2] = 1;
        }
        if (in_pParent != null)
        {
            CSLModel** l_ppChildren = (CSLModel**)NewBytes((in_pParent->iChildCount + 1) * sizeof(void*));
            for (int i = 0; i < in_pParent->iChildCount; i++)
            {
                l_ppChildren[i] = in_pParent->ppChildren[i];
            }
            l_ppChildren[in_pParent->iChildCount++] = l_pModel;
            in_pParent->ppChildren = l_ppChildren;
        }
        return l_pModel;
    }
}
