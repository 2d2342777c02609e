// Stand-ins for libraries whose namespaces the app imports and uses nothing from: PCLStorage,
// the Xamarin local notifications controls and the Custom Tabs helper. Each internal type only
// makes its namespace exist in the assembly.
namespace PCLStorage { internal static class Namespace { } }
namespace Xamarin.Controls { internal static class Namespace { } }
namespace Xamarin.CustomTabHelper { internal static class Namespace { } }
