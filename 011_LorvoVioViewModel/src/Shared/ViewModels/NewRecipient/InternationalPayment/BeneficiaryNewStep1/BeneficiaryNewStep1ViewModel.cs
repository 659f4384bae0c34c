/*
 * Sets up step 1 of the international beneficiary form, with Prepare deciding which name and
 * address fields exist and which are required. International transfers use the international name
 * settings and add an optional second address line. They also add a required city and/or country
 * according to the country customisation's address setting. Other transfers use the real-time
 * gross settlement name settings and always require both city and country. The first address line
 * is created and required in the constructor for every case. Fields that are not created stay
 * null, and the continue command checks for that before reading them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Model.Customisation;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep1
{
    using Resources = LorvoVio.ViewModel.Resources.ViewModelResources;

    public class BeneficiaryNewStep1ViewModel : MvvmCross.ViewModels.MvxViewModel<ParameterBeneficiaryNew>
    {
        public Form Form { get; }

        public FormField Name { get; private set; }
        public FormField AddressLine1 { get; }
        public FormField AddressLine2 { get; private set; }
        public FormField City { get; private set; }
        public FormField Country { get; private set; }
        public ICommand ContinueCommand { get; }
        public ICommand CountryCommand { get; }

        public BeneficiaryNewStep1ViewModel(IMvxNavigationService navigationViewService)
        {
            Form = new Form();

            AddressLine1 = new FormField();
            AddressLine1.AddValidation(new FormFieldValidationRequired(Resources.RequiredMessage));
            Form.AddField(AddressLine1);

            ContinueCommand = new CommandContinue(this, navigationViewService);
            CountryCommand = new CommandCountry(this, navigationViewService);
        }

        public override void Prepare(ParameterBeneficiaryNew parameter)
        {
            // Prepare must run before either command executes, since Parameter, Name and the
            // optional fields are only set here.
            Parameter = parameter;

            if (Parameter.IsInternationalTransfer)
            {
                Name = FormFieldGenerator.GenerateNewRecipientName(StateModel.CountryCustomisation.InternationalTransferBeneficiaryName,
                    StateModel.CountryCustomisation.InternationalTransferBeneficiaryNameMaximumLength);

                // The second address line has no validation, so it may be left empty.
                AddressLine2 = new FormField();
                Form.AddField(AddressLine2);

                // The City setting requires both City and Country, the Country setting requires
                // only Country, and any other value adds neither.
                if (StateModel.CountryCustomisation.InternationalTransferBeneficiaryAddress == CountryCustomisationInternationalBeneficiaryAddress.City)
                {
                    City = new FormField();
                    City.AddValidation(new FormFieldValidationRequired(Resources.RequiredMessage));
                    Form.AddField(City);
                }

                if (StateModel.CountryCustomisation.InternationalTransferBeneficiaryAddress == CountryCustomisationInternationalBeneficiaryAddress.Country || StateModel.CountryCustomisation.InternationalTransferBeneficiaryAddress == CountryCustomisationInternationalBeneficiaryAddress.City)
                {
                    Country = new FormField();
                    Country.AddValidation(new FormFieldValidationRequired(Resources.RequiredMessage));
                    Form.AddField(Country);
                }

            }
            else
            {
                Name = FormFieldGenerator.GenerateNewRecipientName(StateModel.CountryCustomisation.RealTimeGrossSettlementBeneficiaryName,
                    StateModel.CountryCustomisation.RealTimeGrossSettlementBeneficiaryNameMaximumLength);


                City = new FormField();
                City.AddValidation(new FormFieldValidationRequired(Resources.RequiredMessage));
                Form.AddField(City);

                Country = new FormField();
                Country.AddValidation(new FormFieldValidationRequired(Resources.RequiredMessage));
                Form.AddField(Country);
            }

            Form.AddField(Name);
        }

        internal ParameterBeneficiaryNew Parameter { get; set; }
    }

}
