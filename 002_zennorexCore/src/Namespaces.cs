// Namespaces and holder classes that the app's files import but that hold nothing yet. A
// namespace used from the Droid assembly needs a type to exist there, hence the internal ones.
namespace zennorex.Core.Configuration { }
namespace zennorex.Core.Models.Move { }
namespace zennorex.Core.Models.Contact { internal static class Namespace { } }
namespace zennorex.Core.Model.Regio { }
namespace zennorex.Core.Ui { internal static class Namespace { } }
namespace zennorex.Core.Datastore.Database { internal static class Namespace { } }
namespace zennorex.Core.Datastore.Database.PUM { internal static class Namespace { } }
namespace zennorex.Core.Analytics { public static class Constants { } }
namespace zennorex.Core.Components { public static class Counter { } }
namespace zennorex.Core.RestApi
{
    public static class CommonModels { }
    public static class EnergyServicesModel { }
}
namespace LoggerService { }
namespace WaveLib.Resources { }
