/*
 * Fills the recipient details screen by choosing a category-specific populate processor and
 * running it against the view model. The processor is chosen once, in the constructor, from the
 * recipient category key. The category must therefore already be loaded into the view model's
 * parameter when the operation is built. Each run starts a new transaction-detail list, which the
 * processor then fills.
 */
using System;
using System.Collections.Generic;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    public class OperationGenerateRecipientDetails : OperationBaseSynchronous
    {
        private readonly RecipientDetailsViewModel _viewModel;
        private readonly PopulateProcessor _populateProcessor;

        public OperationGenerateRecipientDetails(RecipientDetailsViewModel viewModel)
        {
            _viewModel = viewModel;
            // An unknown category key throws inside InitializeProcessor, so construction itself
            // fails rather than the later execute.
            _populateProcessor = InitializeProcessor();
        }

        // MARK: Public Methods
        public override void ExecuteImplementation(object parameter = null)
        {
            // Processors only append rows. Without a fresh list, each run would add its rows after
            // the previous run's rows.
            _viewModel.TransactionDetails = new List<ListItemTransactionDetail>();
            _populateProcessor.Execute();
        }

        private PopulateProcessor InitializeProcessor()
        {
            string key = _viewModel.Parameter.RecipientManagement.RecipientCategory.Key;

            // Several keys share a processor: "EFT" and "RT" use the same one as "DAC", and "MW"
            // uses the airtime processor like "PA". Matching is case-sensitive, so "eft" falls
            // through to the throw.
            switch (key)
            {
                case "DB":
                case "BP":
                    return new PopulateProcessorBillPayment(_viewModel);
                case "IAC":
                    return new PopulateProcessorDomesticAccount(_viewModel);
                case "DAC":
                case "EFT":
                case "RT":
                    return new PopulateProcessorDomesticNonObsatoAccount(_viewModel);
                case "INT2":
                    return new PopulateProcessorDomesticNonWELTERENAccount(_viewModel);
                case "RTGS":
                    return new PopulateProcessorRealTimeGrossSettlement(_viewModel);
                case "BCP":
                    return new PopulateProcessorDalvizaCard(_viewModel);
                case "INTL":
                    return new PopulateProcessorInternationalFundTransfer(_viewModel);
                case "MW":
                case "PA":
                    return new PopulateProcessorPurchaseAirtime(_viewModel);
            }

            throw new Exception("No processor defined for category: " + key);
        }
    }
}
