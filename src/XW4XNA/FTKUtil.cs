namespace FTKUtil
{
    /// <summary>
    /// The importer's way into a Crosswalk scene.
    /// </summary>
    public static unsafe class FTKSceneUtility
    {
        public static CSLMaterialLibrary* GetMaterialLibrary(CSLScene* in_pScene)
        {
            return in_pScene->pMaterialLibrary;
        }

        public static CSLModel* GetRootModel(CSLScene* in_pScene)
        {
            return in_pScene->pRoot;
        }

        /// <summary>
        /// The scene's envelope list, or null when the file has no envelope.
        /// </summary>
        public static CSLEnvelopeList* GetTempEnvelopeManager(CSLScene* in_pScene)
        {
            return in_pScene->pEnvelopeList;
        }
    }

    public static unsafe class FTKNodeUtility
    {
        /// <summary>
        /// The parent when it has a template, else null: the scene root is no 3D model.
        /// </summary>
        public static CSLModel* GetParent3DModel(CSLModel* in_pModel)
        {
            if (in_pModel->pParent == null || in_pModel->pParent->pTransform == null)
            {
                return null;
            }
            return in_pModel->pParent;
        }

        public static CSLModel* GetParent(CSLModel* in_pModel)
        {
            return in_pModel->pParent;
        }

        public static int GetChildCount(CSLModel* in_pModel)
        {
            return in_pModel->iChildCount;
        }

        public static CSLModel* GetChild(CSLModel* in_pModel, int in_Index)
        {
            return in_pModel->ppChildren[in_Index];
        }

        public static uint GetFlag(CSLModel* in_pModel)
        {
            return in_pModel->Flags;
        }

        public static uint GetFlag(CSLEnvelope* in_pEnvelope)
        {
            return in_pEnvelope->Flags;
        }

        public static void SetFlag(CSLModel* in_pModel, uint in_Flag)
        {
            in_pModel->Flags = in_Flag;
        }
    }

    public static unsafe class FTKModelUtility
    {
        /// <summary>
        /// The model's transform template, or null for the scene root.
        /// </summary>
        public static CSLXSITransform* GetCrosswalkTemplate(CSLModel* in_pModel)
        {
            return in_pModel->pTransform;
        }
    }

    public static unsafe class FTKTemplateUtility
    {
        public static int GetNbAnimations(CSLXSITransform* in_pTemplate)
        {
            return in_pTemplate->iNbFCurves;
        }

        /// <summary>
        /// Detaches the template's curves; its static values stay.
        /// </summary>
        public static void DisableTransformationAnimation(CSLXSITransform* in_pTemplate)
        {
            in_pTemplate->iNbFCurves = 0;
        }
    }

    public static unsafe class TempEnvlManagerUtility
    {
        public static int GetEnvelopeCount(CSLEnvelopeList* in_pEnvelopeList)
        {
            return in_pEnvelopeList->iNbEnvelopes;
        }

        public static CSLEnvelope** GetEnvelopes(CSLEnvelopeList* in_pEnvelopeList)
        {
            return in_pEnvelopeList->ppEnvelopes;
        }
    }

    public static unsafe class FTKEnvelopeUtility
    {
        public static CSLModel* GetDeformer(CSLEnvelope* in_pEnvelope)
        {
            return in_pEnvelope->pDeformer;
        }

        public static CSLModel* GetDeformable(CSLEnvelope* in_pEnvelope)
        {
            return in_pEnvelope->pDeformed;
        }
    }

    public static unsafe class FTKUtil
    {
        /// <summary>
        /// The string's text, as the null-terminated bytes that new System.String takes.
        /// </summary>
        public static sbyte* CSIBCString2FixString(CSIBCString* in_pString)
        {
            return in_pString->pText;
        }
    }
}
