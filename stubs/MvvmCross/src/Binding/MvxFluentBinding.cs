// Stand-in for MvvmCross, written from the project's callers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>A view whose data context (its view model) fluent bindings read from.</summary>
    public interface IMvxBindingContextOwner
    {
        object DataContext { get; }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TTarget, TSource> CreateBindingSet<TTarget, TSource>(this TTarget target)
            where TTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TTarget, TSource>(target);
        }
    }

    /// <summary>Bindings from the owner's data context to views, applied together.</summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<IMvxFluentBinding> _bindings = new List<IMvxFluentBinding>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget)
        {
            var binding = new MvxFluentBindingDescription<TChildTarget, TSource>(childTarget);
            _bindings.Add(binding);
            return binding;
        }

        public void Apply()
        {
            // The data context is read once, here. These bindings stay on that source, while
            // MvvmCross bindings follow a later change of the data context, and with no data
            // context nothing is bound.
            var source = _owner.DataContext;
            if (source == null)
            {
                return;
            }
            foreach (var binding in _bindings)
            {
                binding.Apply(source);
            }
        }
    }

    internal interface IMvxFluentBinding
    {
        void Apply(object source);
    }

    /// <summary>
    /// One binding of a target property to a source property: the target gets the source value
    /// now and again whenever the source raises PropertyChanged for it (one way).
    /// </summary>
    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxFluentBinding
    {
        private readonly TTarget _target;
        private PropertyInfo _targetProperty;
        private PropertyInfo _sourceProperty;

        public MvxFluentBindingDescription(TTarget target)
        {
            _target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<System.Func<TTarget, object>> targetProperty)
        {
            _targetProperty = PropertyOf(targetProperty);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<System.Func<TSource, object>> sourceProperty)
        {
            _sourceProperty = PropertyOf(sourceProperty);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay()
        {
            return this;
        }

        void IMvxFluentBinding.Apply(object source)
        {
            _targetProperty.SetValue(_target, _sourceProperty.GetValue(source));
            if (source is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += (sender, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _sourceProperty.Name)
                    {
                        _targetProperty.SetValue(_target, _sourceProperty.GetValue(source));
                    }
                };
            }
        }

        private static PropertyInfo PropertyOf(LambdaExpression expression)
        {
            var body = expression.Body is UnaryExpression conversion ? conversion.Operand : expression.Body;
            // Only the last member of the lambda is taken, so a path such as x => x.A.B is not
            // followed as MvvmCross follows it.
            return (PropertyInfo)((MemberExpression)body).Member;
        }
    }
}
