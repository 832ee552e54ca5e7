// Stand-in for the AxataModernUI control library: namespaces the code imports (using) but takes
// nothing from; a namespace of a referenced assembly exists only through a type in it.
namespace AxataModernUI { internal static class NamespaceMarker { } }
namespace AxataModernUI.Other { internal static class NamespaceMarker { } }
namespace AxataModernUI.Enums { internal static class NamespaceMarker { } }
