// Stand-in for the DevExpress.Utils.Frames and DevExpress.XtraEditors.Frames namespaces, which the program imports but takes no type from
namespace DevExpress.Utils.Frames
{
    internal static class FramesNamespace { }
}

namespace DevExpress.XtraEditors.Frames
{
    internal static class FramesNamespace { }
}
