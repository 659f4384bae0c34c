// Part of the Xamarin.Essentials replacement: sharing a file with another app. The device stand-in
// has no other apps; a shared file is handed to its share target, the "shared" folder in the app's
// data folder. A file that does not exist shares nothing, as the target app then finds nothing.
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            if (File.Exists(request.File.FullPath))
            {
                var target = Directory.CreateDirectory(Path.Combine(DeviceSettings.DataFolder, "shared")).FullName;
                File.Copy(request.File.FullPath, Path.Combine(target, request.File.FileName), true);
            }

            return Task.CompletedTask;
        }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }
    }

    public class ShareFile : FileBase
    {
        public ShareFile(string fullPath) : base(fullPath)
        {
        }
    }
}
