using System.Runtime.InteropServices;

namespace BarTender
{
    /// <summary>
    /// 条码打印程序的应用对象（IBtApplication 的组件类接口）
    /// </summary>
    [Guid("75248841-42D0-11D2-B7D3-00104B639F6F")]
    [ComImport]
    public interface Application : IBtApplication
    {
    }

    /// <summary>
    /// 模板集合（IBtFormats 的组件类接口）
    /// </summary>
    [Guid("66E43561-4379-11D2-B7D3-00104B639F6F")]
    [ComImport]
    public interface Formats : IBtFormats
    {
    }

    /// <summary>
    /// 模板（IBtFormat 的组件类接口）
    /// </summary>
    [Guid("A27F12A1-4305-11D2-BE48-004005A04EDF")]
    [ComImport]
    public interface Format : IBtFormat
    {
    }
}
