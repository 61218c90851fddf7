// Stand-in for Xamarin.Essentials' device part on the Android device stand-in: only the members
// that the app calls.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Content.PM;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }

        /// <summary>The activity hands its permission results on here, so that RequestAsync ends.</summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            Permissions.OnRequestPermissionsResult(requestCode, grantResults);
        }
    }

    public static class DeviceInfo
    {
        public static Version Version => Version.Parse(Build.VERSION.Release.Contains(".") ? Build.VERSION.Release : Build.VERSION.Release + ".0");
    }

    public enum PermissionStatus
    {
        Denied,
        Granted
    }

    public static class Permissions
    {
        const int RequestCode = 1000;
        static TaskCompletionSource<PermissionStatus> pending;

        public abstract class BasePermission
        {
            internal abstract string AndroidPermission { get; }
        }

        public class StorageWrite : BasePermission
        {
            internal override string AndroidPermission => Android.Manifest.Permission.WriteExternalStorage;
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            var permission = new TPermission().AndroidPermission;
            // Checks only the current grant; Xamarin.Essentials also throws when the permission is
            // not declared in the manifest.
            if (Platform.CurrentActivity.CheckSelfPermission(permission) == Permission.Granted)
            {
                return Task.FromResult(PermissionStatus.Granted);
            }
            pending = new TaskCompletionSource<PermissionStatus>();
            Platform.CurrentActivity.RequestPermissions(new[] { permission }, RequestCode);
            return pending.Task;
        }

        internal static void OnRequestPermissionsResult(int requestCode, Permission[] grantResults)
        {
            if (requestCode == RequestCode)
            {
                pending?.TrySetResult(grantResults.All(result => result == Permission.Granted) ? PermissionStatus.Granted : PermissionStatus.Denied);
            }
        }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath, string contentType)
        {
            FullPath = fullPath;
            ContentType = contentType;
        }

        public string FullPath { get; }

        public string ContentType { get; }
    }

    public class ShareFileRequest
    {
        public ShareFile File { get; set; }
    }

    public static class Share
    {
        /// <summary>The share sheet reads the file at once and prints it.</summary>
        public static Task RequestAsync(ShareFileRequest request)
        {
            Console.WriteLine($"share sheet: {request.File.FullPath} ({request.File.ContentType})");
            Console.Write(File.ReadAllText(request.File.FullPath));
            return Task.CompletedTask;
        }
    }
}
