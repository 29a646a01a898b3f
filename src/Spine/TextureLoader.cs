/*
 * A pair of callbacks: load a texture for an atlas page from a path, and unload it.
 */
using System;

namespace Spine
{
    public interface TextureLoader
    {
        void Load(AtlasPage page, String path);

        void Unload(Object texture);
    }
}
