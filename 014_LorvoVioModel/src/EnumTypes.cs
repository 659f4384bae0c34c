/*
 * Shared delegates and enumerations for the model layer, covering notifications, portfolios,
 * recipients, filters, cards, payments, limits and invoice states. Several enums tie each member
 * to a code string through DescriptionAttribute, and some declare aliases that share a value with
 * another member. Implicit values count up from the member before, so inserting a member mid-list
 * renumbers every implicit member after it.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace LorvoVio.Model
{
    /// <summary>
    /// Handler shape for property-change notifications, taking the sender and a
    /// PropertyChangedNotifierEventArgs like a standard event handler.
    /// </summary>
    public delegate void PropertyChangedNotifierEventHandler(object sender, PropertyChangedNotifierEventArgs eventArgs);

    /// <summary>
    /// Returns a Task so whoever raises the event can await each handler; the constraint limits
    /// arguments to EventArgs types.
    /// </summary>
    public delegate Task EventHandlerAsync<T>(T arguments) where T : EventArgs;

    public enum NotificationType
    {
        General
    }

    public enum ProductTopupRequestType
    {
        None,


        Prequalified,


        PrequalifiedWithAdditionalFunds,


        ClientInitiated
    }

    public enum AccountPortfolioType
    {
        None,


        /// <summary>
        /// Personal shares this value, 1, so parsing "Personal" yields Retail and the two compare
        /// equal.
        /// </summary>
        Retail,


        Business,


        Merchant,


        /// <summary>
        /// Another name for Retail, used when a personal customer registers.
        /// </summary>
        Personal = Retail
    }

    /// <summary>
    /// Separate from AccountPortfolioType: both have a Merchant member, but here it is 2 and there
    /// it is 3.
    /// </summary>
    public enum AccountPortfolioUserRole
    {
        Authorising,


        Mandated,


        Merchant
    }

    public enum RecipientType
    {
        /// <summary>
        /// Undefined is 0, the default of an unset field, and None shares it, so ToString on 0 may
        /// give either name.
        /// </summary>
        Undefined,


        Airtime_Myself,


        Airtime_OnceOff,


        Airtime_Existing,


        International_Transfer_New,


        International_Transfer_Existing,


        BillPayment_OnceOff,


        BillPayment_Existing,


        PayCreditCard_OnceOff,


        PayCreditCard_Existing,


        BillPayment_OnceOff_Government,


        ForMeOnly,


        ForThirdParty,


        BillPayment,


        Selected,


        New,


        /// <summary>
        /// Another name for Undefined: no recipient chosen yet.
        /// </summary>
        None = Undefined
    }

    public enum DateRangeFilterType
    {
        ThirtyDays,


        SixtyDays,


        NinetyDays,


        Custom
    };

    /// <summary>
    /// Enum as input for account transaction filter.
    /// </summary>
    public enum TransactionFilterType
    {
        All,


        Inward,


        Outward
    }

    /// <summary>
    /// Enum as input for transaction amount filter.
    /// </summary>
    public enum AmountFilterType
    {
        Minimum,


        Maximum,


        Range
    }

    /// <summary>
    /// Enum as input for account number category.
    /// </summary>
    public enum AccountNumberCategory
    {
        /// <summary>
        /// Unknown is 0, the value an unset category holds.
        /// </summary>
        Unknown,


        IBAN,


        NIB,


        Issuer
    }

    /// <summary>
    /// Primary is 0, so an unset CardType reads as Primary.
    /// </summary>
    public enum CardType
    {
        Primary,


        Secondary,


        Replacement
    }

    /// <summary>
    /// This enum defines the status of a BankCard
    /// </summary>
    public enum BankCardStatus
    {
        /// <summary>
        /// Explicit values 0 to 3 fix each status's number, so reordering the members does not
        /// change them.
        /// </summary>
        None = 0,


        Active = 1,


        Inactive = 2,


        Cancelled = 3
    }

    /// <summary>
    /// Enum holding the payment types.
    /// </summary>
    public enum PaymentType
    {
        /// <summary>
        /// NotSet is 0 and later members count up from it, giving BillPayment 1 through Recharge
        /// 13.
        /// </summary>
        [Description("NOTSET")]
        NotSet = 0,


        [Description("BP")]
        BillPayment,


        [Description("IAC")]
        DomesticAccount,


        [Description("RTGS")]
        RealTimeGrossSettlement,


        [Description("BCP")]
        DalvizaCard,


        [Description("INTL")]
        InternationalFundTransfer,


        [Description("MW")]
        Mpesa,


        [Description("PA")]
        PurchaseAirtime,

        [Description("IT")]
        ObsatoToObsato,

        [Description("PSTP")]
        PayToPhone,
        [Description("PSTA")]
        PayToAccount,

        [Description("CARDLESS_CREDIT")]
        CardlessCredit,

        [Description("CARDLESS_CASHOUT")]
        CardlessCashout,

        [Description("RECHARGE")]
        Recharge
    }

    public enum TransactionLimitIdentifier
    {
        /// <summary>
        /// Members take implicit values from 0; None's Description is the same text as its name.
        /// </summary>
        [Description("None")]
        None,


        [Description("DC_LIMIT_SWIPE")]
        DcLimitSwipe,


        [Description("DC_LIMIT_ATM_OBSATO")]
        DcLimitATMObsato,


        /// <summary>
        /// The DcLimitATMNonObsato member carries this Description string as written.
        /// </summary>
        [Description("DC_LIMIT_ATM_NONABSA")]
        DcLimitATMNonObsato,


        [Description("DC_LIMIT_TAP_DAILY")]
        DcLimitTapDaily,


        [Description("DC_LIMIT_TAP_TXN")]
        DcLimitTapTransaction,


        [Description("DC_LIMIT_TAP_DAILY_COUNT")]
        DcLimitTapDailyCount,


        [Description("LIMIT_DAILY")]
        LimitDaily,


        [Description("LIMIT_MAX_TXN")]
        LimitMaximumTransaction
    }

    /// <summary>
    /// Each Description here repeats the member name, so the name and the code string agree.
    /// </summary>
    public enum PayeePresentmentInvoiceStatus
    {
        [Description("None")]
        None,


        [Description("Invalid")]
        Invalid,


        [Description("Expired")]
        Expired,


        [Description("Active")]
        Active,


        [Description("Paid")]
        Paid,


        [Description("PartiallyPaid")]
        PartiallyPaid
    }
}
