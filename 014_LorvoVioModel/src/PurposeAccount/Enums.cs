using System.ComponentModel;

namespace LorvoVio.Model.PurposeAccount
{
    /// <summary>
    /// This Enum holds the GoalCategory Type
    /// </summary>
    public enum GoalCategoryType
    {
        /// <summary>
        /// Starts at 1, so a default of 0 is not a valid category.
        /// </summary>
        Birthday = 1,


        Wedding_Dowry = 2,


        Celebration = 3,


        Travel_Vacation = 4,


        Vehicle_Transport = 5,


        Event = 6,


        Medical = 7,


        Hobby = 8,


        Property_Accommodation = 9,


        Start_Business = 10,


        Sport = 11,


        Music = 12,


        Pets = 13,


        Electronics_Gadgets = 14,


        Health_Beauty = 15,


        Gifts = 16,


        Saving = 17,


        School_Studies = 18,


        Clothing_Accessories = 19,


        Agriculture_LiveStock = 20,


        Renovations = 21,


        Experiences = 22,


        Furniture = 23,


        Tools_Equipment = 24,


        Expecting = 25
    }

    /// <summary>
    /// This Enum holds the Purpose Account Frequency Type
    /// </summary>
    public enum InstallmentFrequencyType
    {
        /// <summary>
        /// No member is 0, so an unset value is not a valid frequency.
        /// </summary>
        Monthly = 1,


        Weekly = 2
    }

    /// <summary>
    /// This Purpose Account enum holds the account status (also referred to as the "lifecycle" state of a purpose account)
    /// </summary>
    public enum PurposeAccountStatusType
    {
        /// <summary>
        /// The Description strings hold the status text, including spaces as in GOAL DATE PASSED.
        /// </summary>
        [Description("ACHIEVED")]
        Achieved = 1,


        [Description("ACTIVE")]
        Active = 2,


        [Description("GOAL DATE PASSED")]
        GoalDatePassed = 3,


        [Description("INACTIVE")]
        Inactive = 4,


        [Description("PENDING CLOSURE")]
        PendingClosure = 5,


        /// <summary>
        /// Values are explicit, so stored numbers stay stable.
        /// </summary>
        [Description("CLOSED")]
        Closed = 6,


        [Description("CLOSING")]
        Closing = 7,


        [Description("GOAL REACHED")]
        GoalReached = 8,


        [Description("SUSPEND")]
        Suspend = 9,


        [Description("PENDING DEBIT")]
        PendingDebit = 10
    }
}
