/*
 * Screen model for answering security questions. Prepare turns the model's questions into editable
 * rows, puts them in an observable collection and hands that collection to a single form field.
 * Three private validators on that field check the collection as a whole. They require at least
 * three answers, no repeated answers regardless of case, and at most 40 characters per answer. The
 * continue command submits the answers once the form is valid.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.UserAuthorization;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.SecurityQuestionsAnswers
{
    public class SecurityQuestionsViewModel : UserAuthorizationViewModel
    {
        private MvxObservableCollection<ItemSecurityQuestion> _securityQuestions;

        /// <summary>
        /// Replaced as a whole in Prepare; the setter raises a change notification so the bound
        /// list refreshes.
        /// </summary>
        public MvxObservableCollection<ItemSecurityQuestion> SecurityQuestions { get => _securityQuestions; set => SetProperty(ref _securityQuestions, value); }
        public Form Form { get; }
        /// <summary>
        /// One field stands for every answer: its value is the collection itself, not a single text
        /// entry.
        /// </summary>
        public FormField QuestionAnswersFormField { get; }
        /// <summary>
        /// The step number comes from the shared parameter, so the progress indicator matches the
        /// flow in use.
        /// </summary>
        public override int CurrentStep => ParameterUserAuthorization.SAQStep;

        public SecurityQuestionsViewModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
            Form = new Form();

            QuestionAnswersFormField = new FormField(string.Empty, null, string.Empty);
            // Validations are added in this order: minimum count, uniqueness, then maximum length.
            QuestionAnswersFormField.AddValidation(new SecurityQuestionMinAnswersValidation());
            QuestionAnswersFormField.AddValidation(new SecurityQuestionAnswersAllUniqueValidation());
            QuestionAnswersFormField.AddValidation(new SecurityQuestionMaxAnswerLengthValidation());
            Form.AddField(QuestionAnswersFormField, false);

            ContinueCommand = new CommandContinue(this, navigationService);
        }

        public override void Prepare(ParameterUserAuthorization parameter)
        {
            // The base call must run first, because ParameterUserAuthorization is read on the next
            // line.
            base.Prepare(parameter);
            var securityQuestions = new List<ItemSecurityQuestion>(
                ItemSecurityQuestion.FromModel(ParameterUserAuthorization.UserAuthorisation.SecurityQuestions));

            SecurityQuestions = new MvxObservableCollection<ItemSecurityQuestion>(securityQuestions);
            // Gives the field the collection so the validators below receive it as their value.
            QuestionAnswersFormField.SetValueSafe(SecurityQuestions);
        }

        private class SecurityQuestionMinAnswersValidation : FormFieldValidation
        {
            public SecurityQuestionMinAnswersValidation()
                : base(Resources.SecurityQuestionsMinimumAnswersText)
            { }

            /// <summary>
            /// Counts answers that are not blank; with five questions and two answered the count is
            /// 2, which fails. A value that is not the expected collection passes.
            /// </summary>
            protected override bool PerformInputValidation(object formFieldValue)
            {
                if (formFieldValue is MvxObservableCollection<ItemSecurityQuestion> securityQuestions)
                    return securityQuestions.Count(x => !string.IsNullOrWhiteSpace(x.AnswerText)) >= 3;
                else
                    return true;
            }
        }

        private class SecurityQuestionAnswersAllUniqueValidation : FormFieldValidation
        {
            public SecurityQuestionAnswersAllUniqueValidation()
                : base(Resources.SecurityQuestionsUniqueAnswersText)
            { }

            /// <summary>
            /// Compares only non-blank answers, ignoring case under the current culture, so "Rex"
            /// and "rex" give 1 distinct against 2 total and fail. Answers are not trimmed, so "rex
            /// " and "rex" count as different. The query is enumerated twice.
            /// </summary>
            protected override bool PerformInputValidation(object formFieldValue)
            {
                if (formFieldValue is MvxObservableCollection<ItemSecurityQuestion> securityQuestions)
                {
                    var answers
                        = from x in securityQuestions
                          where !string.IsNullOrWhiteSpace(x.AnswerText)
                          select x.AnswerText;

                    return answers.Distinct(System.StringComparer.CurrentCultureIgnoreCase).Count()
                        == answers.Count();
                }
                else
                    return true;
            }
        }

        private class SecurityQuestionMaxAnswerLengthValidation : FormFieldValidation
        {
            public SecurityQuestionMaxAnswerLengthValidation()
                : base(Resources.SecurityQuestionsMaximumLengtText)
            { }

            /// <summary>
            /// Each non-blank answer may be at most 40 UTF-16 characters, counting spaces; blank
            /// answers are skipped.
            /// </summary>
            protected override bool PerformInputValidation(object formFieldValue)
            {
                if (formFieldValue is MvxObservableCollection<ItemSecurityQuestion> securityQuestions)
                {
                    return securityQuestions
                        .Where(x => !string.IsNullOrWhiteSpace(x.AnswerText))
                        .All(x => x.AnswerText.Length <= 40);
                }
                else
                    return true;
            }
        }
    }
}
