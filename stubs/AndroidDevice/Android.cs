// Stand-in for the Android device: the Android API members that the head and the other
// stand-ins call, no more. Its settings are read from the environment (see Phone).
using System;
using System.IO;
using AndroidDevice;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Android.Content.Context
    {
        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        internal void PerformCreate(Android.OS.Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public Android.Content.PM.Permission CheckSelfPermission(string permission)
        {
            return Phone.StorageGranted ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;
        }

        // The user answers at once, as the GARSANEX_GRANT_STORAGE setting says.
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Phone.StorageGranted = Phone.UserGrantsStorage;
            Console.WriteLine($"permission request: {string.Join(", ", permissions)}: {(Phone.StorageGranted ? "granted" : "denied")}");
            var result = Array.ConvertAll(permissions, permission => CheckSelfPermission(permission));
            OnRequestPermissionsResult(requestCode, permissions, result);
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}

namespace Android.Content
{
    public class Context
    {
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.Media
{
    public static class MediaScannerConnection
    {
        public interface IOnScanCompletedListener
        {
        }

        /// <summary>
        /// Only prints the paths; Android's scanner also adds the files to the media store and
        /// calls back when it is done.
        /// </summary>
        public static void ScanFile(Android.Content.Context context, string[] paths, string[] mimeTypes, IOnScanCompletedListener callback)
        {
            foreach (var path in paths)
            {
                Console.WriteLine($"media scanner: {path}");
            }
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Build
    {
        public static class VERSION
        {
            public static string Release => Phone.AndroidVersion;
        }
    }

    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            return new Java.IO.File(Phone.PicturesFolder);
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path)
        {
            AbsolutePath = Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }
    }
}
