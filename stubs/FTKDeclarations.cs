// Stand-in for the scene toolkit: the types that the project only names in the signatures of
// Module1's native declarations. Nothing reaches into them, so each is an empty struct.

public struct CSLAnimatableType
{
    public enum EElementType
    {
    }
}

/// <summary>
/// This struct is empty, while the toolkit's 4x4 matrix holds its sixteen elements, so their sizes
/// differ.
/// </summary>
public struct CSIBCMatrix4x4 { }
public struct CSIBCNode { }
public struct CdotXSITemplate { }
public struct CdotXSIParam { }
public struct CXSIParser { }
public struct CCOLLADATemplate { }
public struct CSLCOLLADAScene { }
public struct CSLSceneInfo { }
public struct CSLBaseFCurve { }
public struct CSLActionFCurve { }
public struct CSLLinearKey { }
public struct CSLHermiteKey { }
public struct CSLCubicKey { }
public struct CSLConstantKey { }
public struct CSLBezierKey { }
public struct CSLStaticValue { }
public struct CSLXSIBasePose { }
public struct CSLXSIVertexList { }
public struct CSLXSISubComponentList { }
public struct CSLPrimitive { }
public struct CSLBaseMaterial { }
public struct CSLConnectionPoint { }
public struct CSLCustomPSet { }
public struct CSLULongProxy { }
public struct CSLUByteProxy { }
public struct CSLShortProxy { }
public struct CSLLongProxy { }
public struct CSLIntProxy { }
public struct CSLFloatProxy { }
public struct CSLDoubleProxy { }
public struct CSLByteProxy { }
public struct CSLBoolProxy { }
public struct CSLStringProxy { }
public struct SIFile { }
public struct SIFileInterface { }
public struct FloatArray { }
public struct StringArray { }
public struct IntList { }
public struct FloatList { }
public struct PtrList { }
public struct FiList { }
public struct FjList { }
public struct FkList { }
public struct FlList { }
public struct AttributeStorage { }
public struct ed { }
public struct TinyVariant { }
