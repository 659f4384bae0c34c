/*
 * Code-behind for a tab page that shares or saves a QR image drawn by CaptureView, in response to
 * "ShareQR" and "DownloadQR" messages that carry an account holder name. The page subscribes to
 * both messages while it is visible and unsubscribes when it disappears. Sharing writes the drawn
 * bytes to the cache folder and opens the share sheet. Saving asks for storage permission, then
 * passes the bytes to a platform download service.
 */
using System;
using System.IO;
using LorvoVio.Presentation;
using Xamarin.Forms;
using LorvoVio.Presentation.Attributes;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Essentials;
using LorvoVio.ViewModel.ViewModels.MerchantQRPayment.Landing;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.MerchantQRPayment
{
    [MvxTabbedPagePresentation(
       TabbedPosition.Tab,
       Icon = "tab_home",
       WrapInNavigationPage = false, NoHistory = true)]
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    public partial class LandingPage : MvxContentPage<LandingViewModel>
    {
        /// <summary>
        /// Makes sure the parent tabbed page is handed to the view model only on the first
        /// appearance.
        /// </summary>
        private bool _firstTime = true;

        public LandingPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribing here and unsubscribing in OnDisappearing means the handlers run only
            // while the page is on screen and are not registered twice.
            MessagingCenter.Subscribe<object, string>(this, "ShareQR", (sender, arg) =>
            {
                GenerateImage(arg);
            });

            MessagingCenter.Subscribe<object, string>(this, "DownloadQR", (sender, arg) =>
            {
                DownloadImage(arg);
            });

            if (_firstTime)
            {
                // If the parent is not a TabbedPage, the view model receives null.
                ViewModel.LandingRootPage = Parent as TabbedPage;
                _firstTime = false;
            }
        }

        protected override void OnDisappearing()
        {
            MessagingCenter.Unsubscribe<object, string>(this, "ShareQR");
            MessagingCenter.Unsubscribe<object, string>(this, "DownloadQR");
            base.OnDisappearing();
        }

        public async void GenerateImage(string accountHolderName)
        {
            // The file name is the holder name, an underscore, a month-day-year-hour-minute-second
            // stamp and ".png", so shares made in different seconds get different files.
            string name = accountHolderName + "_" + DateTime.Now.ToString("MMddyyyyHHmmss") + ".png";
            var filePath = Path.Combine(FileSystem.CacheDirectory, name);

            CaptureView.OnDrawing?.Invoke((bytes) =>
            {
                File.WriteAllBytes(filePath, bytes);
            });

            await Share.RequestAsync(new ShareFileRequest
            {
                Title = accountHolderName,
                File = new ShareFile(filePath)
            });

        }

        public void DownloadImage(string accountHolderName)
        {
            // Permission is requested only after the bytes are drawn, and the alert appears only
            // when both the permission and the save succeed.
            CaptureView.OnDrawing?.Invoke(async (bytes) =>
            {
                bool response = await LorvoVio.Presentation.Permissions.RequestStoragePermissions();
                if (response)
                {
                    var isDownLoaded = await DependencyService.Get<LorvoVio.Presentation.Interfaces.IDownload>().DownloadImageFromByte(bytes, accountHolderName + "_" + DateTime.Now.ToString("MMddyyyyHHmmss") + ".png");
                    if (isDownLoaded)
                    {
                        await DisplayAlert(MerchantManagement.Resources.DownloadQRAlertTitle, MerchantManagement.Resources.DownloadQRAlertMessage, MerchantManagement.Resources.OKAY);
                    }
                }
            });
        }
    }
}
