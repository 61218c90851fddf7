/*
 * Launcher activity that starts the Forms app: Essentials is initialized before Forms, then the
 * App is loaded, and permission results are passed on to Essentials.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace GarsaNex.Droid
{
    [Activity(Label = "GarsaNex", MainLauncher = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // Without this forwarding, a Permissions.RequestAsync that is waiting for the user's
            // answer would never finish.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
