// Stand-in: empty declaration of Security,
// a security interop namespace (src/ClassWord.ParagraphMovesAndPageLayout.cs names it and uses nothing from it).
namespace Security
{
}
