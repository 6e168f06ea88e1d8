// Stand-in for the DevExpress control suite, written from the calls of this program: namespaces
// that its files import but take no type from.
namespace DevExpress.Skins.XtraForm
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    internal static class NamespaceMarker
    {
    }
}
