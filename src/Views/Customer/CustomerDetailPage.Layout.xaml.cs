/*
 * Builds the customer detail screen entirely in code and binds it to a customer view model. The
 * constructor runs InitializeComponent, which creates the toolbar, a thin busy bar and a four-tab
 * view, and stores the controls it later needs in the private fields; only then does the
 * constructor set the injected view model as the context. The static helpers build the repeated
 * pieces: bound entries, combo boxes, hinted input layouts, empty-list views, and a refreshable
 * list with a floating add button. The two item-view builders read converters that
 * InitializeComponent registers first in the page's Resources, so they work only after that point.
 */
using CommunityToolkit.Maui.Alerts;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Dorrimex.Maui.Converters;
using Dorrimex.Maui.ViewModels;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.TabView;

namespace Dorrimex.Maui.Views.Customer;

public partial class CustomerDetailPage : ContentPage
{
    public Command ImageButtonSave;
    public Command ImageButtonDelete;
        
    /// <summary>
    /// Refers to the same injected instance as BindingContext once the constructor has run.
    /// </summary>
    CustomerDetailViewModel _viewModel;

    /// <summary>
    /// Each control field is assigned only inside InitializeComponent, so all of them are null
    /// until the constructor has called it. Only the email and mobile input layouts are kept in
    /// fields; the other hinted layouts are created inline and not stored.
    /// </summary>
    private ToolbarItem ToolbarItemSave;
    private ToolbarItem ToolbarItemDelete;
    private SfBusyIndicator BusyIndicator1;
    private Entry EntryName;
    private Entry EntryID;
    private SfTextInputLayout InputLayoutEmail;
    private Entry EntryEmail;
    private SfTextInputLayout InputLayoutMobile;
    private Entry EntryMobile;
    private Entry EntryPhone;
    private DatePicker DatePickerBirthday;
    private SfComboBox ComboBoxGender;
    private SfComboBox ComboBoxMaritalStatus;
    private SfComboBox ComboBoxMessageType;
    private Entry EntryAddress;
    private Entry EntryAddress2;
    private SfComboBox ComboBoxCity;
    private Entry EntryZipCode;
    private SfTabItem TabItemNotes;
    private CollectionView CollectionViewNote;
    private SfTabItem TabItemPets;
    private CollectionView CollectionViewPets;

    public CustomerDetailPage(CustomerDetailViewModel viewModel)
    {
        InitializeComponent();

        
        
        _viewModel = viewModel;

        // Child elements inherit the page's BindingContext, so this one assignment points every
        // binding in the tab view at the injected model, including the combo-box item lists and
        // the note and pet collections.
        BindingContext = _viewModel;
    }

    
    protected override void OnDisappearing()
    {
        base.OnDisappearing();

    }
    

    #region Event
    

    #endregion

    #region Layout

    /// <summary>
    /// Builds the whole page in code. The BindingContext set here is a placeholder; the constructor
    /// replaces it with the injected view model right after this call, and every binding path below
    /// resolves against that one.
    /// </summary>
    private void InitializeComponent()
    {
        Resources = new ResourceDictionary
        {
            { "colorFormatConverter", new ColorFormatConverter() },
            { "nameFormatConverter", new NameFormatConverter() }
        };

        SetBinding(TitleProperty, new Binding("Title"));
        BindingContext = new CustomerDetailViewModel();

        ToolbarItemSave = new ToolbarItem
        {
            StyleId = "ToolbarItemSave",
            IconImageSource = ImageSource.FromFile("save_white.png"),
            Text = GetTranslation("Save"),
            Order = ToolbarItemOrder.Primary
        };
        ToolbarItemSave.Clicked += ToolbarItemSave_Clicked;
        ToolbarItems.Add(ToolbarItemSave);

        ToolbarItemDelete = new ToolbarItem
        {
            StyleId = "ToolbarItemDelete",
            IconImageSource = ImageSource.FromFile("delete_white.png"),
            Text = GetTranslation("Delete"),
            Order = ToolbarItemOrder.Primary
        };
        ToolbarItemDelete.Clicked += ToolbarItemDelete_Clicked;
        ToolbarItems.Add(ToolbarItemDelete);

        var primaryColor = (Color)Application.Current.Resources["Primary"];

        var rootGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Star)
            }
        };

        BusyIndicator1 = new SfBusyIndicator
        {
            StyleId = "BusyIndicator1",
            IndicatorColor = primaryColor,
            IsRunning = false,
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = 2,
            AnimationType = Syncfusion.Maui.Core.AnimationType.LinearMaterial
        };
        rootGrid.Add(BusyIndicator1, 0, 0);

        var tabView = new SfTabView
        {
            IndicatorBackground = new SolidColorBrush(primaryColor)
        };

        // Details tab
        EntryName = CreateEntry("EntryName", "Customer.Name", 100, Keyboard.Default);
        EntryID = CreateEntry("EntryID", "Customer.Id", 50, Keyboard.Default);
        EntryEmail = CreateEntry("EntryEmail", "Customer.Email", 100, Keyboard.Email);
        EntryMobile = CreateEntry("EntryMobile", "Customer.Mobile", 25, Keyboard.Telephone);
        EntryPhone = CreateEntry("EntryPhone", "Customer.Phone", 25, Keyboard.Telephone);
        DatePickerBirthday = new DatePicker { StyleId = "DatePickerBirthday", Date = null };
        ComboBoxGender = CreateComboBox("ComboBoxGender", "Genders");
        ComboBoxMaritalStatus = CreateComboBox("ComboBoxMaritalStatus", "MaritalStatus");
        ComboBoxMessageType = CreateComboBox("ComboBoxMessageType", "MessageTypes");
        ComboBoxMessageType.SelectionChanged += ComboBoxMessageType_SelectionChanged;

        InputLayoutEmail = CreateInputLayout("Email", EntryEmail);
        InputLayoutEmail.StyleId = "InputLayoutEmail";
        InputLayoutMobile = CreateInputLayout("Mobile", EntryMobile);
        InputLayoutMobile.StyleId = "InputLayoutMobile";

        var detailsLayout = new VerticalStackLayout
        {
            Padding = new Thickness(15),
            Children =
            {
                new Label { Text = GetTranslation("NameField") },
                CreateInputLayout("NameField", EntryName),
                CreateInputLayout("ID", EntryID),
                InputLayoutEmail,
                InputLayoutMobile,
                CreateInputLayout("Phone", EntryPhone),
                CreateInputLayout("Birthday", DatePickerBirthday),
                CreateInputLayout("Gender", ComboBoxGender),
                CreateInputLayout("MaritalStatus", ComboBoxMaritalStatus),
                CreateInputLayout("MessageType", ComboBoxMessageType)
            }
        };

        tabView.Items.Add(new SfTabItem
        {
            Header = GetTranslation("Details"),
            Content = new ScrollView { Content = detailsLayout }
        });

        // Address tab
        EntryAddress = CreateEntry("EntryAddress", "Customer.Address", 100, Keyboard.Default);
        EntryAddress2 = CreateEntry("EntryAddress2", "Customer.Address2", 100, Keyboard.Email);
        ComboBoxCity = CreateComboBox("ComboBoxCity", "Cities");
        EntryZipCode = CreateEntry("EntryZipCode", "Customer.ZipCode", 15, null);

        var addressLayout = new VerticalStackLayout
        {
            Padding = new Thickness(15),
            Children =
            {
                new Label { Text = GetTranslation("Address") },
                CreateInputLayout("Address", EntryAddress),
                CreateInputLayout("Address2", EntryAddress2),
                CreateInputLayout("City", ComboBoxCity),
                CreateInputLayout("ZipCode", EntryZipCode)
            }
        };

        tabView.Items.Add(new SfTabItem
        {
            Header = GetTranslation("Address"),
            Content = new ScrollView { Content = addressLayout }
        });

        // Notes tab
        CollectionViewNote = new CollectionView
        {
            StyleId = "CollectionViewNote",
            SelectionMode = Microsoft.Maui.Controls.SelectionMode.Single,
            EmptyView = CreateEmptyView(),
            ItemTemplate = LoadDataTemplate()
        };
        CollectionViewNote.SetBinding(ItemsView.ItemsSourceProperty, new Binding("CustomerNotes"));
        CollectionViewNote.SelectionChanged += CollectionViewNote_SelectionChanged;

        TabItemNotes = new SfTabItem
        {
            StyleId = "TabItemNotes",
            Header = GetTranslation("Notes"),
            Content = CreateListGrid(CollectionViewNote, "RefreshNotesCommand", ImageButtonNewNote_Clicked)
        };
        tabView.Items.Add(TabItemNotes);

        // Pets tab
        CollectionViewPets = new CollectionView
        {
            StyleId = "CollectionViewPets",
            SelectionMode = Microsoft.Maui.Controls.SelectionMode.Single,
            EmptyView = CreateEmptyView(),
            ItemTemplate = CreatePetTemplate()
        };
        CollectionViewPets.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Pets"));
        CollectionViewPets.SelectionChanged += CollectionViewPets_SelectionChanged;

        TabItemPets = new SfTabItem
        {
            StyleId = "TabItemPets",
            Header = GetTranslation("Pets"),
            Content = CreateListGrid(CollectionViewPets, "RefreshPetsCommand", ImageButtonNewPet_Clicked)
        };
        tabView.Items.Add(TabItemPets);

        rootGrid.Add(tabView, 0, 1);

        Content = rootGrid;
    }

    /// <summary>
    /// Hint and header text is read once as a plain string rather than bound, so it keeps whatever
    /// language is current while the page is built. A null result stays null through the cast, and
    /// any other non-string result throws InvalidCastException.
    /// </summary>
    private static string GetTranslation(string key)
    {
        // The translation is read by calling the markup extension directly with no service
        // provider.
        return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
    }

    /// <summary>
    /// Entry.Text binds two-way by default, so typing writes back through the path: "Customer.Name"
    /// sets Name on the view model's Customer object. MaxLength stops input at that many
    /// characters, for example 25 for the phone fields.
    /// </summary>
    private static Entry CreateEntry(string styleId, string path, int maxLength, Keyboard keyboard)
    {
        var entry = new Entry
        {
            StyleId = styleId,
            MaxLength = maxLength
        };

        // A null keyboard keeps the Entry's default keyboard, as the zip code field uses.
        if (keyboard != null)
            entry.Keyboard = keyboard;

        entry.SetBinding(Entry.TextProperty, new Binding(path));

        return entry;
    }

    private static SfComboBox CreateComboBox(string styleId, string itemsPath)
    {
        // Name is used both for the drop-down rows and for the text shown after a choice, so each
        // item shows the same word in the list and in the box.
        var comboBox = new SfComboBox
        {
            StyleId = styleId,
            DisplayMemberPath = "Name",
            TextMemberPath = "Name"
        };

        // The items path is resolved on the page's BindingContext, so names such as "Cities" must
        // be properties of the view model.
        comboBox.SetBinding(SfComboBox.ItemsSourceProperty, new Binding(itemsPath));

        return comboBox;
    }

    /// <summary>
    /// The wrapper accepts any View, so it gives the same floating translated hint to entries, the
    /// date picker and the combo boxes.
    /// </summary>
    private static SfTextInputLayout CreateInputLayout(string hintKey, View content)
    {
        return new SfTextInputLayout
        {
            Hint = GetTranslation(hintKey),
            Content = content
        };
    }

    /// <summary>
    /// A new view is built on every call because an element can have only one parent, so each list
    /// receives its own copy.
    /// </summary>
    private static ContentView CreateEmptyView()
    {
        return new ContentView
        {
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    new Label
                    {
                        // The colour is read from the application's resource dictionary. A missing
                        // key throws KeyNotFoundException, and a value that is not a Color fails
                        // the cast.
                        Text = GetTranslation("NoItems"),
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
    }

    /// <summary>
    /// The add button goes into the same single cell after the RefreshView, so it is drawn on top
    /// of the list in the bottom-right corner. A corner radius of 35 on a 70 by 70 button makes it
    /// a circle.
    /// </summary>
    private static Grid CreateListGrid(CollectionView collectionView, string refreshCommandPath, EventHandler addClicked)
    {
        // With one star row, the refresh view and the add button both fill the whole padded area.
        var grid = new Grid
        {
            Padding = new Thickness(15),
            RowDefinitions = { new RowDefinition(GridLength.Star) }
        };

        var refreshView = new RefreshView { Content = collectionView };
        // The command path is resolved on the page's view model, for example "RefreshNotesCommand"
        // for the notes tab. Pulling the list down runs that command.
        refreshView.SetBinding(RefreshView.CommandProperty, new Binding(refreshCommandPath));
        // Both lists bind to the same IsRefreshing property, so one refresh shows the spinner on
        // both tabs.
        refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing"));
        grid.Add(refreshView, 0, 0);

        var addButton = new ImageButton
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
                    new GradientStop(Color.FromArgb("#005DB8"), 0f),
                    new GradientStop(Color.FromArgb("#003B8E"), 1f)
                }
            }
        };
        // The caller supplies the handler: ImageButtonNewNote_Clicked for the notes tab and
        // ImageButtonNewPet_Clicked for the pets tab.
        addButton.Clicked += addClicked;
        grid.Add(addButton, 0, 0);

        return grid;
    }

    /// <summary>
    /// This is an instance method because it reads converters from the page's Resources. The keys
    /// must match those registered at the start of InitializeComponent.
    /// </summary>
    private View CreateNoteItemView()
    {
        var createDateLabel = new Label { FontSize = 12, FontAttributes = FontAttributes.Bold };
        // When this view is shown as a CollectionView item, its BindingContext is that item. So
        // CreateDate, StringCreateDate and Description are read from the item, not from the page's
        // view model.
        createDateLabel.SetBinding(Label.TextProperty, new Binding("CreateDate"));

        var stringCreateDateLabel = new Label { HorizontalTextAlignment = TextAlignment.End, FontSize = 12 };
        stringCreateDateLabel.SetBinding(Label.TextProperty, new Binding("StringCreateDate", converter: (IValueConverter)Resources["colorFormatConverter"]));

        // The star column takes all the width left after the auto column has fitted its label. The
        // converted date therefore sits flush right, and the raw date gets the rest.
        var headerGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            },
            Padding = new Thickness(10)
        };
        headerGrid.Add(createDateLabel, 0, 0);
        headerGrid.Add(stringCreateDateLabel, 1, 0);

        var descriptionLabel = new Label { FontSize = 14 };
        descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description", converter: (IValueConverter)Resources["nameFormatConverter"]));

        var descriptionGrid = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star) },
            Padding = new Thickness(10)
        };
        descriptionGrid.Add(descriptionLabel, 0, 0);

        // With Spacing 0, the two grids' 10-unit padding is the only gap between header and
        // description.
        return new Frame
        {
            Content = new StackLayout
            {
                Spacing = 0,
                Children = { headerGrid, descriptionGrid }
            }
        };
    }

    private View CreatePetItemView()
    {
        var nameLabel = new Label { FontSize = 14 };
        // As with notes, these paths are read from the item the view is shown for. Name passes
        // through the same converter as a note's description.
        nameLabel.SetBinding(Label.TextProperty, new Binding("Name", converter: (IValueConverter)Resources["nameFormatConverter"]));

        var isProtectedLabel = new Label { HorizontalTextAlignment = TextAlignment.End, FontSize = 12 };
        isProtectedLabel.SetBinding(Label.TextProperty, new Binding("StringIsprotected", converter: (IValueConverter)Resources["colorFormatConverter"]));

        var speciesIdLabel = new Label { HorizontalTextAlignment = TextAlignment.End, FontSize = 12 };
        speciesIdLabel.SetBinding(Label.TextProperty, new Binding("StringSpeciesId"));

        var sterilizedLabel = new Label { HorizontalTextAlignment = TextAlignment.End, FontSize = 12 };
        sterilizedLabel.SetBinding(Label.TextProperty, new Binding("StringSterilized", converter: (IValueConverter)Resources["colorFormatConverter"]));

        // Once the auto column is sized, the three star columns split the remaining width equally,
        // one third each.
        var headerGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)
            },
            Padding = new Thickness(10)
        };
        // Columns are set by index, not by the order of these calls. Name goes in column 0,
        // species id in 1, the protected flag in the auto-width column 2, and sterilized in 3.
        headerGrid.Add(nameLabel, 0, 0);
        headerGrid.Add(isProtectedLabel, 2, 0);
        headerGrid.Add(speciesIdLabel, 1, 0);
        headerGrid.Add(sterilizedLabel, 3, 0);

        var speciesNameLabel = new Label
        {
            HorizontalTextAlignment = TextAlignment.End,
            FontSize = 12,
            Margin = new Thickness(0, 0, 5, 0)
        };
        speciesNameLabel.SetBinding(Label.TextProperty, new Binding("SpeciesName"));

        var speciesGrid = new Grid
        {
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star) },
            Padding = new Thickness(10)
        };
        speciesGrid.Add(speciesNameLabel, 0, 0);

        return new Frame
        {
            Content = new StackLayout
            {
                Spacing = 0,
                Children = { headerGrid, speciesGrid }
            }
        };
    }

    #endregion
}
