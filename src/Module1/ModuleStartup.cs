/// <summary>
/// Progress of the native start-up, as Module1 records it in __native_startup_state.
/// </summary>
internal enum __enative_startup_state
{
    __uninitialized,
    __initializing,
    __initialized
}

/// <summary>
/// One pointer-sized slot holding a GC handle, as Module1's handle helpers read and write it.
/// </summary>
internal struct HandleSlot
{
    internal unsafe void* Handle;
}

namespace ModuleStartup
{
    internal static class Progress
    {
        internal enum State
        {
            Uninitialized,
            Started,
            Completed
        }
    }

    /// <summary>
    /// The language-support block of the module start-up; its first slot is a HandleSlot.
    /// </summary>
    internal struct LanguageSupport
    {
        internal HandleSlot Slot;
    }

    /// <summary>
    /// Marks this assembly's module for Module1.GetThisModuleHandle.
    /// </summary>
    internal class ThisModule
    {
    }
}
