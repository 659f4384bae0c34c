// Part of the Xamarin.Essentials replacement: opening a file, or an address (tel:, mailto:, geo:),
// in the app the phone uses for it. The device stand-in has no other apps; an opened file is
// handed to its viewer, the "opened" folder in the app's data folder, and an opened address is
// written as a line of the file "links" there. A file that does not exist opens nothing.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(OpenFileRequest request)
        {
            if (File.Exists(request.File.FullPath))
            {
                var viewer = Directory.CreateDirectory(Path.Combine(DeviceSettings.DataFolder, "opened")).FullName;
                File.Copy(request.File.FullPath, Path.Combine(viewer, request.File.FileName), true);
            }

            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri)
        {
            File.AppendAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(DeviceSettings.DataFolder, "opened")).FullName, "links"), uri + Environment.NewLine);
            return Task.CompletedTask;
        }
    }

    public class OpenFileRequest
    {
        public OpenFileRequest(string title, ReadOnlyFile file)
        {
            Title = title;
            File = file;
        }

        public string Title { get; set; }

        public ReadOnlyFile File { get; set; }
    }

    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath) : base(fullPath)
        {
        }
    }
}
