// Stand-in for the Spine runtime's AtlasPage (one texture page of an atlas): only the type name is used.
namespace Spine
{
    public class AtlasPage
    {
    }
}
