// Stand-in for the Unity engine's assertion and editor namespaces: the tree only names them in
// usings, so each holds one empty class.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}

namespace UnityEditor
{
    public static class EditorApplication
    {
    }
}
