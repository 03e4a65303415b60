/*
 * Contract for building an Android dialog on an AppCompat activity from a configuration object of
 * type TConfig.
 */
using Android.App;
using AndroidX.AppCompat.App;

namespace QuaveRa.App.Common.Droid.Platform.Interfaces
{
    public interface IAlertDialogBuilder<in TConfig>
    {
        Dialog Build(AppCompatActivity activity, TConfig config);
    }
}
