/*
 * Holds an ordered list of InputFormField. When a value-change processor is supplied, it forwards
 * each added field's Value changes to that processor, along with this collection. It also finds
 * the own/other mobile number selection field. That is the first field whose Values has exactly
 * two entries, one "OWN" and one "OTH". The field right after it is taken as the mobile number
 * field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LorvoVio.Presentation.InputForm
{
    public class InputFormFieldCollection
    {
        public const string OwnOtherMobileNumberSelectionOwnValue = "OWN";
        public const string OwnOtherMobileNumberSelectionOtherValue = "OTH";

        private readonly List<InputFormField> _fields;
        private readonly IInputFormFieldValueChangeProcessor _fieldValueChangeProcessor;

        public IReadOnlyCollection<InputFormField> Fields => _fields;

        public InputFormFieldCollection(IInputFormFieldValueChangeProcessor fieldValueChangeProcessor = null)
        {
            _fields = new List<InputFormField>();
            _fieldValueChangeProcessor = fieldValueChangeProcessor;
        }

        /// <summary>
        /// A null index appends the field. Otherwise List.Insert is used, which throws for an index
        /// below 0 or above Count. Adding the same field twice subscribes twice, so the processor
        /// is called twice per change.
        /// </summary>
        public void AddField(InputFormField field, int? index = null)
        {
            if (index != null)
            {
                _fields.Insert(index.Value, field);
            }
            else
            {
                _fields.Add(field);
            }

            if (_fieldValueChangeProcessor != null)
            {
                field.PropertyChanged += OnFieldPropertyChanged;
            }
        }

        /// <summary>
        /// Only the upper bound is checked. An index past the end returns null, but a negative
        /// index throws from the list indexer.
        /// </summary>
        public InputFormField GetField(int index)
        {
            if (index < _fields.Count)
            {
                return _fields[index];
            }
            return null;
        }

        /// <summary>
        /// For the fields [name, selection("OWN","OTH"), mobile] this returns 1. It returns -1 when
        /// no field matches.
        /// </summary>
        public int GetOwnOtherSelectionFieldIndex()
        {
            var index = 0;
            foreach (var inputFormField in _fields)
            {
                if (inputFormField.Values?.Count == 2)
                {
                    // Is the 2 fields the "OWN" and "OTHER" optionset values?
                    if (inputFormField.Values.Count(value => value.Value == OwnOtherMobileNumberSelectionOwnValue) == 1)
                    {
                        if (inputFormField.Values.Count(value => value.Value == OwnOtherMobileNumberSelectionOtherValue) == 1)
                        {
                            return index;
                        }
                    }
                }

                index++;
            }

            return -1;
        }

        public InputFormField GetMobileNumberField()
        {
            var ownOtherSelectionFieldIndex = GetOwnOtherSelectionFieldIndex();

            // Count >= index + 2 ensures a following field exists. With the selection at index 1
            // there must be at least 3 fields, and field 2 is returned.
            if(ownOtherSelectionFieldIndex >= 0 && _fields.Count >= ownOtherSelectionFieldIndex + 2) 
            {
                // Return the field after the "OWN" / "OTHER" selection field
                return _fields[ownOtherSelectionFieldIndex + 1];
            }

            return null;
        }

        public int GetFieldIndex(InputFormField field)
        {
            // Returns -1 when the field is not in the collection.
            return _fields.IndexOf(field);
        }

        private void OnFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The literal matches nameof(Value) raised by the InputFormField.Value setter. Changes
            // to other properties, such as Prompt or IsEnabled, are ignored.
            if (e.PropertyName == "Value")
            {
                _fieldValueChangeProcessor.ProcessValueChanged((this), (sender as InputFormField));

            }
        }


    }
}
