// Stand-in: empty declaration of AxShockwaveFlashObjects,
// the Shockwave Flash ActiveX control's interop namespace (src/ClassPPT.DesignLayoutAndBackground.cs names it and uses nothing from it).
namespace AxShockwaveFlashObjects
{
}
