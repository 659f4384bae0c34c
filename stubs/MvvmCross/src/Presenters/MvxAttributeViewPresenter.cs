// Stand-in for MvvmCross, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Presenters
{
    /// <summary>
    /// Finds the view of a view model, the presentation attribute on it (or a default one) and
    /// runs the action registered for that attribute type.
    /// </summary>
    public abstract class MvxAttributeViewPresenter : IMvxAttributeViewPresenter
    {
        private IDictionary<Type, MvxPresentationAttributeAction> _attributeTypesToActions;

        /// <summary>Filled by <see cref="RegisterAttributeTypes"/> on first use.</summary>
        public virtual IDictionary<Type, MvxPresentationAttributeAction> AttributeTypesToActionsDictionary
        {
            get
            {
                if (_attributeTypesToActions == null)
                {
                    _attributeTypesToActions = new Dictionary<Type, MvxPresentationAttributeAction>();
                    RegisterAttributeTypes();
                }
                return _attributeTypesToActions;
            }
        }

        public abstract void RegisterAttributeTypes();

        /// <summary>The presentation of a view that carries no attribute.</summary>
        public abstract MvxBasePresentationAttribute CreatePresentationAttribute(Type viewModelType, Type viewType);

        public virtual MvxBasePresentationAttribute GetPresentationAttribute(Type viewModelType)
        {
            var viewType = Mvx.IoCProvider.Resolve<IMvxViewsContainer>().GetViewType(viewModelType);
            var attribute = viewType.GetCustomAttributes(typeof(MvxBasePresentationAttribute), true)
                                .Cast<MvxBasePresentationAttribute>().FirstOrDefault()
                            ?? CreatePresentationAttribute(viewModelType, viewType);
            attribute.ViewType = viewType;
            attribute.ViewModelType = viewModelType;
            return attribute;
        }

        public virtual Task<bool> Show(MvxViewModelRequest request)
        {
            var attribute = GetPresentationAttribute(request.ViewModelType);
            return GetAction(attribute).ShowAction(attribute.ViewType, attribute, request);
        }

        public virtual Task<bool> Close(IMvxViewModel viewModel)
        {
            var attribute = GetPresentationAttribute(viewModel.GetType());
            return GetAction(attribute).CloseAction(viewModel, attribute);
        }

        public virtual Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            // Every hint gives false in this stub, whereas MvvmCross's presenter acts on hints,
            // for example closing the view model named by a close hint.
            return Task.FromResult(false);
        }

        private MvxPresentationAttributeAction GetAction(MvxBasePresentationAttribute attribute)
        {
            for (var type = attribute.GetType(); type != null; type = type.BaseType)
            {
                if (AttributeTypesToActionsDictionary.TryGetValue(type, out var action))
                {
                    return action;
                }
            }
            throw new InvalidOperationException($"No presentation action is registered for {attribute.GetType().Name}.");
        }
    }
}
