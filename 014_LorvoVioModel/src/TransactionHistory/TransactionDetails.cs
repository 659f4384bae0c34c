/*
 * Assembles the full details of one past transaction from the history-details response: payment
 * details, channel and mobile number, plus recipient, recipient bank, intermediary banks and
 * approval plan where present. Each optional part is created only when its section of the response
 * exists, so an absent section leaves its property null rather than empty.
 * TransactionHistory.GetTransactionDetails creates the instance and calls PopulateFromResponse on
 * it.
 */
using System;
using System.Collections.Generic;
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model.TransactionHistory
{
    public class TransactionDetails
    {
        public TransactionPaymentDetails PaymentDetails { get; private set; }
        public TransactionRecipientDetails Recipient { get; private set; }
        public BankBranch RecipientBank { get; private set; }
        public List<BankBranch> IntermediaryBankDetailsList { get; private set; }
        public TransactionApprovalPlan ApprovalPlan { get; private set; }
        public ModeOfInitiation ModeOfInitiation { get; private set; }
        public string MobileNumber { get; private set; }

        internal void PopulateFromResponse(Client.RequestResponseDto.TransactionHistory.TransactionHistoryDetailsResponse response)
        {
            if (response != null)
            {
                // Unlike the sections below, payment details are built whenever the response is
                // non-null.
                PaymentDetails = new TransactionPaymentDetails();
                PaymentDetails.PopulateFromResponse(response);
                // A channel the app does not know, or none, gives None.
                ModeOfInitiation = Enum.TryParse(response.ModeOfInitiation, true, out ModeOfInitiation mode) ? mode : ModeOfInitiation.None;
                MobileNumber = response.RecipientMobileNumber;

                // Recipient, recipient bank and intermediary banks all come from FtJsonMod, so all
                // three stay null when it is absent.
                if (response.FtJsonMod != null)
                {
                    if (response.FtJsonMod.BenInfo != null)
                    {
                        Recipient = new TransactionRecipientDetails();
                        Recipient.PopulateFromResponse(response.FtJsonMod.BenInfo);
                    }

                    if (response.FtJsonMod.BnkInfo != null)
                    {
                        RecipientBank = new BankBranch();
                        RecipientBank.PopulateFromResponse(response.FtJsonMod.BnkInfo);
                    }

                    // An empty intermediary list gives an empty IntermediaryBankDetailsList, not
                    // null, and entries keep the response's order.
                    if (response.FtJsonMod.IntBnkInfoLst != null)
                    {
                        IntermediaryBankDetailsList = new List<BankBranch>();
                        foreach (var intermediaryBankDetails in response.FtJsonMod.IntBnkInfoLst)
                        {
                            var intermediaryBank = new BankBranch();
                            intermediaryBank.PopulateFromResponse(intermediaryBankDetails);
                            IntermediaryBankDetailsList.Add(intermediaryBank);
                        }
                    }
                }

                // When the response has no approval plan, ApprovalPlan stays null.
                if (response.ApprovalPlan != null)
                {
                    ApprovalPlan = TransactionApprovalPlan.FromResponse(response.ApprovalPlan);
                }
            }
        }
    }
}
