// The start, as Android does it: the host creates the app's Application (MyApplication), calls OnCreate and starts the
// MainLauncher activity; once the app is idle this prints what the front activity shows: each visible view's id name
// and text, one line per view that has either.
using System;
using System.IO;
using Android.App;
using Android.Widget;

static class Program
{
    static void Main()
    {
        var stdout = Console.Out; // the host sends the app's own console output to the log, as Android does
        var app = typeof(zennorex.Droid.MyApplication).Assembly;
        AndroidHost.Launch(Path.GetDirectoryName(app.Location), app);
        AndroidHost.RunUntilIdle();
        foreach (var view in AndroidHost.VisibleViews(AndroidHost.Front))
        {
            var name = AndroidHost.IdName(view.Id);
            var text = (view as TextView)?.Text.Replace("\n", " ");
            if (name != null || !string.IsNullOrEmpty(text)) stdout.WriteLine(string.IsNullOrEmpty(text) ? name : (name + " \"" + text + "\"").TrimStart());
        }
    }
}
