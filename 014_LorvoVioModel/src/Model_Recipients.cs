/*
 * Maps gateway beneficiary, biller, proxy and bank DTOs onto recipient model objects, and offers
 * searching and alphabetical grouping over them. Recipient holds the shared name, identifier and
 * category fields, and each PopulateFromResponse overload copies from one DTO kind, logging a
 * gateway data error through StateModel.Logger when that DTO is null or its PayId is blank.
 * Subclasses call the base overload first and then add their own fields. RecipientDetailed picks a
 * Payee or PayeePresentment from the payment details, and RecipientsQuery sorts recipients by name
 * before bucketing them by first letter. LookupAccountHolder reaches the gateway through the
 * StateGatewayClient container.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory;
using BeneficiaryList = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory.BeneficiaryList;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LorvoVio.Model
{
	public class Recipient
	{
		public string Name { get; protected set; }
		public string Identifier { get; protected set; }
		public string Category { get; protected set; }
		/// <summary>
		/// Keeps the source DTO (BeneficiarySummary, Biller or ProxyIdentifierDetail) so callers
		/// can read fields that are not copied; the other overloads leave it unchanged.
		/// </summary>
		public object Tag { get; private set; }
		public string BeneficiaryName{ get; protected set; }

	    /// <summary>
	    /// Sends an account lookup for the given number through the resolved IInquiry service and
	    /// returns the ActHlds value from the response's account details.
	    /// </summary>
	    public static async Task<string> LookupAccountHolder(string accountNumber)
	    {
	        var inquiry = StateGatewayClient.DependencyContainer.Resolve<IInquiry>();
	        var request = new InquiryObsatoAccountLookupRequest {ActNo = accountNumber};
	        var response = await inquiry.ObsatoAccountLookup(request);

	        return response.Content.ActDetls.ActHlds;
        }

		/// <summary>
		/// Fields are assigned before the PayId check, so a blank PayId still overwrites Name and
		/// Identifier; the problem is only logged and nothing is thrown.
		/// </summary>
		public virtual void PopulateFromResponse(string responseProperty, RecipientBase response)
		{
			if (response != null)
			{
				this.Name = response.DisLbl;
				this.Identifier = response.PayId;

				if (string.IsNullOrWhiteSpace(Identifier))
				{
					StateModel.Logger.LogGatewayDataError(responseProperty, true, "A beneficiary was recieved with an invalid PayId");
					return;
				}
			}
			else
			{
				StateModel.Logger.LogGatewayDataError(responseProperty, true, "A ListBeneficiariesResponse was received with a beneficiary that was null");
			}
		}

		/// <summary>
		/// Sets only Identifier; RecipientDetail overrides this to add the remaining detail fields
		/// after this base call.
		/// </summary>
		public virtual void PopulateFromResponse(string responseProperty, RecipientDetailResponse response)
		{
			if (response != null)
			{
				this.Identifier = response.PayId;

				if (string.IsNullOrWhiteSpace(Identifier))
				{
					StateModel.Logger.LogGatewayDataError(responseProperty, true, "A beneficiary was recieved with an invalid PayId");
					return;
				}
			}
			else
			{
				StateModel.Logger.LogGatewayDataError(responseProperty, true, "A RecipientDetailResponse was received with a beneficiary that was null");
			}
		}

		/// <summary>
		/// Also records the transaction type as Category and stores the summary in Tag.
		/// </summary>
		public virtual void PopulateFromResponse(string responseProperty, BeneficiarySummary beneficiarySummary)
		{
			if (beneficiarySummary != null)
			{
				this.Name = beneficiarySummary.DisLbl;
				this.Identifier = beneficiarySummary.PayId;
				this.Category = beneficiarySummary.TxnTyp;
				this.Tag = beneficiarySummary;

				if (string.IsNullOrWhiteSpace(Identifier))
				{
					StateModel.Logger.LogGatewayDataError(responseProperty, true, "A beneficiary was recieved with an invalid PayId");
					return;
				}
			}
			else
			{
				StateModel.Logger.LogGatewayDataError(responseProperty, true, "A ListBeneficiariesResponse was received with a beneficiary that was null");
			}
		}

		/// <summary>
		/// Name comes from the payee nickname, while BeneficiaryName holds the account name;
		/// RecipientDetailed extends this to build a Payee.
		/// </summary>
		public virtual void PopulateFromResponse(string responseProperty, PayDetails paymentDetails)
		{
			if (paymentDetails != null)
			{
				this.Name = paymentDetails.PayNckNam;
				this.Identifier = paymentDetails.PayId;
				this.BeneficiaryName= paymentDetails.AcctName;

				if (string.IsNullOrWhiteSpace(Identifier))
				{
					StateModel.Logger.LogGatewayDataError(responseProperty, true, "A beneficiary was recieved with an invalid PayId");
					return;
				}
			}
			else
			{
				StateModel.Logger.LogGatewayDataError(responseProperty, true, "A null PayDetails was returned");
			}
		}

		/// <summary>
		/// Unlike the overloads above, this and the proxy overload take no responseProperty and log
		/// nothing.
		/// </summary>
		public void PopulateFromResponse(Biller response)
		{
			this.Name = response.BilNam;
			this.Identifier = response.BilId;
			this.Tag = response;
		}

		public void PopulateFromResponse(ProxyIdentifierDetail response)
		{
		    this.Name = response.CustomerName;
		    this.Identifier = response.ProxyId;
		    this.Tag = response;
		}

		/// <summary>
		/// Blank search terms match everything; otherwise this is a case-insensitive substring test
		/// on Name or Identifier, e.g. "ab" matches a Name of "Cab Co".
		/// </summary>
		public bool Matches(string searchTerm)
		{
			if (string.IsNullOrWhiteSpace(searchTerm))
			{
				return true;
			}

			searchTerm = searchTerm.ToLowerInvariant();

			return (!string.IsNullOrWhiteSpace(Name) && Name.ToLowerInvariant().Contains(searchTerm))
				|| (!string.IsNullOrWhiteSpace(Identifier) && Identifier.ToLowerInvariant().Contains(searchTerm));
		}

		/// <summary>
		/// Passes an empty responseProperty, so any error logged here carries no property path.
		/// </summary>
		public static Recipient FromResponse(BeneficiarySummary response)
		{
			Recipient recipient = new Recipient();

			recipient.PopulateFromResponse("", response);

			return recipient;
		}
	}

	/// <summary>
	/// Bank details for a recipient; the two overloads fill different subsets of the fields.
	/// </summary>
	public class RecipientBank
	{
		public string Name { get; private set; }
		public string SWIFTCode { get; private set; }
		public string City { get; private set; }
		public string Country { get; private set; }
		public string Code { get; private set; }
		public string BranchName { get; private set; }
		public string BranchCode { get; private set; }
		public string Address { get; private set; }
		public string ClearingCode { get; private set; }
		public string ClearingNetwork { get; private set; }

		/// <summary>
		/// Null City becomes an empty string, and clearing fields are reset to empty because a
		/// branch DTO carries none.
		/// </summary>
		internal void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BankBranch beneficiaryBank)
		{
			this.Name = beneficiaryBank.BnkNam;
			this.SWIFTCode = beneficiaryBank.SwftCde;
			this.City = beneficiaryBank.Cty ?? string.Empty;
			this.Country = beneficiaryBank.Cnt;
			this.Code = beneficiaryBank.BnkCde;
			this.BranchName = beneficiaryBank.BrnNam;
			this.BranchCode = beneficiaryBank.BrnCde;
			this.Address = beneficiaryBank.Add;

			this.ClearingCode = string.Empty;
			this.ClearingNetwork = string.Empty;
		}

		/// <summary>
		/// Leaves Code, BranchCode and Address as they were, since this DTO has no matching fields.
		/// </summary>
		internal void PopulateFromResponse(BeneficiaryBankInformation bankInfo)
		{
			SWIFTCode = bankInfo.SwftCde;
			Name = bankInfo.BnkNam;
			City = bankInfo.City;
			BranchName = bankInfo.BrnchNam;
			Country = bankInfo.Cntry;
			ClearingCode = bankInfo.ClrCode;
			ClearingNetwork = bankInfo.ClrNetCode;
		}
	}

	public class RecipientCategory
	{
		public string Key { get; private set; }
		public string Label { get; private set; }

		/// <summary>
		/// Returns true once Key and Label are copied; a null entry is logged and reported as
		/// false.
		/// </summary>
		public bool PopulateFromResponse(string responseProperty, TypeValue categoryList)
		{
			if (categoryList != null)
			{
				Key = categoryList.TypKey;
				Label = categoryList.TypLabl;

				return true;
			}

			StateModel.Logger.LogGatewayDataError(responseProperty, true, "No Beneficiary category list was returned with beneficiary details");

			return false;
		}
	}

	public class RecipientData : Recipient
	{
		public string BranchCode { get; protected set; }
		public string Address { get; protected set; }
		public string Country { get; protected set; }
		public string AccountNumber { get; protected set; }
		public string PayCategoryType { get; protected set; }
		public string PayCategoryLabel { get; protected set; }
		public string PayStatistic { get; protected set; }
		public string BillNumber { get; protected set; }
		public string City { get; protected set; }

	    /// <summary>
	    /// The base call runs first and logs on its own when the argument is null, so the null path
	    /// here just returns false without a second log.
	    /// </summary>
	    internal bool PopulateFromResponse(string responseProperty, RecipientDetails beneficiaryList, TypeValue[] categories)
		{
			base.PopulateFromResponse(responseProperty, beneficiaryList);

			if (beneficiaryList != null)
			{
				BranchCode = beneficiaryList.BranchCode;
				Address = beneficiaryList.Addr;
				Country = beneficiaryList.Cntry;
				AccountNumber = beneficiaryList.ActNo;
				PayCategoryType = beneficiaryList.PayCat;
				// Looks up the label whose key equals the pay category, e.g. PayCat "BNK" with a
				// category {TypKey "BNK", TypLabl "Bank"} gives "Bank"; no match gives null, and
				// categories must not be null.
				PayCategoryLabel = categories.FirstOrDefault(x => x.TypKey == PayCategoryType)?.TypLabl;
				PayStatistic = beneficiaryList.BilNm;
				this.City = beneficiaryList.City;

				// Fails only when both values are blank; a category or an account number alone is
				// enough. Both property paths are logged with their own suffix.
				if (string.IsNullOrWhiteSpace(PayCategoryType) && string.IsNullOrWhiteSpace(AccountNumber))
				{
				    StateModel.Logger.LogGatewayDataError(responseProperty + ".PayCat", true, "A BeneficiaryList was returned with an invalid Payment Category");
				    StateModel.Logger.LogGatewayDataError(responseProperty + ".ActNo", true, "A BeneficiaryList was returned with an invalid Account Number");

					return false;
				}

			    return true;
			}

			return false;
		}
	}

	public class RecipientDetail : RecipientData
	{
		public string TransactionReferenceNo { get; set; }
		public string Status { get; set; }
		public string Nickname { get; set; }
		public string Reference { get; set; }
		public string PayType { get; set; }

		public RecipientDetail()
		{
		}

		/// <summary>
		/// Copies the address, account and category fields of the given data onto a new detail
		/// object.
		/// </summary>
		public RecipientDetail(RecipientData recipientData)
		{
			BranchCode = recipientData.BranchCode;
			Address = recipientData.Address;
			Country = recipientData.Country;
			AccountNumber = recipientData.AccountNumber;
			PayCategoryType = recipientData.PayCategoryType;
			PayStatistic = recipientData.PayStatistic;
			City = recipientData.City;
		}

		/// <summary>
		/// The base call sets and checks Identifier; Name is then replaced by the beneficiary name
		/// from BpJsonMod.
		/// </summary>
		public override void PopulateFromResponse(string responseProperty, RecipientDetailResponse response)
		{
			base.PopulateFromResponse(responseProperty, response);

			if (response != null)
			{
				TransactionReferenceNo = response.TxnRefNo;
				Name = response.BpJsonMod.BenNm;
				Status = response.Stat;
				Nickname = response.NkNm;

				// Takes the first reference number, or null when the list is absent or empty.
				Reference = response.BpJsonMod.RefNoLst?.FirstOrDefault()?.RefNo;

				PayType = response.PayTyp.TypLabl;
			}
		}
	}

	public class RecipientDetailed : Recipient
	{
		public Payee Payee { get; set; }

		/// <summary>
		/// Base fields are filled first, then a Payee of the chosen kind is created and filled from
		/// the same payment details.
		/// </summary>
		public override void PopulateFromResponse(string responseProperty, PayDetails paymentDetails)
		{
			base.PopulateFromResponse(responseProperty, paymentDetails);

			if (paymentDetails != null)
			{
				// We check for a payee presentment first, because payee presentment beneficiaries will include all the payee fields
				if (paymentDetails.Bundle != null || paymentDetails.RefLst.IsNullOrEmpty() == false)
				{
					Payee = new PayeePresentment();
				}
				else
				{
					Payee = new Payee();
				}

				Payee.PopulateFromResponse(paymentDetails);
			}
		}
	}

	public class RecipientDetailedNew : RecipientDetailed
	{
		public bool Save { get; }

		/// <summary>
		/// When payeeReferenceValues is given it replaces the payee's reference values, so payee
		/// must not be null then; otherwise the payee keeps its own.
		/// </summary>
		public RecipientDetailedNew(string name, PayeeReferenceCollection payeeReferenceValues, Payee payee, bool save, string beneficiaryName = null)
		{
			Name = name;
			Payee = payee;
			if (payeeReferenceValues != null)
			{
				Payee.ReferenceValues = payeeReferenceValues;
			}
			Save = save;
			BeneficiaryName = beneficiaryName;
		}

		/// <summary>
		/// Splits the reference value on ';', e.g. "A;B;" gives "A", "B" and "". A null or empty
		/// value gives an empty list.
		/// </summary>
		public IReadOnlyList<string> GetReferenceComponents()
		{
			var referenceComponents = new List<string>();

			if (!string.IsNullOrEmpty(Payee.ReferenceValues.Value))
			{
				referenceComponents.AddRange(Payee.ReferenceValues.Value.Split(';'));
			}

			return referenceComponents;
		}
	}

	public static class RecipientsQuery
	{
		/// <summary>
		/// Sorts a copy of the input, then groups by the upper-cased first letter of the trimmed
		/// Name; blank names go under '\0'. Each group keeps the sorted order, e.g. "  bob" is
		/// filed under 'B'.
		/// </summary>
		public static Dictionary<char, List<Recipient>> GetGroupedAndSortedRecipients(IEnumerable<Recipient> recipients)
		{
			List<Recipient> recipientList = new List<Recipient>(recipients);
			recipientList.Sort(RecipientComparison);

			Dictionary<char, List<Recipient>> groupedRecipients = new Dictionary<char, List<Recipient>>();

			foreach (Recipient recipient in recipientList)
			{
				char key = '\0';

				if (!string.IsNullOrWhiteSpace(recipient.Name))
				{
					key = char.ToUpper(recipient.Name.Trim().First());
				}

				if (!groupedRecipients.ContainsKey(key))
				{
					groupedRecipients[key] = new List<Recipient>();
				}

				groupedRecipients[key].Add(recipient);
			}

			return groupedRecipients;
		}

		/// <summary>
		/// Comparer&lt;string&gt;.Default compares culture-sensitively and puts null names before
		/// any others.
		/// </summary>
		static int RecipientComparison(Recipient a, Recipient b)
		{
			return Comparer<string>.Default.Compare(a.Name, b.Name);
		}
	}

	public class RecipientTransactionHistory : Recipient
	{
		/// <summary>
		/// Identifier is set from BenNm as well, so name and identifier are the same here; a blank
		/// value is logged but the fields stay assigned.
		/// </summary>
		internal void PopulateFromResponse(string responseProperty, BeneficiaryList response)
		{
			if (response != null)
			{
                this.Name = response.BenNm;
                this.Identifier = response.BenNm;

                if (string.IsNullOrWhiteSpace(Identifier))
                {
                    StateModel.Logger.LogGatewayDataError(responseProperty, true, "A beneficiary was recieved with an invalid PayId");
                }
			}
			else
			{
				StateModel.Logger.LogGatewayDataError(responseProperty, true, "A ListBeneficiariesResponse was received with a beneficiary that was null");
			}
		}
	}

	public class SessionActivityList
	{
		public string TransactionType { get; set; }
		public string TransactionTime { get; set; }
		public string TransactionStatus { get; set; }

		public string TransactionReferenceNumber { get; set; }
	}
}
