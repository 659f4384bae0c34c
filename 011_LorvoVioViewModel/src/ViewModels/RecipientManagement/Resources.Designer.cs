namespace LorvoVio.ViewModel.ViewModels.RecipientManagement {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LorvoVio.ViewModel.ViewModels.RecipientManagement.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string LandingNewRecipientCommandLabel {
            get {
                return ResourceManager.GetString("LandingNewRecipientCommandLabel", resourceCulture);
            }
        }
        
        internal static string NewRecipientReviewAccountLabelWhenINT2orDACorIAC {
            get {
                return ResourceManager.GetString("NewRecipientReviewAccountLabelWhenINT2orDACorIAC", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsAccountLabel {
            get {
                return ResourceManager.GetString("RecipientDetailsAccountLabel", resourceCulture);
            }
        }
        
        internal static string NewRecipientReviewAccountLabelWhenBCP {
            get {
                return ResourceManager.GetString("NewRecipientReviewAccountLabelWhenBCP", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsAlertTitleWhenConfirmDeleteRecipient {
            get {
                return ResourceManager.GetString("RecipientDetailsAlertTitleWhenConfirmDeleteRecipient", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsAlertMessageWhenConfirmDeleteRecipient {
            get {
                return ResourceManager.GetString("RecipientDetailsAlertMessageWhenConfirmDeleteRecipient", resourceCulture);
            }
        }
        
        internal static string DeleteRecipientSuccessText {
            get {
                return ResourceManager.GetString("DeleteRecipientSuccessText", resourceCulture);
            }
        }
        
        internal static string NewRecipientSuccessText {
            get {
                return ResourceManager.GetString("NewRecipientSuccessText", resourceCulture);
            }
        }
        
        internal static string RecipientManagementSuccessText {
            get {
                return ResourceManager.GetString("RecipientManagementSuccessText", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsTransactionDetailsBillerTypeLabel {
            get {
                return ResourceManager.GetString("RecipientDetailsTransactionDetailsBillerTypeLabel", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsTransactionDetailsBillerNameLabel {
            get {
                return ResourceManager.GetString("RecipientDetailsTransactionDetailsBillerNameLabel", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsTransactionDetailsBranchCodeLabel {
            get {
                return ResourceManager.GetString("RecipientDetailsTransactionDetailsBranchCodeLabel", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsTransactionDetailsBranchNameLabel {
            get {
                return ResourceManager.GetString("RecipientDetailsTransactionDetailsBranchNameLabel", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsTransactionDetailsSwiftLabel {
            get {
                return ResourceManager.GetString("RecipientDetailsTransactionDetailsSwiftLabel", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsTransactionDetailsCountryLabel {
            get {
                return ResourceManager.GetString("RecipientDetailsTransactionDetailsCountryLabel", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsTransactionDetailsCityLabel {
            get {
                return ResourceManager.GetString("RecipientDetailsTransactionDetailsCityLabel", resourceCulture);
            }
        }
        
        internal static string RecipientDetailsRecipientLabel {
            get {
                return ResourceManager.GetString("RecipientDetailsRecipientLabel", resourceCulture);
            }
        }
        
        internal static string NewRecipientReviewAccountLabelAccountNumberIBAN {
            get {
                return ResourceManager.GetString("NewRecipientReviewAccountLabelAccountNumberIBAN", resourceCulture);
            }
        }
    }
}
