// Stand-in for MvvmCross, written from the project's callers.
using System;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    /// <summary>A request that a view model raises and its view handles.</summary>
    public interface IMvxInteraction<T>
    {
        event EventHandler<MvxValueEventArgs<T>> Requested;
    }

    public class MvxInteraction<T> : IMvxInteraction<T>
    {
        public event EventHandler<MvxValueEventArgs<T>> Requested;

        public void Raise(T request)
        {
            Requested?.Invoke(this, new MvxValueEventArgs<T>(request));
        }
    }
}
