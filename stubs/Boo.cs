// Stand-in for the one Boo runtime member the scripts call (Boo.Lang is not served by NuGet).
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Boo's string + object: the object's text appended.</summary>
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
