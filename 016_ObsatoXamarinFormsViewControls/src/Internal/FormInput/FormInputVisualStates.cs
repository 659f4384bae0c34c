using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls.Internal.FormInput
{
    /// <summary>
    /// The states FormInputBase goes to ("Error", "Focused", and "Disabled" for any input that is
    /// not focused), each with the label and prompt colours it shows.
    /// </summary>
    internal static class FormInputVisualStates
    {
        internal static readonly Color ErrorColor = Color.FromHex("#D32F2F");
        internal static readonly Color FocusedLabelColor = Color.FromHex("#212121");
        internal static readonly Color RestingColor = Color.FromHex("#757575");

        internal static void Apply(FormInputBase input)
        {
            var group = new VisualStateGroup { Name = "FormInputStates" };
            group.States.Add(State("Error", ErrorColor, ErrorColor));
            group.States.Add(State("Focused", FocusedLabelColor, RestingColor));
            group.States.Add(State("Disabled", RestingColor, RestingColor));
            VisualStateManager.SetVisualStateGroups(input, new VisualStateGroupList { group });
        }

        private static VisualState State(string name, Color labelColor, Color promptColor)
        {
            var state = new VisualState { Name = name };
            state.Setters.Add(new Setter { Property = FormInputBase.LabelColorProperty, Value = labelColor });
            state.Setters.Add(new Setter { Property = FormInputBase.PromptColorProperty, Value = promptColor });
            return state;
        }
    }
}
