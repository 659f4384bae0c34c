/*
 * Bindable row for one security question. It copies the ID and text from the model and holds the
 * user's answer, which raises change notifications as it is edited.
 */
using LorvoVio.Model.UserAuthorization;
using System.Collections.Generic;
using System.Linq;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.SecurityQuestionsAnswers
{
    public class ItemSecurityQuestion : MvvmCross.ViewModels.MvxNotifyPropertyChanged
    {
        private string _answerText;

        public double QuestionID { get; private set; }
        public string QuestionText { get; private set; }
        /// <summary>
        /// The only settable member; it starts null, and SetProperty notifies bindings on each
        /// change.
        /// </summary>
        public string AnswerText { get => _answerText; set => SetProperty(ref _answerText, value); }

        /// <summary>
        /// Copies only the ID and text, so a new item always starts with no answer.
        /// </summary>
        internal void PopulateFromModel(SecurityQuestion securityQuestion)
        {
            QuestionID = securityQuestion.QuestionID;
            QuestionText = securityQuestion.QuestionText;
        }

        internal static ItemSecurityQuestion FromModel(SecurityQuestion model)
        {
            var dest = new ItemSecurityQuestion();
            dest.PopulateFromModel(model);
            return dest;
        }

        /// <summary>
        /// Select is deferred, so each enumeration builds fresh items; callers materialise the
        /// result once.
        /// </summary>
        internal static IEnumerable<ItemSecurityQuestion> FromModel(IEnumerable<SecurityQuestion> model)
        {
            return model.Select(FromModel);
        }
    }
}
