/*
 * Android side of IImageService, registered with the Xamarin.Forms DependencyService: screenshots
 * come from the screenshot plugin, images go into the public Pictures folder, and sharing goes
 * through Xamarin.Essentials. AtualizaGaleria scans whatever the folder holds at the moment it is
 * called, so a saved image reaches the gallery only when that call comes after SaveImageToGallery.
 */
using System.IO;
using System.Threading.Tasks;
using Android.Media;
using Plugin.Screenshot;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(GarsaNex.Droid.ImageService))]
namespace GarsaNex.Droid
{
    /// <summary>
    /// Android's IImageService: the gallery is the device's public Pictures folder.
    /// </summary>
    public class ImageService : IImageService
    {
        static string Pictures => Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath;

        public Task<byte[]> CaptureScreenshotAsync()
        {
            return Task.FromResult(CrossScreenshot.Current.Capture());
        }

        public Task AtualizaGaleria()
        {
            // The media scanner adds the folder's images to the gallery.
            MediaScannerConnection.ScanFile(Platform.CurrentActivity, Directory.GetFiles(Pictures), null, null);
            return Task.CompletedTask;
        }

        public Task SaveImageToGallery(byte[] imageData, string filename)
        {
            // Overwrites any file of the same name; a missing folder throws here, synchronously,
            // rather than through the returned task.
            File.WriteAllBytes(Path.Combine(Pictures, filename), imageData);
            return Task.CompletedTask;
        }

        public Task ShareImage(string filePath, string mimeType)
        {
            return Share.RequestAsync(new ShareFileRequest { File = new ShareFile(filePath, mimeType) });
        }
    }
}
