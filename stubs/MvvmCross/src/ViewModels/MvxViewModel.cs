// Stand-in for MvvmCross, written from the project's callers.
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        protected MvxViewModel()
        {
        }

        public virtual void Prepare()
        {
        }

        public virtual Task Initialize()
        {
            return Task.CompletedTask;
        }

        public virtual void ViewAppearing()
        {
        }

        public virtual void ViewDestroy(bool viewFinishing = true)
        {
        }
    }

    public abstract class MvxViewModel<TParameter> : MvxViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }

    public abstract class MvxViewModel<TParameter, TResult> : MvxViewModel<TParameter>, IMvxViewModel<TParameter, TResult>
    {
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        /// <summary>
        /// A view removed without a result (e.g. by back) completes the awaiting navigation with
        /// null.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            if (viewFinishing)
            {
                CloseCompletionSource?.TrySetResult(null);
            }
        }
    }
}
