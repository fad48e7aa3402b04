// Stand-in for Boo's runtime (Boo.Lang.dll), which no registry here serves: only the call the
// scripts make. op_Addition joins a string and the text of any object, as Boo's + does.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }
    }
}
