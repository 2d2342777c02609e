// Namespaces that the app's files import but that hold nothing yet.
namespace zennorex.Droid.Sync { }
namespace zennorex.Droid.Models { }
namespace zennorex.Droid.Enums { }
namespace zennorex.Droid.Adapters { }
namespace zennorex.Droid.Ui.ObnoNo.Move { }
