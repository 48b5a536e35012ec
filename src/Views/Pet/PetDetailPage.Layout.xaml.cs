/*
 * Builds the pet detail page in code: save and delete toolbar items, a thin busy bar, and tabs
 * holding a details form and a notes list. Controls bind by property path, so they follow
 * whichever view model is the binding context. Click and selection events go to handlers defined
 * elsewhere in the page class.
 */
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Xaml;
using Dorrimex.Maui.Converters;
using Dorrimex.Maui.ViewModels;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.TabView;
using ContentView = Microsoft.Maui.Controls.ContentView;

namespace Dorrimex.Maui.Views.Pet;
public partial class PetDetailPage : ContentPage
{
    private ToolbarItem ToolbarItemSave;
    private ToolbarItem ToolbarItemDelete;
    private SfBusyIndicator BusyIndicator1;
    private Entry EntryName;
    private SfAutocomplete AutoCompleteBreed;
    private SfTextInputLayout InputLayoutBreed;
    private SfComboBox ComboBoxType;
    private SfComboBox ComboBoxCustomer;
    private SfAutocomplete AutoCompleteColor;
    private SfTextInputLayout InputLayoutColor;
    private DatePicker DatePickerBirthday;
    private SfComboBox ComboBoxGender;
    private Entry EntryMicrochip;
    private SfTabItem TabItemNotes;
    private CollectionView CollectionViewNote;

    public PetDetailPage(PetDetailViewModel viewModel)
    {
        InitializeComponent();
        // This runs after InitializeComponent, so the injected model replaces the placeholder
        // model created there.
        BindingContext = viewModel;
    }

    private void InitializeComponent()
    {
        Resources = new ResourceDictionary
        {
            { "colorFormatConverter", new ColorFormatConverter() },
            { "nameFormatConverter", new NameFormatConverter() }
        };
        this.SetBinding(TitleProperty, "Title");
        BindingContext = new PetDetailViewModel();

        ToolbarItemSave = new ToolbarItem
        {
            IconImageSource = ImageSource.FromFile("save_white.png"),
            Text = Translate("Save"),
            Order = ToolbarItemOrder.Primary
        };
        ToolbarItemSave.Clicked += ToolbarItemSave_Clicked;
        ToolbarItems.Add(ToolbarItemSave);

        ToolbarItemDelete = new ToolbarItem
        {
            IconImageSource = ImageSource.FromFile("delete_white.png"),
            Text = Translate("Delete"),
            Order = ToolbarItemOrder.Primary
        };
        ToolbarItemDelete.Clicked += ToolbarItemDelete_Clicked;
        ToolbarItems.Add(ToolbarItemDelete);

        Grid rootGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Star }
            }
        };

        BusyIndicator1 = new SfBusyIndicator
        {
            IndicatorColor = (Color)Application.Current.Resources["Primary"],
            IsRunning = false,
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = 2,
            AnimationType = AnimationType.LinearMaterial
        };
        Grid.SetRow(BusyIndicator1, 0);
        rootGrid.Children.Add(BusyIndicator1);

        SfTabView tabView = new SfTabView
        {
            IndicatorBackground = new SolidColorBrush((Color)Application.Current.Resources["Primary"])
        };
        Grid.SetRow(tabView, 1);

        SfTabItem tabItemDetails = new SfTabItem { Header = Translate("Details") };
        VerticalStackLayout detailsLayout = new VerticalStackLayout { Padding = new Thickness(15) };

        EntryName = new Entry { Keyboard = Keyboard.Default, MaxLength = 100 };
        EntryName.SetBinding(Entry.TextProperty, "Pet.Name");
        detailsLayout.Children.Add(new SfTextInputLayout { Hint = Translate("NameField"), Content = EntryName });

        AutoCompleteBreed = new SfAutocomplete
        {
            DisplayMemberPath = "Name",
            TextSearchMode = AutocompleteTextSearchMode.Contains,
            MaxDropDownHeight = 150
        };
        AutoCompleteBreed.SetBinding(SfAutocomplete.ItemsSourceProperty, "Breeds");
        AutoCompleteBreed.SelectionChanged += AutoCompleteBreed_SelectionChanged;
        InputLayoutBreed = new SfTextInputLayout
        {
            Hint = Translate("Breed"),
            TrailingViewPosition = ViewPosition.Inside,
            Content = AutoCompleteBreed
        };
        detailsLayout.Children.Add(InputLayoutBreed);

        ComboBoxType = new SfComboBox { DisplayMemberPath = "Name", TextMemberPath = "Name" };
        ComboBoxType.SetBinding(SfComboBox.ItemsSourceProperty, "PetTypes");
        detailsLayout.Children.Add(new SfTextInputLayout { Hint = Translate("Type"), Content = ComboBoxType });

        ComboBoxCustomer = new SfComboBox
        {
            DisplayMemberPath = "Name",
            TextSearchMode = ComboBoxTextSearchMode.Contains,
            IsEditable = true,
            MaxDropDownHeight = 150
        };
        ComboBoxCustomer.SetBinding(SfComboBox.ItemsSourceProperty, "Customers");
        detailsLayout.Children.Add(new SfTextInputLayout
        {
            Hint = Translate("CustomerField"),
            TrailingViewPosition = ViewPosition.Inside,
            Content = ComboBoxCustomer
        });

        AutoCompleteColor = new SfAutocomplete
        {
            DisplayMemberPath = "Name",
            TextSearchMode = AutocompleteTextSearchMode.Contains,
            MaxDropDownHeight = 150
        };
        AutoCompleteColor.SetBinding(SfAutocomplete.ItemsSourceProperty, "Colors");
        InputLayoutColor = new SfTextInputLayout
        {
            Hint = Translate("Color"),
            TrailingViewPosition = ViewPosition.Inside,
            Content = AutoCompleteColor
        };
        detailsLayout.Children.Add(InputLayoutColor);

        DatePickerBirthday = new DatePicker();
        detailsLayout.Children.Add(new SfTextInputLayout { Hint = Translate("Birthday"), Content = DatePickerBirthday });

        ComboBoxGender = new SfComboBox { DisplayMemberPath = "Name", TextMemberPath = "Name" };
        ComboBoxGender.SetBinding(SfComboBox.ItemsSourceProperty, "Genders");
        detailsLayout.Children.Add(new SfTextInputLayout { Hint = Translate("Gender"), Content = ComboBoxGender });

        EntryMicrochip = new Entry { Keyboard = Keyboard.Default, MaxLength = 100 };
        EntryMicrochip.SetBinding(Entry.TextProperty, "Pet.Microchip");
        detailsLayout.Children.Add(new SfTextInputLayout { Hint = Translate("Microchip"), Content = EntryMicrochip });

        tabItemDetails.Content = new ScrollView { Content = detailsLayout };
        tabView.Items.Add(tabItemDetails);

        TabItemNotes = new SfTabItem { Header = Translate("Notes") };
        Grid notesGrid = new Grid
        {
            Padding = new Thickness(15),
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Star }
            }
        };

        RefreshView refreshView = new RefreshView();
        Grid.SetRow(refreshView, 0);
        refreshView.SetBinding(RefreshView.CommandProperty, "RefreshNotesCommand");
        refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsRefreshing");

        CollectionViewNote = new CollectionView();
        CollectionViewNote.SetBinding(ItemsView.ItemsSourceProperty, "PetNotes");
        CollectionViewNote.SelectionChanged += CollectionViewNote_SelectionChanged;
        CollectionViewNote.SelectionMode = SelectionMode.Single;
        CollectionViewNote.EmptyView = new ContentView
        {
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    new Label
                    {
                        Text = Translate("NoItems"),
                        Margin = new Thickness(10, 100, 10, 10),
                        FontAttributes = FontAttributes.Bold,
                        FontSize = 18,
                        HorizontalOptions = LayoutOptions.Fill,
                        HorizontalTextAlignment = TextAlignment.Center,
                        TextColor = (Color)Application.Current.Resources["ItemsColor"]
                    }
                }
            }
        };
        NoteItemTemplateLoader noteItemTemplateLoader = new NoteItemTemplateLoader();
        noteItemTemplateLoader.root = this;
        CollectionViewNote.ItemTemplate = new DataTemplate(noteItemTemplateLoader.LoadDataTemplate);
        refreshView.Content = CollectionViewNote;
        notesGrid.Children.Add(refreshView);

        ImageButton imageButtonNewNote = new ImageButton
        {
            Source = ImageSource.FromFile("add_white.png"),
            CornerRadius = 35,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.End,
            WidthRequest = 70,
            HeightRequest = 70,
            Margin = new Thickness(0, 0, 20, 22),
            Background = new LinearGradientBrush
            {
                GradientStops =
                {
                    new GradientStop { Color = Color.FromArgb("#005DB8"), Offset = 0 },
                    new GradientStop { Color = Color.FromArgb("#003B8E"), Offset = 1 }
                }
            }
        };
        Grid.SetRow(imageButtonNewNote, 0);
        imageButtonNewNote.Clicked += ImageButtonNewNote_Clicked;
        notesGrid.Children.Add(imageButtonNewNote);

        TabItemNotes.Content = notesGrid;
        tabView.Items.Add(TabItemNotes);
        rootGrid.Children.Add(tabView);

        Content = rootGrid;
    }

    private static string Translate(string key)
    {
        // Looks up a localized string by running the XAML translate extension directly, with the
        // key as its Text.
        return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
    }
}
