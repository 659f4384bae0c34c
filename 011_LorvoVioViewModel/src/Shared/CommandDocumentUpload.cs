/*
 * Lets the user attach a PDF or image to a form. A bottom-sheet selector offers two labelled
 * choices, and the chosen one either captures a photo or opens a file picker. The returned file is
 * then checked by the ending of its name and by its size. On success the file name goes into the
 * shared FormField, and if the owning view model implements IDocumentUpload, the bytes and
 * FileResult go onto it as well. On failure an alert is shown and the field is cleared;
 * CommandResetUpload undoes the same three assignments.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Obsato.DotNetStandard.ViewModel.Input;
using Obsato.Xamarin.Platform;
using LorvoVio.Model;
using LorvoVio.Model.Internals;
using static LorvoVio.Model.StateModel;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Interfaces;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared
{
    public class CommandDocumentUpload : CommandBaseAsynchronous
    {
        private readonly MvxViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        private readonly IAlert _alert;
        /// <summary>
        /// The same FormField instance the owning view model binds to; this command writes the
        /// chosen file name into it and sets it to null after any error alert.
        /// </summary>
        public FormField _documentUpload;

        public CommandDocumentUpload(MvxViewModel viewModel, IMvxNavigationService navigationService, IAlert alert, FormField documentUpload) :
            base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
            _alert = alert;
            _documentUpload = documentUpload;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await ShowDocumentSelectionOptions();
        }

        private async Task ShowDocumentSelectionOptions()
        {
            // After selection only the label is compared, so the branches below dispatch on label
            // text, not on which variable held the item; the first item carries the upload-image
            // text and the second the take-photo text.
            var takePhotoItem = new ListItem(ViewModelResources.DocumentUploadUploadImageText, null);
            var uploadImageItem = new ListItem(ViewModelResources.DocumentUploadTakePhotoText, null);
            var items = new System.Collections.Generic.List<ListItem>() { takePhotoItem, uploadImageItem };
            var parameter = new ParameterSharedItemSelector() { Items = items };
            FileResult fileResult = null;
            // A null result means the selector closed without a choice, and the method then does
            // nothing further.
            var result = await _navigationService.Navigate<ViewModels.SharedItemSelector.SharedBottomItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(parameter);
            if (result != null)
            {
                if (result.Label == ViewModelResources.DocumentUploadTakePhotoText)
                {
                    // When capture is unsupported, fileResult stays null, so after the alert
                    // ProcessDocumentResult returns without touching the field's value or the view
                    // model.
                    if (DependencyInjectionContainer.Resolve<Obsato.Xamarin.Platform.MediaPicker.IMediaPicker>().IsCaptureSupported)
                    {
                        fileResult = await DependencyInjectionContainer.Resolve<Obsato.Xamarin.Platform.MediaPicker.IMediaPicker>().CapturePhotoAsync();
                    }
                    else
                    {
                        ShowInvalidDocumentError(ViewModelResources.DocumentUploadCameraNotSupportedValidationMessage);
                    }
                }
                else if (result.Label == ViewModelResources.DocumentUploadUploadImageText)
                {
                    fileResult = await DependencyInjectionContainer.Resolve<Obsato.Xamarin.Platform.FilePicker.IFilePicker>().PickAsync();
                }
                // Reached for either choice; a null result from the camera or picker is ignored
                // there.
                ProcessDocumentResult(fileResult);
            }
        }

        private void ProcessDocumentResult(FileResult fileResult)
        {
            if (fileResult != null)
            {
                // The name is checked before the stream is read, so a file with a rejected type
                // never has its bytes loaded.
                if (IsDocumentTypeValid(fileResult.FileName))
                {
                    // Read once; the same array is size-checked and then handed to the view model,
                    // so the stream is not read a second time.
                    var fileByteArray = fileResult.FileStream.GetBytes();

                    if (IsDocumentSizeValid(fileByteArray))
                    {
                        _documentUpload.Value = fileResult.FileName;
                        // The bytes and FileResult are stored only when the owning view model
                        // implements IDocumentUpload; otherwise only the file name is kept in the
                        // field.
                        var viewModel = _viewModel as IDocumentUpload;
                        if (viewModel != null)
                        {
                            viewModel.FileByteArray = fileByteArray;
                            viewModel.FileResult = fileResult;
                        }
                    }
                    else
                    {
                        ShowInvalidDocumentError(ViewModelResources.FileUploadValidatonMessage);
                    }
                }
                else
                {
                    ShowInvalidDocumentError(ViewModelResources.FileUploadValidatonMessage);
                }
            }
        }

        private bool IsDocumentTypeValid(string fileName)
        {
            // Case-insensitive test on how the name ends, e.g. "Scan.PNG" and "form.Pdf" pass
            // while "notes.docx" fails.
            return fileName.EndsWith("pdf", StringComparison.OrdinalIgnoreCase)
                           || fileName.EndsWith("jpeg", StringComparison.OrdinalIgnoreCase)
                           || fileName.EndsWith("jpg", StringComparison.OrdinalIgnoreCase)
                           || fileName.EndsWith("png", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsDocumentSizeValid(byte[] fileByteArray)
        {
            // The limit is inclusive: an array of exactly UtilitiesAccount.TwoMegaByte bytes is
            // accepted.
            return fileByteArray.Length <= UtilitiesAccount.TwoMegaByte;
        }

        private async void ShowInvalidDocumentError(string message)
        {
            await _alert.Show(ViewModelResources.DocumentUploadAlertTitle, message, ViewModelResources.AlertAcceptText);
            // Runs only after the alert's task completes, so the field is cleared once the alert
            // has finished.
            _documentUpload.Value = null;
        }
    }
}
