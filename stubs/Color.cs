// Stand-in for WPF's System.Windows.Media.Color (PresentationCore, which Mono lacks):
// common.dictColor only keys a dictionary with it, so the bare struct is enough.
namespace System.Windows.Media
{
    public struct Color
    {
    }
}
