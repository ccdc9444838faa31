using Android.App;
using Android.Runtime;

namespace Einkaufsliste
{
    /// <summary>
    /// The class Android creates first; it hands the app that MauiProgram builds to MAUI.
    /// </summary>
    [Application]
    public class MainApplication : MauiApplication
    {
        public MainApplication(IntPtr handle, JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
    }
}
