using zennorex.Core;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Droid.DataTransporterService))]

namespace zennorex.Droid
{
    /// <summary>
    /// Hands one object from a screen to the next; the app holds a single instance.
    /// </summary>
    public class DataTransporterService : IDataTransporterService
    {
        public object StoredObject { get; set; }
    }
}
