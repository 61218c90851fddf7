/*
 * Contract for screenshot capture, gallery saving and refresh, and image sharing.
 */
using System.Threading.Tasks;


public interface IImageService
{
    Task<byte[]> CaptureScreenshotAsync();
    Task AtualizaGaleria();
    Task SaveImageToGallery(byte[] imageData, string filename);
    Task ShareImage(string filePath, string mimeType);
}
