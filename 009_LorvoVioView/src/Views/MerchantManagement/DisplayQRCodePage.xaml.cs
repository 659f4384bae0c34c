/*
 * Saves or shares a PNG image of the page's CaptureView when "ShareQR" or "DownloadQR" messages
 * arrive. OnAppearing subscribes to both messages and OnDisappearing removes them, so the handlers
 * run only while the page is shown. Both paths get the image bytes through CaptureView.OnDrawing.
 * Sharing writes the bytes to a file in the app cache and opens the system share sheet.
 * Downloading asks for storage permission and then passes the bytes to a platform IDownload
 * service.
 */
using System;
using System.IO;
using Obsato.Xamarin.Forms.View.Controls;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Attributes;
using LorvoVio.Presentation.Interfaces;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.DisplayQRCode;
using MvvmCross.Forms.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Permissions = LorvoVio.Presentation.Permissions;
using MerchantManagementResources = LorvoVio.View.Views.MerchantManagement.Resources;
namespace LorvoVio.View.Views.MerchantManagement
{
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    public partial class DisplayQRCodePage : MvxContentPage<DisplayQRCodeViewModel>
    {
        public DisplayQRCodePage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The string argument of each message is the account holder name, used as the share
            // title and the file name prefix.
            MessagingCenter.Subscribe<object, string>(this, "ShareQR", (sender, arg) =>
            {

                GenerateImage(arg);

            });
            MessagingCenter.Subscribe<object, string>(this, "DownloadQR", (sender, arg) =>
            {

                DownloadImage(arg);

            });
        }

        protected override void OnDisappearing()
        {
            // OnAppearing subscribes again on every appearance, so both keys must be removed here
            // or a second appearance would add a second handler.
            MessagingCenter.Unsubscribe<object, string>(this, "ShareQR");
            MessagingCenter.Unsubscribe<object, string>(this, "DownloadQR");
            base.OnDisappearing();
        }
        public async void GenerateImage(string accountHolderName)
        {
            // The timestamp uses month, day, four-digit year and 24-hour time to the second, so
            // two captures within the same second get the same name.
            var fileName = $"{accountHolderName}_{DateTime.Now.ToString("MMddyyyyHHmmss")}.png";
            string fileLocation = Path.Combine(FileSystem.CacheDirectory, fileName);

            CaptureView.OnDrawing?.Invoke((image) =>
            {
                File.WriteAllBytes(fileLocation, image);
            });

            await Share.RequestAsync(new ShareFileRequest
            {
                Title = accountHolderName,
                File = new ShareFile(fileLocation)

            });
        }

        public void DownloadImage(string accountHolderName)
        {
            {
                // Permission is requested inside the callback, after the bytes are supplied. A
                // denied permission or a false download result ends without any alert.
                CaptureView.OnDrawing?.Invoke(async (bytes) =>
                {
                    var accessStorage = await Permissions.RequestStoragePermissions();
                    if (accessStorage)
                    {
                        var result = await DependencyService.Get<IDownload>().DownloadImageFromByte(bytes, $"{accountHolderName}_{DateTime.Now.ToString("MMddyyyyHHmmss")}.png");
                        if (result)
                        {
                            await DisplayAlert(MerchantManagementResources.DownloadQRAlertTitle, MerchantManagementResources.DownloadQRAlertMessage, MerchantManagementResources.OKAY);
                        }
                    }
                });
            }
        }

    }
}
