/*
 * Pairs a menu label with the command run when that statement menu entry is chosen.
 */
using System.Windows.Input;


namespace LorvoVio.Model.CreditCard
{
    public class CreditCardStatementMenuItem
    {
        public string Label { get; set; }


        public ICommand NavigateCommand { get; set; }

        /// <summary>
        /// The defaults give an empty label and a null command.
        /// </summary>
        public CreditCardStatementMenuItem(string label = "", ICommand navigateCommand = null)
        {
            Label = label;
            NavigateCommand = navigateCommand;
        }
    }
}
