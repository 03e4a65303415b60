/*
 * Application entry point that hooks up Braze in-app message handling when the process starts. The
 * manifest is marked non-debuggable.
 */
using Android.App;
using Com.Braze.UI.Inappmessage;

[Application(Debuggable = false)]
public class MainApplication : Application
{
    /// <summary>
    /// Xamarin.Android calls this JNI handle constructor when the runtime creates the application
    /// object.
    /// </summary>
    public MainApplication(System.IntPtr handle, Android.Runtime.JniHandleOwnership transfer) 
        : base(handle, transfer)
    {
    }

    public override void OnCreate()
    {
        base.OnCreate();
        // Runs after base.OnCreate so that the in-app message manager subscribes with the
        // application context.
        BrazeInAppMessageManager.Instance.EnsureSubscribedToInAppMessageEvents(Application.Context);
    }
}
