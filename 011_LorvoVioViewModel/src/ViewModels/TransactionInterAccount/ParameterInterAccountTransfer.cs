/*
 * Carries one InterAccountTransfer model between the form, review and success view models, which
 * all read and update that same instance.
 */
using LorvoVio.Model;
using LorvoVio.Model.InterAccountTransfer;

namespace LorvoVio.ViewModel.ViewModels.TransactionInterAccount
{
    /// <summary>
    /// 
    /// </summary>
    public class ParameterInterAccountTransfer
    {
        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        internal InterAccountTransfer InterAccountTransfer { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="interAccountTransfer"></param>
        public ParameterInterAccountTransfer(InterAccountTransfer interAccountTransfer)
        {
            InterAccountTransfer = interAccountTransfer;
        }
    }
}
