/*
 * Opens the system share chooser for plain text, using the same title as the chooser heading and
 * the message subject.
 */
using Android.Content;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Common.Droid.Services
{
    public class ShareLauncherService : IShareLauncherService
    {
        private readonly Context _context;

        public ShareLauncherService(Context context)
        {
            _context = context;
        }

        public void LaunchShare(string shareTitle, string textToShare)
        {
            var sharingIntent = new Intent(Intent.ActionSend);
            sharingIntent.SetType("text/plain");
            sharingIntent.AddFlags(ActivityFlags.ClearTop);
            sharingIntent.AddFlags(ActivityFlags.ClearTask);
            sharingIntent.PutExtra(Intent.ExtraSubject, shareTitle);
            sharingIntent.PutExtra(Intent.ExtraText, textToShare);
            // The chooser makes the user pick a target every time instead of using a default app.
            var intent = Intent.CreateChooser(sharingIntent, shareTitle);
            _context.StartActivity(intent);
        }
    }
}
