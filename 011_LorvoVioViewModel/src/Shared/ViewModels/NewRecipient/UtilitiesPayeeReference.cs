/*
 * Builds input form field collections from payee references and reads the entered values back out
 * of them. The field builders turn each PayeeReference into an InputFormField with its label,
 * format, length and options, attach a contact picker to the mobile number field, and preselect
 * and hide the own/other field according to the recipient type. GetReferenceValue does the
 * reverse: it walks the fields tagged with a PayeeReference and joins their values with ";" into
 * either the main reference value or a value per reference ID.
 */
using System.Collections.Generic;
using System.Linq;
using LorvoVio.Model;
using LorvoVio.Presentation.InputForm;
using LorvoVio.ViewModel.Shared.ViewModels.ContactSelector;
using MvvmCross.Navigation;
using Xamarin.Forms;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient
{
    public static class UtilitiesPayeeReference
    {
        /// <summary>
        /// Get fields for references
        /// </summary>
        /// <param name="references"></param>
        /// <param name="navigationService"></param>
        /// <param name="recipientType"></param>
        public static InputFormFieldCollection GetFieldsForReferences(IEnumerable<PayeeReference> references, IMvxNavigationService navigationService, RecipientType recipientType, IInputFormFieldValueChangeProcessor valueChangeProcessor = null)
        {
            // For any recipient type other than ForMeOnly or ForThirdParty, the own/other field
            // stays visible so the user can choose.
            var fieldCollection = CreateInputFormFieldsCollection(references, navigationService, valueChangeProcessor);
            
            if (recipientType == RecipientType.ForMeOnly)
            {
                SelectAndHideOwnOtherSelectionField(fieldCollection, "OWN");
            }
            else if (recipientType == RecipientType.ForThirdParty)
            {
                SelectAndHideOwnOtherSelectionField(fieldCollection, "OTH");
            }
            
            return fieldCollection;
        }
        
        /// <summary>
        /// Get fields for references for Buy Airtime
        /// </summary>
        /// <param name="navigationService"></param>
        /// <param name="payee"></param>
        /// <param name="isInputFormFieldEnabled"></param>
        /// <param name="inputFormFieldValue"></param>
        /// <param name="payeeHasForMySelfOrOtherReference"></param>
        /// <param name="recipientType"></param>
        public static InputFormFieldCollection GetFieldsForReferencesForBuyAirtime(IMvxNavigationService navigationService, Payee payee, bool isInputFormFieldEnabled, string inputFormFieldValue, bool payeeHasForMySelfOrOtherReference, RecipientType recipientType)
        {
            // When the flag is set, only the second reference is shown, with the given value and
            // enablement and no value change processor. The payee then needs at least two
            // references.
            if (payeeHasForMySelfOrOtherReference)
            {
                var fieldCollection = new InputFormFieldCollection(null);
                var field = CreateInputFormField(payee.References[1], isInputFormFieldEnabled, inputFormFieldValue);
                
                SetContactCommand(field, navigationService);
                
                fieldCollection.AddField(field);
                return fieldCollection;
            }
            
            // The fallback passes no value change processor, since that parameter defaults to
            // null.
            return GetFieldsForReferences(payee.References, navigationService, recipientType);
        }
        
        /// <summary>
        /// Get validate mobile number form field collection for BuyAirtime
        /// </summary>
        public static InputFormFieldCollection GetValidateMobileNumberFormFieldCollectionForBuyAirtime(string label,string cellphoneNumber, IMvxNavigationService navigationService, IInputFormFieldValueChangeProcessor inputFormFieldValueChangeProcessor)
        {
            var fieldCollection = new InputFormFieldCollection(inputFormFieldValueChangeProcessor);
            // This builds a single disabled field prefilled with the number, and the contact
            // action is still attached to it.
            var field = new InputFormField(label, null)
            {
                Value = cellphoneNumber,
                ValidationMessageRequired = ResourcesSharedViewModelsNewRecipient.PayeeReferenceRequiredMessage,
                IsEnabled = false //workaround
            };
        
            SetContactCommand(field, navigationService);
            
            fieldCollection.AddField(field);
            return fieldCollection;
        }
        
        /// <summary>
        /// Create input form fields collection
        /// </summary>
        /// <param name="references"></param>
        /// <param name="navigationService"></param>
        private static InputFormFieldCollection CreateInputFormFieldsCollection(IEnumerable<PayeeReference> references, IMvxNavigationService navigationService, IInputFormFieldValueChangeProcessor valueChangeProcessor)
        {
            var fieldCollection = new InputFormFieldCollection(valueChangeProcessor);

            foreach (var reference in references)
            {
                // Each field starts enabled and prefilled with the reference's own value.
                var field = CreateInputFormField(reference, isEnabled: true, reference.Value);
                fieldCollection.AddField(field);
            }
            // Only one field gets the contact picker: the one the collection reports as the mobile
            // number field, if any.
            var mobileNumberField = fieldCollection.GetMobileNumberField();
            if (mobileNumberField != null)
            {
                SetContactCommand(mobileNumberField, navigationService);
            }

            return fieldCollection;
        }
        
        /// <summary>
        /// Filter fields, show which one should be seen and hide the rest
        /// </summary>
        /// <param name="referenceFields"></param>
        /// <param name="valueToSelect"></param>
        private static void SelectAndHideOwnOtherSelectionField(InputFormFieldCollection referenceFields, string valueToSelect)
        {
            var ownOtherSelectionFieldIndex = referenceFields.GetOwnOtherSelectionFieldIndex();
            // A negative index means the references have no own/other field, so nothing changes.
            if (ownOtherSelectionFieldIndex >= 0)
            {
                var field = referenceFields.GetField(ownOtherSelectionFieldIndex);
                // The option whose value equals the code, such as "OWN", is selected. If no option
                // matches, FirstOrDefault leaves the hidden field with a null value.
                field.Value = field.Values.FirstOrDefault(value => value.Value == valueToSelect);
                field.IsVisible = false; // Hide remaining items since only one needs to be shown
            }
        }

        /// <summary>
        /// Create input form field
        /// </summary>
        private static InputFormField CreateInputFormField(PayeeReference reference, bool isEnabled, string inputFormField)
        {
            // The Tag is the reference itself, which GetReferenceValue later uses to read the
            // field's ReferenceID.
            var field = new InputFormField(reference.Label, reference, reference.InputType, reference.Required)
            { Prompt = reference.HelpText, RegExFormat = reference.Format, Length = reference.Length, Value = inputFormField, IsEnabled = isEnabled };
            
            // Validation messages are set only for constraints the reference actually has:
            // required, a length, or a non-empty format.
            if (reference.Required)
            {
                field.ValidationMessageRequired = ResourcesSharedViewModelsNewRecipient.PayeeReferenceRequiredMessage;
            }
            
            if (field.Length != null)
            {
                field.ValidationMessageLength = ResourcesSharedViewModelsNewRecipient.PayeeReferenceLengthMessage;
            }
            
            if (!string.IsNullOrEmpty(field.RegExFormat))
            {
                field.ValidationMessageFormat = ResourcesSharedViewModelsNewRecipient.PayeeReferenceFormatIncorrectMessage;
            }
            
            foreach (LabeledValue item in reference.ReferenceValues)
            {
                field.Values.Add(new InputFormFieldValue(item.Label, item.Value));
            }
            
            // Options are added after Value is set, so a single option overrides the passed value.
            // Example: one option "A" with inputFormField "B" ends with "A" selected.
            if (field.Values.Count == 1) // Pre-select if only one value can be selected
            {
                field.Value = field.Values.First();
            }
            
            return field;
        }
        
        /// <summary>
        /// Set Mobile number reference contact lookup
        /// </summary>
        private static void SetContactCommand(InputFormField inputFormField, IMvxNavigationService navigationService)
        {
            // Besides the contact action, the keyboard is set to numeric.
            inputFormField.RightActionCommand = new CommandSelectContact(inputFormField, navigationService);
            inputFormField.RightActionIcon = "contact";
            inputFormField.Keyboard = Keyboard.Numeric;
        }
        
        /// <summary>
        /// Appends the reference component to the current value separating with ;
        /// </summary>
        /// <param name="currentValue">current value</param>
        /// <param name="component">component to be appended</param>
        /// <returns>field value</returns>
        private static string AppendReferenceComponentToValue(string currentValue, string component)
        {
            // Worked cases: (null, "12") gives "12"; ("12", "34") gives "12;34"; ("12", null)
            // gives "12;", which keeps an empty slot for the missing component.
            if (component == null)
            {
                component = string.Empty;
            }
            if (currentValue != null)
            {
                currentValue = currentValue + ";";
            }
            return currentValue + component;
        }

        public static PayeeReferenceCollection GetReferenceValue(IEnumerable<InputFormField> referenceFields)
        {
            // Null input gives an empty collection, and fields whose Tag is not a PayeeReference
            // are skipped.
            var payeeReferenceCollection = new PayeeReferenceCollection();
            if (referenceFields != null)
            {
                foreach (InputFormField field in referenceFields)
                {
                    if (field.Tag is PayeeReference payeeReference)
                    {
                        // References with no ID or the ID "refNo" are merged into the main value
                        // in field order, and the label of the last such reference is the one
                        // kept.
                        if (string.IsNullOrWhiteSpace(payeeReference.ReferenceID) || payeeReference.ReferenceID == "refNo")
                        {
                            payeeReferenceCollection.Label = payeeReference.Label;
                            payeeReferenceCollection.Value =
                                AppendReferenceComponentToValue(payeeReferenceCollection.Value, field.GetValue());
                        }
                        else
                        {
                            // The key is seeded with null so the first component appended for it
                            // stands alone, without a leading separator. Example: two fields with
                            // ReferenceID "acc" and values "1" and "2" give
                            // AdditionalValues["acc"] = "1;2".
                            if (!payeeReferenceCollection.AdditionalValues.ContainsKey(payeeReference.ReferenceID))
                            {
                                payeeReferenceCollection.AdditionalValues[payeeReference.ReferenceID] = null;
                            }
                            payeeReferenceCollection.AdditionalValues[payeeReference.ReferenceID] =
                                AppendReferenceComponentToValue(payeeReferenceCollection.AdditionalValues[payeeReference.ReferenceID], field.GetValue());
                        }
                    }
                }
            }
            
            return payeeReferenceCollection;
        }
    }
}
