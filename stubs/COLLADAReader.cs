// Stand-in for the scene toolkit: its reader of .dae (COLLADA 1.4) files.
static unsafe class COLLADAReader
{
    internal static bool Read(CSLScene* in_pScene, string in_FileName)
    {
        return false;
    }
}
