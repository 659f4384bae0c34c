/*
 * Clears a document attached by CommandDocumentUpload: the shared FormField value is set to null
 * and, when the owning view model implements IDocumentUpload, its byte array and FileResult are
 * nulled too.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using Obsato.Xamarin.Platform;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Interfaces;
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.Shared
{
    public class CommandResetUpload : CommandBaseAsynchronous
    {
        private readonly MvxViewModel _viewModel;
        public FormField _documentUpload;

        public CommandResetUpload(MvxViewModel viewModel, FormField documentUpload) :
            base("")
        {
            _viewModel = viewModel;
            _documentUpload = documentUpload;
        }

        /// <summary>
        /// All work is synchronous, so a completed task is returned instead of marking the method
        /// async.
        /// </summary>
        public override Task ExecuteImplementationAsync(object parameter)
        {
            _documentUpload.Value = null;
            var viewModel = _viewModel as IDocumentUpload;
            if (viewModel != null)
            {
                viewModel.FileByteArray = null;
                viewModel.FileResult = null;
            }
            return Task.CompletedTask;
        }
    }
}
