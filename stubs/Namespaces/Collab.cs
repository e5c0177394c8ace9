// Stand-in: empty declaration of Collab,
// an Office collaboration interop namespace (src/ClassPPT.10.cs names it and uses nothing from it).
namespace Collab
{
}
