/*
 * Android side of IPermissionService, registered with DependencyService; one member awaits
 * Xamarin.Essentials, and the other two call the current activity directly.
 */
using System.Threading.Tasks;
using Android.Content.PM;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(GarsaNex.Droid.PermissionService))]
namespace GarsaNex.Droid
{
    /// <summary>
    /// Android's IPermissionService: every answer comes from the storage write permission.
    /// </summary>
    public class PermissionService : IPermissionService
    {
        public async Task<bool> RequestStoragePermissions()
        {
            // Any status other than Granted gives false.
            return await Permissions.RequestAsync<Permissions.StorageWrite>() == PermissionStatus.Granted;
        }

        public bool CheckStorageAccess()
        {
            return Platform.CurrentActivity.CheckSelfPermission(Android.Manifest.Permission.WriteExternalStorage) == Permission.Granted;
        }

        public void RequestStorageAccess()
        {
            // Returns before the user answers; the result is delivered to the activity's
            // OnRequestPermissionsResult.
            Platform.CurrentActivity.RequestPermissions(new[] { Android.Manifest.Permission.WriteExternalStorage }, 0);
        }
    }
}
