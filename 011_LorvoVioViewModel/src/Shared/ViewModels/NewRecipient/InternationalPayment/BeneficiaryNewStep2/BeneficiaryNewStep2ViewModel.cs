/*
 * Drives the second beneficiary step, where the account number or IBAN is entered and clearing
 * network and clearing code fields may be added to the same Form. The constructor builds Form with
 * the required account field and the continue command. Prepare must run afterwards, because it
 * stores the navigation parameter and only then decides which optional fields exist. International
 * transfers use the international clearing settings, and other transfers use the real-time gross
 * settlement flags through SetClearingCodeAndClearingNetworkVisibility.
 */
using LorvoVio.Model;
using LorvoVio.Model.Customisation;
using LorvoVio.Presentation.Executables;
using Obsato.DotNetStandard.ViewModel.Input;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Windows.Input;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep2
{
    using static LorvoVio.Model.StateModel;

    public class BeneficiaryNewStep2ViewModel : MvxNavigationViewModel<ParameterBeneficiaryNew>
    {
        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; }

        public Obsato.DotNetStandard.ViewModel.Input.FormField AccountIBAN { get; }

        /// <summary>
        /// ClearingNetwork and ClearingCode stay null until Prepare creates them, so any reader
        /// must check for null.
        /// </summary>
        public Obsato.DotNetStandard.ViewModel.Input.FormField ClearingNetwork { get; set; }

        public Obsato.DotNetStandard.ViewModel.Input.FormField ClearingCode { get; set; }

        public bool IsAccountIBANNoteVisible { get; private set; }

        public ICommand ContinueCommand { get; }
        public ICommand ClearingNetworkCommand { get; private set; }
        
        public BeneficiaryNewStep2ViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationViewService)
            : base(loggerFactory, navigationViewService)
        {
            Form = new Obsato.DotNetStandard.ViewModel.Input.Form();
            
            // The account field's only validation is this required check; the optional clearing
            // fields added later get no validation here.
            AccountIBAN = new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "");
            
            AccountIBAN.AddValidation(new Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationRequired(
                ResourcesSharedViewModelsNewRecipient.BeneficiaryNewStep2AccountNumberRequired));
            
            Form.AddField(AccountIBAN);
            
            ContinueCommand = new CommandContinue(this, navigationViewService);
        }

        public override void Prepare(ParameterBeneficiaryNew parameter)
        {
            Parameter = parameter;
            
            // The account note is shown only when the customised country code is "UG", whatever
            // the transfer type.
            IsAccountIBANNoteVisible = CountryCustomisation.ISOCountryCode == "UG";
            
            if (Parameter.IsInternationalTransfer)
            {
                #region Clearing network

                // Both conditions must hold: the customisation must allow all clearing networks,
                // and the parameter must carry at least one network. Otherwise no network field is
                // created and ClearingNetworkCommand stays null.
                if (CountryCustomisation.InternationalTransferClearing == CountryCustomisationInternationalTransferClearing.All && !Parameter.ClearingNetworks.IsNullOrEmpty())
                {
                    ClearingNetwork = new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "");
                    ClearingNetworkCommand = new CommandClearingNetwork(ClearingNetwork, Parameter, this.NavigationService);
                    Form.AddField(ClearingNetwork);
                }

                #endregion

                #region Clearing Code

                // For international transfers the clearing code field is always added, whether or
                // not a network field was created.
                ClearingCode = new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "");
                Form.AddField(ClearingCode);

                #endregion
            }
            else
            {
                SetClearingCodeAndClearingNetworkVisibility(CountryCustomisation.RealTimeGrossSettlementBeneficiaryIsClearingCodeSpecified,
                    CountryCustomisation.RealTimeGrossSettlementBeneficiaryIsClearingNetworkSpecified);
            }
        }

        internal ParameterBeneficiaryNew Parameter { get; private set; }

        /// <summary>
        /// A true flag creates a fresh empty field and adds it to Form. A false flag removes an
        /// existing field from Form and nulls the property, and for the network it also nulls the
        /// command. Example: (true, false) on a new instance adds only ClearingCode and leaves
        /// ClearingNetwork null.
        /// </summary>
        private void SetClearingCodeAndClearingNetworkVisibility(bool clearingCodeVisible, bool clearningNetworkVisible)
        {
            if (clearingCodeVisible)
            {
                ClearingCode = new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "");
                Form.AddField(ClearingCode);
            }
            else if (ClearingCode != null)
            {
                Form.RemoveField(ClearingCode);
                ClearingCode = null;
            }

            if (clearningNetworkVisible)
            {
                ClearingNetwork = new Obsato.DotNetStandard.ViewModel.Input.FormField("", null, "");
                // The command is built after the field, so it receives the new instance rather
                // than null.
                ClearingNetworkCommand = new CommandClearingNetwork(ClearingNetwork, Parameter, this.NavigationService);
                Form.AddField(ClearingNetwork);
            }
            else if (ClearingNetwork != null)
            {
                Form.RemoveField(ClearingNetwork);
                ClearingNetworkCommand = null;
                ClearingNetwork = null;
            }
        }
    }
}
