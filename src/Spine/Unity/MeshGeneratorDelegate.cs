/*
 * Callback that receives a MeshGeneratorBuffers value, passed as a struct copy.
 */
namespace Spine.Unity
{
    public delegate void MeshGeneratorDelegate(MeshGeneratorBuffers buffers);
}
