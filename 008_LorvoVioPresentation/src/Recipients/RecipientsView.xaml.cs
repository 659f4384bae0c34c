/*
 * Displays grouped recipients in a list, with an optional search bar and three action buttons, and
 * exposes each setting as a bindable property. Every property-changed callback casts the bindable
 * to this view and forwards to a matching Process method, which updates the named child controls
 * from the XAML. Recipient data goes from Recipients through SetIcon, which fills blank image
 * names and numbers the items, into the list's ItemsSource. ProcessSearchTextChanged may then
 * replace that source with a filtered copy. Typing in the search bar first hands the text to the
 * current RecipientListFilter and then rebuilds the filtered list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using View = Xamarin.Forms.View;

namespace LorvoVio.Presentation.Recipients
{
    public partial class RecipientsView : ContentView
    {
        /// <summary>
        /// Holds the grouped recipients. On change, the items are numbered and given a fallback
        /// icon, then shown and refiltered against the current search text.
        /// </summary>
        public static readonly BindableProperty RecipientsProperty = BindableProperty.Create(
            nameof(Recipients), typeof(List<ListItemRecipientGroup>), typeof(RecipientsView),
            default(List<ListItemRecipientGroup>), propertyChanged: OnRecipientsChanged);

        public List<ListItemRecipientGroup> Recipients
        {
            get => (List<ListItemRecipientGroup>)GetValue(RecipientsProperty);
            set => SetValue(RecipientsProperty, value);
        }

        /// <summary>
        /// Pattern shared by the static callbacks below: the 'as' cast yields null for a bindable
        /// of another type, and the change is then ignored.
        /// </summary>
        static void OnRecipientsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                control.ProcessRecipientsChanged();
            }
        }

        public static readonly BindableProperty MyselfCommandLabelProperty = BindableProperty.Create(
            nameof(MyselfCommandLabel), typeof(string), typeof(RecipientsView),
            default(string), propertyChanged: OnMyselfCommandLabelChanged);

        public string MyselfCommandLabel
        {
            get => (string)GetValue(MyselfCommandLabelProperty);
            set => SetValue(MyselfCommandLabelProperty, value);
        }
        static void OnMyselfCommandLabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                control.ProcessMyselfCommandLabelChanged();
            }
        }

        public static readonly BindableProperty MyselfCommandProperty = BindableProperty.Create(
            nameof(MyselfCommand), typeof(ICommand), typeof(RecipientsView),
            default(ICommand), propertyChanged: OnMyselfCommandChanged);

        public ICommand MyselfCommand
        {
            get => (ICommand)GetValue(MyselfCommandProperty);
            set => SetValue(MyselfCommandProperty, value);
        }
        static void OnMyselfCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                control.ProcessMyselfCommandChanged();
            }
        }

        /// <summary>
        /// Plain property, not bindable. Its value is read only when MyselfCommand changes, so it
        /// must be set before the command if the button is to receive it and CanExecute is to be
        /// checked against it.
        /// </summary>
        public object MyselfCommandParameter { get; set; }

        public static readonly BindableProperty NewRecipientCommandLabelProperty = BindableProperty.Create(
            nameof(NewRecipientCommandLabel), typeof(string), typeof(RecipientsView),
            default(string), propertyChanged: OnNewRecipientCommandLabelChanged);

        public string NewRecipientCommandLabel
        {
            get => (string)GetValue(NewRecipientCommandLabelProperty);
            set => SetValue(NewRecipientCommandLabelProperty, value);
        }
        static void OnNewRecipientCommandLabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                control.ProcessNewRecipientCommandLabelChanged();
            }
        }

        public static readonly BindableProperty NewRecipientCommandProperty = BindableProperty.Create(
            nameof(NewRecipientCommand), typeof(ICommand), typeof(RecipientsView),
            default(ICommand), propertyChanged: OnNewRecipientCommandChanged);

        public ICommand NewRecipientCommand
        {
            get => (ICommand)GetValue(NewRecipientCommandProperty);
            set => SetValue(NewRecipientCommandProperty, value);
        }

        static void OnNewRecipientCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                control.ProcessNewRecipientCommandChanged();
            }
        }

        /// <summary>
        /// Works like MyselfCommandParameter: it is copied to the button only when
        /// NewRecipientCommand changes.
        /// </summary>
        public object NewRecipientCommandParameter { get; set; }

        /// <summary>
        /// No change callback, because the command is read at tap time in OnRecipientSelected;
        /// replacing it needs no further update.
        /// </summary>
        public static readonly BindableProperty RecipientSelectedCommandProperty = BindableProperty.Create(
            nameof(RecipientSelectedCommand), typeof(ICommand), typeof(RecipientsView));

        public ICommand RecipientSelectedCommand
        {
            get => (ICommand)GetValue(RecipientSelectedCommandProperty);
            set => SetValue(RecipientSelectedCommandProperty, value);
        }

        public static readonly BindableProperty IsSearchingEnabledProperty = BindableProperty.Create(
            nameof(IsSearchingEnabled), typeof(bool), typeof(RecipientsView),
            default(bool), propertyChanged: OnIsSearchingEnabledChanged);

        public bool IsSearchingEnabled
        {
            get => (bool)GetValue(IsSearchingEnabledProperty);
            set => SetValue(IsSearchingEnabledProperty, value);
        }
        static void OnIsSearchingEnabledChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                control.ProcessIsSearchingEnabledChanged();
            }
        }

        /// <summary>
        /// Controls only whether the government bill button is visible; whether it is enabled comes
        /// from PayGovernmentBillCommand.
        /// </summary>
        public static readonly BindableProperty IsGovernmentBillPaymentEnabledProperty = BindableProperty.Create(
            nameof(IsGovernmentBillPaymentEnabled), typeof(bool), typeof(RecipientsView),
            default(bool), propertyChanged: OnIsGovernmentBillPaymentEnabledChanged);

        public bool IsGovernmentBillPaymentEnabled
        {
            get => (bool)GetValue(IsGovernmentBillPaymentEnabledProperty);
            set => SetValue(IsGovernmentBillPaymentEnabledProperty, value);
        }
        static void OnIsGovernmentBillPaymentEnabledChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                control.ProcessIsGovernmentBillPaymentEnabledChanged((bool)(newValue));
            }
        }

        public static readonly BindableProperty PayGovernmentBillCommandProperty = BindableProperty.Create(
            nameof(PayGovernmentBillCommand), typeof(ICommand), typeof(RecipientsView),
            default(ICommand), propertyChanged: OnPayGovernmentBillCommandChanged);

        public ICommand PayGovernmentBillCommand
        {
            get => (ICommand)GetValue(PayGovernmentBillCommandProperty);
            set => SetValue(PayGovernmentBillCommandProperty, value);
        }

        static void OnPayGovernmentBillCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                control.ProcessPayGovernmentBillCommandChanged();
            }
        }

        public static readonly BindableProperty PayGovernmentBillCommandLabelProperty = BindableProperty.Create(
           nameof(PayGovernmentBillCommandLabel), typeof(string), typeof(RecipientsView),
           default(string), propertyChanged: OnPayGovernmentBillCommandLabelChanged);

        public string PayGovernmentBillCommandLabel
        {
            get => (string)GetValue(PayGovernmentBillCommandLabelProperty);
            set => SetValue(PayGovernmentBillCommandLabelProperty, value);
        }

        static void OnPayGovernmentBillCommandLabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                control.ProcessPayGovernmentBillCommandLabelChanged();
            }
        }

        public static readonly BindableProperty RecipientListFilterProperty = BindableProperty.Create(
           nameof(NewRecipientCommandProperty), typeof(IRecipientsListFilter), typeof(RecipientsView),
           default(IRecipientsListFilter), propertyChanged: OnRecipientsListFilterChanged);

        public IRecipientsListFilter RecipientListFilter
        {
            get => (IRecipientsListFilter)GetValue(RecipientListFilterProperty);
            set => SetValue(RecipientListFilterProperty, value);
        }

        static void OnRecipientsListFilterChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                control.ProcessRecipientsListFilterChanged();
            }
        }

        /// <summary>
        /// Defaults to an empty string with two-way binding. Because the default is empty, the
        /// callback does not run until a different value is set.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create(
            nameof(IconProperty), typeof(string), typeof(RecipientsView), string.Empty,
            defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnIconChanged);

        public string Icon
        {
            get { return (string)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        static void OnIconChanged(BindableObject bindable, object oldValue, object newValue)
        {
            RecipientsView control = bindable as RecipientsView;
            if (control != null)
            {
                // A null value fails this pattern and leaves item icons unchanged, while an empty
                // or whitespace value falls back to "document".
                if (newValue is string icon)
                {
                    if (string.IsNullOrWhiteSpace(icon))
                    {
                        control.SetIcon("document");
                    }
                    else
                    {
                        control.SetIcon(icon);
                    }
                }
            }
        }

        public RecipientsView()
		{
			InitializeComponent();

            // Assigned before the handlers are attached, because OnSearchTextChanged calls
            // SetFilter on it.
            RecipientListFilter = new DefaultRecipientsListFilter();

            // recognition events
            SearchBar.TextChanged += OnSearchTextChanged;
            RecipientsListView.ItemTapped += OnRecipientSelected;

            // initial values
            Myself.IsVisible = false;
            // At construction the property still holds its default of false, so the bill button
            // starts hidden. Myself stays hidden until a non-null MyselfCommand arrives.
            PayGovBill.IsVisible = IsGovernmentBillPaymentEnabled;
        }

        void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            // The filter gets the raw text before the list is rebuilt, because
            // ProcessSearchTextChanged asks the filter about each item instead of comparing text
            // itself.
            RecipientListFilter.SetFilter(SearchBar.Text);
            ProcessSearchTextChanged(SearchBar.Text);
        }

        void OnRecipientSelected(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Clears the tapped row's selection first, so the row does not stay selected even
                // if the command below throws or is not run.
                RecipientsListView.SelectedItem = null;
                // CanExecute is checked with the tapped item as its parameter. Any exception from
                // CanExecute or Execute is caught and discarded, so a failing command leaves the
                // view unchanged.
                if (RecipientSelectedCommand != null && RecipientSelectedCommand.CanExecute(e.Item))
                {
                    RecipientSelectedCommand.Execute(e.Item);
                }
            }
#pragma warning disable
            catch (Exception ex)
            {
                // Do nothing.
            }
#pragma warning restore
        }

        /// <summary>
        /// Order matters here. SetIcon fills and numbers the items before they are shown, and
        /// refiltering afterwards swaps the full list for a filtered one when search text is
        /// present.
        /// </summary>
        void ProcessRecipientsChanged()
        {
            // Passes Icon as stored, so the "document" fallback in OnIconChanged does not apply
            // here; with an empty Icon, blank image names stay blank.
            SetIcon(Icon);
            RecipientsListView.ItemsSource = Recipients;
            ProcessSearchTextChanged(SearchBar.Text);
        }

        void ProcessMyselfCommandLabelChanged()
        {
            Myself.Text = MyselfCommandLabel;
        }

        /// <summary>
        /// IsEnabled comes from a single CanExecute call made when the command is assigned. Unlike
        /// NewRecipient, the Myself button is hidden, not only disabled, when the command is null.
        /// </summary>
        void ProcessMyselfCommandChanged()
        {
            if (MyselfCommand != null)
            {
                Myself.OnSelectCommand = MyselfCommand;
                Myself.CommandParameter = MyselfCommandParameter;
                Myself.IsEnabled = MyselfCommand.CanExecute(MyselfCommandParameter);
                Myself.IsVisible = true;
            }
            else
            {
                Myself.OnSelectCommand = null;
                Myself.IsEnabled = false;
                Myself.IsVisible = false;
            }
        }

        void ProcessNewRecipientCommandLabelChanged()
        {
            NewRecipient.Text = NewRecipientCommandLabel;
        }

        /// <summary>
        /// Same as ProcessMyselfCommandChanged, except that a null command only disables the button
        /// and leaves it visible.
        /// </summary>
        void ProcessNewRecipientCommandChanged()
        {
            if (NewRecipientCommand != null)
            {
                NewRecipient.OnSelectCommand = NewRecipientCommand;
                NewRecipient.CommandParameter = NewRecipientCommandParameter;
                NewRecipient.IsEnabled = NewRecipientCommand.CanExecute(NewRecipientCommandParameter);
            }
            else
            {
                NewRecipient.OnSelectCommand = null;
                NewRecipient.IsEnabled = false;
            }
        }

        void ProcessIsSearchingEnabledChanged()
        {
            SearchBarFrame.IsVisible = IsSearchingEnabled;
            // When search is turned off and the text was not already empty, clearing it raises
            // TextChanged, which resets the filter and restores the full list.
            if (!IsSearchingEnabled)
            {
                SearchBar.Text = string.Empty;
            }
        }

        void ProcessIsGovernmentBillPaymentEnabledChanged(bool isVisible)
        {
            PayGovBill.IsVisible = isVisible;
        }

        void ProcessPayGovernmentBillCommandLabelChanged()
        {
            PayGovBill.Text = PayGovernmentBillCommandLabel;
        }

        void ProcessPayGovernmentBillCommandChanged()
        {
            if (PayGovernmentBillCommand != null)
            {
                PayGovBill.OnSelectCommand = PayGovernmentBillCommand;
                // This button has no parameter property, so CanExecute is called with null.
                PayGovBill.IsEnabled = PayGovernmentBillCommand.CanExecute(null);
            }
            else
            {
                PayGovBill.OnSelectCommand = null;
                PayGovBill.IsEnabled = false;
            }
        }

        /// <summary>
        /// Reapplies the current search text to the list. SetFilter is called only from
        /// OnSearchTextChanged, so the new filter decides with whatever filter text it already
        /// holds.
        /// </summary>
        void ProcessRecipientsListFilterChanged()
        {
            ProcessSearchTextChanged(SearchBar.Text);
        }

        /// <summary>
        /// Walks every item of every group in order. Items whose ImageName is null or whitespace
        /// get the given icon, and each item gets a running Index across groups. For example,
        /// groups of 2 and 3 items get indices 0, 1 and then 2, 3, 4. Names already set are kept,
        /// so a later Icon change reaches only items that are still blank.
        /// </summary>
        void SetIcon(string iconName)
        {
            // There is nothing to number before recipients are set; ProcessRecipientsChanged calls
            // this again once they are.
            if (Recipients == null)
            {
                return;
            }

            int i = 0;
            foreach(ListItemRecipientGroup recipients in Recipients)
            {
                foreach(ListItemRecipient recipient in recipients)
                {
                    if (string.IsNullOrWhiteSpace(recipient.ImageName))
                    {
                        recipient.ImageName = iconName;
                    }

                    // Indices are assigned over the full list, so items in a filtered view keep
                    // their positions from the unfiltered list.
                    recipient.Index = i;
                    i++;
                }
            }
        }

        /// <summary>
        /// Shows either the full Recipients list or a filtered copy. The copy is built from new
        /// groups that reuse each group's label and the same item objects, and Recipients itself is
        /// never modified.
        /// </summary>
        void ProcessSearchTextChanged(string searchText)
        {
            // With null or empty Recipients, ItemsSource is left unchanged;
            // ProcessRecipientsChanged sets it before calling here.
            if (Recipients == null || !Recipients.Any())
            {
                return;
            }

            // Trimming makes text of only spaces count as empty, so the full list is shown. The
            // trimmed text only decides whether to filter; the match itself is left to
            // RecipientListFilter.
            searchText = searchText?.Trim();
            List<ListItemRecipientGroup> recipients;
            if (string.IsNullOrWhiteSpace(searchText))
            {
                recipients = Recipients;
            }
            else
            {
                recipients = new List<ListItemRecipientGroup>();
                foreach (ListItemRecipientGroup group in Recipients)
                {
                    List<ListItemRecipient> filteredRecipients = new List<ListItemRecipient>();
                    foreach (ListItemRecipient recipient in group)
                    {
                        if (RecipientListFilter.IncludeItemInList(recipient))
                        {
                            filteredRecipients.Add(recipient);
                        }
                    }

                    // Groups with no matching items are dropped, so no empty group appears in the
                    // list.
                    if (filteredRecipients.Any())
                    {
                        recipients.Add(new ListItemRecipientGroup(group.Label, filteredRecipients));
                    }
                }
            }

            RecipientsListView.ItemsSource = recipients;
        }
    }
}
