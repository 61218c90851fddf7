// Stand-in for the screenshot plugin: it captures the Android device stand-in's text screen.
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using AndroidDevice;

namespace Plugin.Screenshot
{
    public static class CrossScreenshot
    {
        public static Screenshot Current { get; } = new Screenshot();
    }

    public class Screenshot
    {
        /// <summary>The screen as it is at this moment.</summary>
        public byte[] Capture()
        {
            return Encoding.UTF8.GetBytes(Phone.Screen());
        }

        /// <summary>Writes the capture into the Pictures folder under a new name and returns its path.</summary>
        public Task<string> CaptureAndSaveAsync()
        {
            var folder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath;
            var path = Path.Combine(folder, $"Screenshot_{Guid.NewGuid()}.jpg");
            File.WriteAllBytes(path, Capture());
            return Task.FromResult(path);
        }
    }
}
