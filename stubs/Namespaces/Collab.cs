// Stand-in: empty declaration of Collab,
// an Office collaboration interop namespace (src/ClassPPT.TextAndNotes.cs names it and uses nothing from it).
namespace Collab
{
}
