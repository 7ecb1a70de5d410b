// Stand-in for the HZH_Controls.Forms namespace, which FrmMainNew imports and uses nothing from.
namespace HZH_Controls.Forms
{
    internal static class FormsNamespace
    {
    }
}
