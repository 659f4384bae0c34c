/*
 * Exercises FormField validations and the Form that combines fields. A member-data table runs each
 * kind of validation on a field with one accepted and one rejected value, checking IsValid and
 * that Prompt switches from the field's hint to the validation's message. Other tests cover when
 * errors first appear, disabling a field, checks that watch another field, and a Form whose
 * validity and FormValid event follow its fields.
 */
using System;
using System.Collections.Generic;
using Obsato.DotNetStandard.ViewModel.Input;
using Xunit;

namespace LorvoVio.Tests
{
    /// <summary>The form rules of 003: each kind of field validation, and a form valid only when every field is.</summary>
    public class FormTests
    {
        /// <summary>
        /// Each row holds a validation, a value it accepts and a value it rejects, placed at the
        /// limit. Minimum 3 accepts "abc" and rejects "ab", and integer maximum 10 accepts "10" and
        /// rejects "11", so the limits are inclusive. Values are strings except in the date row.
        /// </summary>
        public static IEnumerable<object[]> Validations() => new List<object[]>
        {
            new object[] { new FormFieldValidationRequired("m"), "x", " " },
            new object[] { new FormFieldValidationCharactersMinimum(3, "m"), "abc", "ab" },
            new object[] { new FormFieldValidationCharactersMaximum(3, "m"), "abc", "abcd" },
            new object[] { new FormFieldValidationCharactersExact(4, "m"), "abcd", "abc" },
            new object[] { new FormFieldValidationCharactersAlphaNumeric("m"), "ab12", "ab-12" },
            new object[] { new FormFieldValidationDigits("m"), "0123", "12a" },
            new object[] { new FormFieldValidationCharactersNotSequential("m"), "1357", "1234" },
            new object[] { new FormFieldValidationNoNumberPairRepeated("m"), "1234", "1212" },
            new object[] { new FormFieldValidationRegexMatch("^[A-Z]+$", "m"), "ABC", "abc" },
            new object[] { new FormFieldValidationIntegerMinimum(10, "m"), "10", "9" },
            new object[] { new FormFieldValidationIntegerMaximum(10, "m"), "10", "11" },
            new object[] { new FormFieldValidationDoubleMinimum(1.5, "m"), "1.5", "1.4" },
            new object[] { new FormFieldValidationDoubleMaximum(1.5, "m"), "1.5", "1.6" },
            new object[] { new FormFieldValidationMaxDate("m", new DateTime(2020, 1, 1)), new DateTime(2019, 1, 1), new DateTime(2021, 1, 1) },
        };

        [Theory]
        [MemberData(nameof(Validations))]
        public void EachValidationAcceptsAGoodValueAndShowsItsMessageForABadOne(FormFieldValidation validation, object good, object bad)
        {
            var field = new FormField("label", prompt: "hint");
            field.AddValidation(validation);

            // The good value goes first: as the next test shows, a field shows no error before it
            // has had a good value, so setting the bad value first would still read as valid.
            field.Value = good;
            Assert.True(field.IsValid);
            Assert.Equal("hint", field.Prompt);

            field.Value = bad;
            Assert.False(field.IsValid);
            // While the field is invalid, Prompt shows the validation's message in place of
            // "hint".
            Assert.Equal("m", field.Prompt);
        }

        [Fact]
        public void AFieldShowsNoErrorBeforeItHadAGoodValueUnlessTheCheckIsForced()
        {
            var field = new FormField();
            field.AddValidation(new FormFieldValidationCharactersMinimum(3, "too short"));

            field.Value = "ab";
            // "ab" is too short, yet the field still reads valid, because it has not yet had a
            // good value and no check was forced.
            Assert.True(field.IsValid);

            // Passing true forces the check, so the error shows even though no good value came
            // first.
            field.ValidateValue(true);
            Assert.False(field.IsValid);
            Assert.Equal("too short", field.Prompt);

            field.IsEnabled = false;
            // A disabled field counts as valid even while it holds a bad value.
            Assert.True(field.IsValid);
        }

        [Fact]
        public void FieldsCompareAgainstAnotherFieldAndFollowItsChanges()
        {
            var password = new FormField(value: "secret1");
            var confirm = new FormField();
            confirm.AddValidation(new FormFieldValidationStringsDontMatch(password, "no match"));
            // Confirm is still empty, so the forced check fails against "secret1".
            confirm.ValidateValue(true);
            Assert.False(confirm.IsValid);
            confirm.Value = "secret1";
            Assert.True(confirm.IsValid);

            var from = new FormField(value: new DateTime(2024, 1, 10));
            var to = new FormField(value: new DateTime(2024, 1, 20));
            to.AddValidation(new FormFieldValidationDateLargerThan(from, "before start"));
            to.ValidateValue(true);
            Assert.True(to.IsValid);
            // Changing only the from field re-runs to's check: 1 Feb is after 20 Jan, so to is no
            // longer the later date.
            from.Value = new DateTime(2024, 2, 1);
            Assert.False(to.IsValid);
        }

        [Fact]
        public void AFormIsValidOnlyWhenEveryFieldIsValid()
        {
            var name = new FormField(prompt: "name");
            name.AddValidation(new FormFieldValidationRequired("name required"));
            var pin = new FormField(prompt: "pin");
            pin.AddValidation(new FormFieldValidationDigits("digits only"));
            var form = new Form();
            form.AddField(name);
            form.AddField(pin);
            var becameValid = 0;
            // Counts FormValid events, to check how often the form turns valid.
            form.FormValid += (s, e) => becameValid++;

            // Name is empty and required, so the form is invalid and the message returned is the
            // name field's.
            form.Validate(out var message);
            Assert.False(form.IsValid);
            Assert.Equal("name required", message);

            name.Value = "Ama";
            Assert.True(form.IsValid);
            // Pin is still empty and was never forced, so it counts as valid. The form becomes
            // valid and FormValid fires once.
            Assert.Equal(1, becameValid);

            pin.Value = "12x";
            Assert.False(form.IsValid);
            pin.Value = "12";
            Assert.True(form.IsValid);
            // FormValid fired again when pin went from "12x" back to digits, so it fires on each
            // change from invalid to valid: two in all.
            Assert.Equal(2, becameValid);
        }
    }
}
