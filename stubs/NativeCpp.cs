// Stand-in for types of the C runtime and the C++ standard library that Module1's declarations
// name. Module1 only passes pointers to them, so each is an empty struct.

namespace NativeCpp
{
    public struct locale
    {
        public struct facet
        {
        }
    }

    public struct basic_string
    {
    }

    public struct exception
    {
    }

    public struct _Container_base_aux
    {
    }

    public struct logic_error
    {
    }

    public struct runtime_error
    {
    }

    public struct _Fac_node
    {
    }

    public struct NativeCppLayout
    {
    }
}

public struct _iobuf
{
}

public struct _EXCEPTION_POINTERS
{
}
