// Stand-in for the Boo.Lang runtime library: the scripts only name its namespaces
// (using Boo.Lang; using Boo.Lang.Runtime;) and call nothing in them.
namespace Boo.Lang.Runtime
{
    internal static class Empty
    {
    }
}
