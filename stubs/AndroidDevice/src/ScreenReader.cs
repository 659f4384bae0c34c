// Part of the device stand-in: reads the screen as text, the way a user sees it, and finds what
// can be tapped or typed into. In order: the title and toolbar of the page in view (the top modal,
// or the main page down through navigation, tabbed and flyout pages), its elements (a map as its
// centre and pins), then the popups (Rg.Plugins.Popup) and Android dialogs over it. Only the top
// layer takes input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Android.App;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;
using FormsApplication = Xamarin.Forms.Application;

namespace AndroidHost
{
    /// <summary>Something on screen that can be tapped or typed into, known by its names.</summary>
    internal sealed class Target
    {
        public Target(string kind, bool enabled, params string[] names)
        {
            Kind = kind;
            Enabled = enabled;
            Names = names.Where(n => !string.IsNullOrWhiteSpace(n)).Select(ScreenReader.Clean).ToArray();
        }

        public string Kind { get; }

        public bool Enabled { get; }

        public string[] Names { get; }

        public Action Tap { get; set; }

        public Action<string> Type { get; set; }
    }

    internal sealed class Screen
    {
        public Screen(string text, IReadOnlyList<Target> targets)
        {
            Text = text;
            Targets = targets;
        }

        public string Text { get; }

        /// <summary>Those of the top layer.</summary>
        public IReadOnlyList<Target> Targets { get; }
    }

    internal sealed class ScreenReader
    {
        /// <summary>The views made from an items view's template, one per item, kept while the item is listed.</summary>
        private static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> ItemViews =
            new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        private readonly List<string> _lines = new List<string>();
        private List<Target> _targets = new List<Target>();

        /// <summary>The last line when it is a plain label, which an input right after it is labelled by.</summary>
        private int _labelLine = -1;

        /// <summary>The input typed into last, whose keyboard action key `enter` presses.</summary>
        internal static InputView LastTyped { get; private set; }

        private ScreenReader()
        {
        }

        public static Screen Read()
        {
            var reader = new ScreenReader();
            reader.ReadApp();
            foreach (var popup in PopupNavigation.Instance.PopupStack)
            {
                reader.Layer($"--- popup ({popup.GetType().Name}) ---");
                reader.ReadPage(popup);
            }
            // Only an AlertDialog shows its message, items and buttons here. Any other dialog
            // still starts a layer, so it leaves a header and nothing that can be tapped, and the
            // targets of everything under it are dropped.
            foreach (var dialog in Dialog.Showing)
            {
                reader.ReadDialog(dialog);
            }
            return new Screen(string.Join(Environment.NewLine, reader._lines), reader._targets);
        }

        internal static string Clean(string text)
        {
            return string.Join(" ", (text ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        }

        #region Layers

        private void ReadApp()
        {
            var mainPage = FormsApplication.Current?.MainPage;
            if (mainPage == null)
            {
                Line("(nothing on screen)");
                return;
            }

            var chain = Chain(mainPage.Navigation.ModalStack.LastOrDefault() ?? mainPage);
            var leaf = chain.Last();
            var flyout = chain.OfType<FlyoutPage>().LastOrDefault();
            var tabs = chain.OfType<TabbedPage>().LastOrDefault();
            Line(string.IsNullOrWhiteSpace(leaf.Title) ? $"# ({leaf.GetType().Name})" : $"# {Clean(leaf.Title)} ({leaf.GetType().Name})");

            var toolbar = new List<string>();
            var navigation = chain.OfType<NavigationPage>().LastOrDefault();
            if (navigation != null && navigation.Navigation.NavigationStack.Count > 1 && NavigationPage.GetHasBackButton(navigation.CurrentPage))
            {
                // The toolbar's up arrow pops the page without asking the pages (unlike the back key).
                toolbar.Add("[<]");
                Add(new Target("up", true, "<", "Up") { Tap = () => navigation.PopAsync() });
            }
            if (flyout != null)
            {
                toolbar.Add(DrawerToggle(flyout));
            }
            foreach (var item in chain.SelectMany(p => p.ToolbarItems))
            {
                var text = Clean(item.Text);
                toolbar.Add(item.IsEnabled ? $"[{text}]" : $"[{text}] (disabled)");
                Add(new Target("toolbar item", item.IsEnabled, item.Text) { Tap = () => ((IMenuItemController)item).Activate() });
            }
            if (toolbar.Count > 0)
            {
                Line("toolbar: " + string.Join(" ", toolbar));
            }
            if (tabs != null)
            {
                Line("tabs: " + string.Join(" ", tabs.Children.Select(tab =>
                {
                    Add(new Target("tab", true, tab.Title) { Tap = () => tabs.CurrentPage = tab });
                    return tab == tabs.CurrentPage ? $"[{Clean(tab.Title)}]*" : $"[{Clean(tab.Title)}]";
                })));
            }
            ReadPage(leaf);

            if (flyout != null && flyout.IsPresented && flyout.Flyout != null)
            {
                // The drawer covers the page; its toggle stays in reach.
                Layer($"--- {Clean(flyout.Flyout.Title)} ---");
                DrawerToggle(flyout);
                ReadPage(Chain(flyout.Flyout).Last());
            }
        }

        private string DrawerToggle(FlyoutPage flyout)
        {
            var title = flyout.Flyout?.Title;
            Add(new Target("menu", flyout.IsGestureEnabled || flyout.IsPresented, "≡", title)
            {
                Tap = () => flyout.IsPresented = !flyout.IsPresented
            });
            return $"[≡ {Clean(title)}]";
        }

        private void ReadDialog(Dialog dialog)
        {
            Layer(string.IsNullOrEmpty(dialog.Title) ? "--- dialog ---" : $"--- dialog: {Clean(dialog.Title)} ---");
            if (!(dialog is AlertDialog alert))
            {
                return;
            }
            if (!string.IsNullOrWhiteSpace(alert.Message))
            {
                Line(Clean(alert.Message));
            }
            for (var i = 0; i < alert.Items.Count; i++)
            {
                var which = i;
                Line($"- [{Clean(alert.Items[i])}]");
                Add(new Target("item", true, alert.Items[i]) { Tap = () => alert.Click(which) });
            }
            var buttons = alert.Buttons.ToList();
            if (buttons.Count > 0)
            {
                Line(string.Join(" ", buttons.Select(b => $"[{Clean(b.Text)}]")));
                foreach (var button in buttons)
                {
                    Add(new Target("button", true, button.Text) { Tap = () => alert.Click(button.Which) });
                }
            }
        }

        /// <summary>Starts a layer over what is read so far: from now on only its targets take input.</summary>
        private void Layer(string header)
        {
            Line(header);
            // The lines read so far stay on screen, but their targets are discarded, so a popup or
            // dialog blocks input to the page beneath it.
            _targets = new List<Target>();
        }

        /// <summary>The page and the pages it shows, down to the one in view.</summary>
        private static List<Page> Chain(Page page)
        {
            var chain = new List<Page>();
            while (page != null)
            {
                chain.Add(page);
                page = page switch
                {
                    NavigationPage navigationPage => navigationPage.CurrentPage,
                    FlyoutPage flyoutPage => flyoutPage.Detail,
                    TabbedPage tabbedPage => tabbedPage.CurrentPage,
                    _ => null
                };
            }
            return chain;
        }

        private void ReadPage(Page page)
        {
            foreach (var child in page.LogicalChildren)
            {
                Walk(child, new Context(null, true));
            }
        }

        #endregion

        #region Elements

        /// <summary>What an element gets from its ancestors: the tap it answers to, and whether it is enabled.</summary>
        private readonly struct Context
        {
            public Context(Action tap, bool enabled)
            {
                Tap = tap;
                Enabled = enabled;
            }

            public Action Tap { get; }

            public bool Enabled { get; }
        }

        private void Walk(Element element, Context context)
        {
            if (element is VisualElement visual)
            {
                if (!visual.IsVisible)
                {
                    return;
                }
                context = new Context(context.Tap, context.Enabled && visual.IsEnabled);
            }
            if (element is View view && OwnTap(view) is Action tap)
            {
                context = new Context(tap, context.Enabled);
            }

            switch (element)
            {
                case Label label when label.Opacity > 0:
                    ReadLabel(label, context);
                    break;
                case Label _:
                    // Fully transparent, it shows no text.
                    break;
                case Button button:
                    ReadButton(button, button.Text ?? ImageName(button.ImageSource), context);
                    break;
                case ImageButton imageButton:
                    ReadButton(imageButton, ImageName(imageButton.Source), context);
                    break;
                case InputView input:
                    ReadInput(input, context);
                    break;
                case Picker picker:
                    ReadPicker(picker, context);
                    break;
                case DatePicker datePicker:
                    // Where Android opens a calendar dialog, this stub takes the date as text and
                    // parses it with the invariant culture. Text that does not parse throws a
                    // FormatException, not an AndroidDeviceException.
                    Input(datePicker, $"[{datePicker.Date.ToString(datePicker.Format)}]", context, null, text =>
                        datePicker.SetValueFromRenderer(DatePicker.DateProperty, DateTime.Parse(text, System.Globalization.CultureInfo.InvariantCulture)));
                    break;
                case Slider slider:
                    Input(slider, $"[{slider.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)}]", context, null, text =>
                    {
                        // Dragged to the value and let go, as a finger does.
                        ((ISliderController)slider).SendDragStarted();
                        // A real drag moves the value through many steps between start and
                        // completion. Here it jumps straight to the parsed value, so ValueChanged
                        // is raised at most once.
                        slider.SetValueFromRenderer(Slider.ValueProperty, double.Parse(text, System.Globalization.CultureInfo.InvariantCulture));
                        ((ISliderController)slider).SendDragCompleted();
                    });
                    break;
                case Switch toggle:
                    Toggle(toggle, toggle.IsToggled ? "(on)" : "(off)", context, () => toggle.SetValueFromRenderer(Switch.IsToggledProperty, !toggle.IsToggled));
                    break;
                case CheckBox checkBox:
                    Toggle(checkBox, checkBox.IsChecked ? "[x]" : "[ ]", context, () => checkBox.SetValueFromRenderer(CheckBox.IsCheckedProperty, !checkBox.IsChecked));
                    break;
                case RadioButton radio:
                    // Without content of its own, a radio button is known by the label beside it
                    // in its grid row.
                    var content = Clean(radio.Content as string ?? radio.Value?.ToString() ?? (radio.Parent as Grid)?.Children
                        .OfType<Label>().FirstOrDefault(label => Grid.GetRow(label) == Grid.GetRow(radio))?.Text);
                    Line($"({(radio.IsChecked ? "o" : " ")}) {content}");
                    Add(new Target("radio button", context.Enabled, content) { Tap = () => radio.SetValueFromRenderer(RadioButton.IsCheckedProperty, true) });
                    break;
                case Image image:
                    ReadImage(ImageName(image.Source), context);
                    break;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                    {
                        Line("(busy)");
                    }
                    break;
                case Map map:
                    ReadMap(map, context);
                    break;
                case WebView web:
                    // A page given as HTML shows its text.
                    var html = (web.Source as HtmlWebViewSource)?.Html;
                    Line($"<web: {(web.Source as UrlWebViewSource)?.Url ?? (html == null ? "page" : Clean(System.Text.RegularExpressions.Regex.Replace(html, "<[^>]*>", " ")))}>");
                    break;
                case ListView list:
                    ReadListView(list, context);
                    break;
                case ItemsView items:
                    ReadItemsView(items, context);
                    break;
                case RefreshView refresh:
                    // Pulling the page down sets IsRefreshing, which runs the refresh command.
                    Add(new Target("pull", context.Enabled && refresh.IsEnabled, "pull") { Tap = () => refresh.IsRefreshing = true });
                    Walk(refresh.Content, context);
                    break;
                case Grid grid:
                    foreach (var child in grid.Children.OrderBy(Grid.GetRow).ThenBy(Grid.GetColumn))
                    {
                        Walk(child, context);
                    }
                    break;
                default:
                    foreach (var child in element.LogicalChildren)
                    {
                        Walk(child, context);
                    }
                    break;
            }
        }

        /// <summary>
        /// The view's own tap: its tap gesture, or the Command of a custom control.
        /// </summary>
        private static Action OwnTap(View view)
        {
            // The first tap recognizer is used and fired with one SendTapped, whatever its
            // NumberOfTapsRequired. On Android, a recognizer that needs two taps fires only on a
            // double tap.
            var gesture = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            if (gesture != null)
            {
                return () => gesture.SendTapped(view);
            }
            if (view is Button || view is ImageButton || view is RefreshView || view is InputView)
            {
                return null;
            }
            if (PropertyValue(view, "Command") is ICommand command)
            {
                var parameter = PropertyValue(view, "CommandParameter");
                return () =>
                {
                    if (command.CanExecute(parameter))
                    {
                        command.Execute(parameter);
                    }
                };
            }
            return null;
        }

        private void ReadLabel(Label label, Context context)
        {
            var spans = label.FormattedText?.Spans;
            string text;
            var shown = string.Empty;
            if (spans != null && spans.Count > 0)
            {
                text = Clean(string.Concat(spans.Select(s => s.Text)));
                foreach (var span in spans)
                {
                    var gesture = span.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                    if (gesture == null || string.IsNullOrWhiteSpace(span.Text))
                    {
                        shown += span.Text;
                        continue;
                    }
                    shown += $"[{span.Text}]";
                    Add(new Target("link", context.Enabled, span.Text) { Tap = () => gesture.SendTapped(label) });
                }
                shown = Clean(shown);
            }
            else
            {
                text = shown = Clean(label.Text);
            }
            if (text.Length == 0)
            {
                return;
            }
            if (context.Tap != null)
            {
                Line(shown == text ? $"[{text}]" : shown);
                Add(new Target("label", context.Enabled, text) { Tap = context.Tap });
            }
            else
            {
                Line(shown);
                _labelLine = shown == text ? _lines.Count - 1 : -1;
            }
        }

        private void ReadButton(VisualElement button, string text, Context context)
        {
            Line(context.Enabled ? $"[{Clean(text)}]" : $"[{Clean(text)}] (disabled)");
            var controller = (IButtonController)button;
            Add(new Target("button", context.Enabled, text, button.AutomationId)
            {
                Tap = () =>
                {
                    controller.SendPressed();
                    controller.SendReleased();
                    controller.SendClicked();
                }
            });
        }

        private void ReadInput(InputView input, Context context)
        {
            var value = input.Text ?? string.Empty;
            if (input is Entry entry && entry.IsPassword)
            {
                // The mask here is one asterisk per character. Android draws its own bullet dots
                // instead.
                value = new string('*', value.Length);
            }
            var shown = $"[{Clean(value)}]";
            if (value.Length == 0 && !string.IsNullOrWhiteSpace(input.Placeholder))
            {
                shown += $" ({Clean(input.Placeholder)})";
            }
            if (input.IsReadOnly)
            {
                shown += " (read-only)";
            }
            Input(input, shown, context, input.Placeholder, input.IsReadOnly ? null : (Action<string>)(text =>
            {
                // Focus, type, leave: as a user moving through a form does.
                LastTyped = input;
                input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                // On a device, each keystroke changes the text and raises TextChanged once per
                // character. Here the whole text is set in a single change, and any text the field
                // held before is replaced, not appended to.
                input.SetValueFromRenderer(InputView.TextProperty, text);
                input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            }));
        }

        private void ReadPicker(Picker picker, Context context)
        {
            var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : string.Empty;
            // Nothing selected shows the title, as an empty input shows its placeholder.
            var shown = selected.Length == 0 && !string.IsNullOrWhiteSpace(picker.Title) ? $"[] v ({Clean(picker.Title)})" : $"[{Clean(selected)}] v";
            // Android shows the items in a dialog to pick from. Here the typed text chooses the
            // item whose whitespace-collapsed text matches it, ignoring case, and the first match
            // wins when items repeat.
            Input(picker, shown, context, picker.Title, text =>
            {
                var index = picker.Items.Select(Clean).ToList().FindIndex(i => string.Equals(i, Clean(text), StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                {
                    throw new AndroidDeviceException($"\"{text}\" is not one of: {string.Join(", ", picker.Items)}.");
                }
                picker.SetValueFromRenderer(Picker.SelectedIndexProperty, index);
            });
        }

        /// <summary>A field: "label: value", named by its label, placeholder or automation id.</summary>
        private void Input(VisualElement input, string shown, Context context, string placeholder, Action<string> type)
        {
            var label = TakeLabel(input);
            Line(label == null ? shown : $"{label}: {shown}");
            Add(new Target("field", context.Enabled && type != null, label, placeholder, input.AutomationId) { Type = type });
        }

        private void Toggle(VisualElement toggle, string shown, Context context, Action tap)
        {
            var label = TakeLabel(toggle);
            Line(label == null ? shown : $"{label}: {shown}");
            Add(new Target("switch", context.Enabled, label, toggle.AutomationId) { Tap = tap });
        }

        /// <summary>
        /// An input's label: the plain label right before it (taken into its line), or the Label
        /// of the labelled control it is part of.
        /// </summary>
        private string TakeLabel(Element input)
        {
            string owner = null;
            for (var parent = input.Parent; parent != null && !(parent is Page) && owner == null; parent = parent.Parent)
            {
                owner = PropertyValue(parent, "Label") as string;
            }
            if (_labelLine >= 0 && _labelLine == _lines.Count - 1 && (owner == null || Clean(owner) == _lines[_labelLine]))
            {
                var label = _lines[_labelLine];
                _lines.RemoveAt(_labelLine);
                _labelLine = -1;
                return label;
            }
            return string.IsNullOrWhiteSpace(owner) ? null : Clean(owner);
        }

        private void ReadImage(string name, Context context)
        {
            if (name == null)
            {
                return;
            }
            if (context.Tap != null)
            {
                Line($"[<image: {name}>]");
                Add(new Target("image", context.Enabled, name) { Tap = context.Tap });
            }
            else
            {
                Line($"<image: {name}>");
            }
        }

        /// <summary>
        /// The map as the phone draws it: the place in its middle, and each pin by its label;
        /// tapping "pin &lt;label&gt;" taps the pin's info window.
        /// </summary>
        private void ReadMap(Map map, Context context)
        {
            var center = map.VisibleRegion?.Center;
            Line(center == null ? "<map>" : FormattableString.Invariant($"<map around {center.Value.Latitude:0.####}, {center.Value.Longitude:0.####}>"));
            foreach (var pin in map.Pins)
            {
                Line($"[pin {Clean(pin.Label)}]");
                // Google Maps needs a tap on the marker to open its info window and then a tap on
                // that window. This stub fires the info-window click directly and raises no marker
                // click first.
                Add(new Target("pin", context.Enabled, "pin " + pin.Label) { Tap = pin.SendInfoWindowClick });
            }
        }

        private static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case FontImageSource font:
                    return font.Glyph;
                case null:
                    return null;
                default:
                    return source.GetType().Name;
            }
        }

        #endregion

        #region Lists

        private void ReadListView(ListView list, Context context)
        {
            ReadHeaderOrFooter(list.HeaderElement ?? (object)list.Header, context);
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (var g = 0; g < cells.Count; g++)
                {
                    var group = cells.GetGroup(g);
                    if (group.HeaderContent != null)
                    {
                        ReadCell(group.HeaderContent, context);
                    }
                    for (var i = 0; i < group.Count; i++)
                    {
                        var (groupIndex, index, cell) = (g, i, group[i]);
                        Item(() => ReadCell(cell, new Context(() => list.NotifyRowTapped(groupIndex, index, cell), context.Enabled)));
                    }
                }
            }
            else
            {
                for (var i = 0; i < cells.Count; i++)
                {
                    var (index, cell) = (i, cells[i]);
                    Item(() => ReadCell(cell, new Context(() => list.NotifyRowTapped(index, cell), context.Enabled)));
                }
            }
            ReadHeaderOrFooter(list.FooterElement ?? (object)list.Footer, context);
        }

        private void ReadCell(Cell cell, Context context)
        {
            switch (cell)
            {
                case ViewCell viewCell when viewCell.View != null:
                    Walk(viewCell.View, context);
                    break;
                case TextCell textCell:
                    var text = Clean(string.IsNullOrWhiteSpace(textCell.Detail) ? textCell.Text : $"{textCell.Text} | {textCell.Detail}");
                    Line($"[{text}]");
                    Add(new Target("list item", context.Enabled, textCell.Text, text) { Tap = context.Tap });
                    break;
                case SwitchCell switchCell:
                    Line($"{Clean(switchCell.Text)}: {(switchCell.On ? "(on)" : "(off)")}");
                    // SwitchCell.On is set directly, with no renderer and no focus involved.
                    Add(new Target("switch", context.Enabled, switchCell.Text) { Tap = () => switchCell.On = !switchCell.On });
                    break;
                case EntryCell entryCell:
                    Line($"{Clean(entryCell.Label)}: [{Clean(entryCell.Text)}]");
                    // Typing into an entry cell sets Text without the focus round trip used for
                    // other inputs. It also leaves LastTyped unchanged, so `enter` does not reach
                    // this cell.
                    Add(new Target("field", context.Enabled, entryCell.Label, entryCell.Placeholder) { Type = text => entryCell.Text = text });
                    break;
            }
        }

        private void ReadItemsView(ItemsView items, Context context)
        {
            var structured = items as StructuredItemsView;
            // As Android's adapter does, the header, footer and empty view that are views become
            // the list's children, so they bind to what the list binds to.
            foreach (var view in new[] { structured?.Header, structured?.Footer, items.EmptyView }.OfType<View>().Where(v => v.Parent == null))
            {
                view.Parent = items;
            }
            var views = ItemViews.GetOrCreateValue(items);
            var shown = new HashSet<object>();
            ReadHeaderOrFooter(structured?.Header, context, () => ItemView(items, views, shown, structured.Header, structured.HeaderTemplate), structured?.HeaderTemplate);
            // Android's RecyclerView creates views only for the rows scrolled into view. Here
            // every listed item gets a view and is read, so the screen text includes items a user
            // would have to scroll to reach.
            var listed = items.ItemsSource?.Cast<object>().Where(i => i != null).ToList() ?? new List<object>();
            if (listed.Count == 0)
            {
                ReadHeaderOrFooter(items.EmptyView, context);
            }
            foreach (var entry in listed)
            {
                if (items is GroupableItemsView groupable && groupable.IsGrouped && entry is IEnumerable group)
                {
                    if (groupable.GroupHeaderTemplate != null)
                    {
                        Walk(ItemView(items, views, shown, entry, groupable.GroupHeaderTemplate), context);
                    }
                    foreach (var item in group.Cast<object>().Where(i => i != null))
                    {
                        ReadItem(items, views, shown, item, context);
                    }
                }
                else
                {
                    ReadItem(items, views, shown, entry, context);
                }
            }
            // A view is dropped once its item is no longer listed. A view is reused across reads
            // only while its item stays listed, and items are matched by the item's own equality.
            foreach (var gone in views.Keys.Where(k => !shown.Contains(k)).ToList())
            {
                views.Remove(gone);
            }
            ReadHeaderOrFooter(structured?.Footer, context, () => ItemView(items, views, shown, structured.Footer, structured.FooterTemplate), structured?.FooterTemplate);
        }

        private void ReadItem(ItemsView items, Dictionary<object, View> views, HashSet<object> shown, object item, Context context)
        {
            Action select = null;
            if (items is SelectableItemsView selectable && selectable.SelectionMode == SelectionMode.Single)
            {
                select = () => selectable.SetValueFromRenderer(SelectableItemsView.SelectedItemProperty, item);
            }
            else if (items is SelectableItemsView multiple && multiple.SelectionMode == SelectionMode.Multiple)
            {
                select = () =>
                {
                    // In multiple selection mode a tap toggles the item: it is removed if it was
                    // selected and added otherwise.
                    if (!multiple.SelectedItems.Remove(item))
                    {
                        multiple.SelectedItems.Add(item);
                    }
                };
            }
            var view = ItemView(items, views, shown, item, items.ItemTemplate);
            Item(() => Walk(view, new Context(select, context.Enabled)));
        }

        /// <summary>The item's view, made once from the template with the item as its binding context.</summary>
        private static View ItemView(ItemsView items, Dictionary<object, View> views, HashSet<object> shown, object item, DataTemplate template)
        {
            shown.Add(item);
            if (!views.TryGetValue(item, out var view))
            {
                view = template?.SelectDataTemplate(item, items).CreateContent() as View ?? new Label { Text = item.ToString() };
                view.BindingContext = item;
                view.Parent = items;
                // As the list's adapter does, the item gets its renderer and is laid out across the
                // screen's width.
                Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(view, Android.App.Application.Context);
                var width = Device.Info.ScaledScreenSize.Width;
                // Each view is measured and laid out once, when it is made, at the full scaled
                // screen width. A grid layout with more than one column, or a list narrower than
                // the screen, gives narrower cells on Android.
                view.Layout(new Rectangle(0, 0, width, view.Measure(width, double.PositiveInfinity).Request.Height));
                views[item] = view;
            }
            return view;
        }

        /// <summary>
        /// A header or footer that is no view is shown, as Android's adapter shows it, through its
        /// template, bound to it.
        /// </summary>
        private void ReadHeaderOrFooter(object content, Context context, Func<View> templated = null, DataTemplate template = null)
        {
            switch (content)
            {
                case Element element:
                    Walk(element, context);
                    break;
                case object _ when template != null:
                    Walk(templated(), context);
                    break;
                case string text when !string.IsNullOrWhiteSpace(text):
                    Line(Clean(text));
                    break;
            }
        }

        /// <summary>Reads one list item: its first line starts with "- ", the others are indented.</summary>
        private void Item(Action read)
        {
            var start = _lines.Count;
            read();
            for (var i = start; i < _lines.Count; i++)
            {
                _lines[i] = (i == start ? "- " : "  ") + _lines[i];
            }
            _labelLine = -1;
        }

        #endregion

        /// <summary>The value of the object's public property with the name (the most derived one), or null.</summary>
        private static object PropertyValue(object owner, string name)
        {
            return owner.GetType().GetProperties().FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0)?.GetValue(owner);
        }

        private void Line(string line)
        {
            _lines.Add(line);
            _labelLine = -1;
        }

        private void Add(Target target)
        {
            _targets.Add(target);
        }
    }
}
