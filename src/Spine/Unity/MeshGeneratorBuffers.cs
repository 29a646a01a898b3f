/*
 * Bundles a vertex count, position, UV and color arrays and a MeshGenerator; copies of the struct
 * share the same arrays.
 */
using UnityEngine;

namespace Spine.Unity
{
    public struct MeshGeneratorBuffers
    {
        public int vertexCount;

        public Vector3[] vertexBuffer;

        public Vector2[] uvBuffer;

        public Color32[] colorBuffer;

        public MeshGenerator meshGenerator;
    }
}
