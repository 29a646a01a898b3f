// Stand-in for spine-unity's MeshGenerator (builds a skeleton's mesh): only the type name is used.
namespace Spine.Unity
{
    public class MeshGenerator
    {
    }
}
