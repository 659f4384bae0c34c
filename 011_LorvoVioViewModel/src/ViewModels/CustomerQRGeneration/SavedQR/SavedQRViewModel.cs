using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Landing;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.ShowQR;
using LorvoVio.ViewModel.ViewModels.MerchantManagement;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QRResources = LorvoVio.ViewModel.ViewModels.QRPayment.Resources;

namespace LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.SavedQR
{
    /// <summary>
    /// The QR codes of an account kept on the phone, by nickname; while none is kept, the bank's
    /// code of the account under its name. A code tapped is shown.
    /// </summary>
    public class SavedQRViewModel : MvxViewModel<ListItemAccount>
    {
        public SavedQRViewModel(IMvxNavigationService navigationService)
        {
            SelectItemCommand = new CommandNavigate(parameter => parameter is SavedQRCode code
                ? navigationService.Navigate<ShowQRViewModel, ParameterShowQR>(new ParameterShowQR(code.QRCode, code.Nickname, false))
                : Task.CompletedTask);
        }

        public string Title { get; private set; }

        public List<SavedQRCode> SavedQRs { get; private set; }

        public ICommand SelectItemCommand { get; }

        public override void Prepare(ListItemAccount account)
        {
            Title = string.Format(QRResources.SavedQRCodesTitle, account.Description, account.AccountNumber);
            SavedQRs = SavedQRCode.List(account.AccountNumber);
            if (SavedQRs.Count == 0)
            {
                SavedQRs.Add(new SavedQRCode { Nickname = account.Description, AccountNumber = account.AccountNumber, QRCode = account.QRCode });
            }
        }
    }
}
