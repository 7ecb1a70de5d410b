// Stand-in for the JacksiroKe.MdiTabCtrl.DockTab namespace, which the product's forms import and use
// nothing from.
namespace JacksiroKe.MdiTabCtrl.DockTab
{
    internal static class DockTabNamespace
    {
    }
}
