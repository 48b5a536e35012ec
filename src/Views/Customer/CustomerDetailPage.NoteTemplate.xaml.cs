/*
 * Builds in code the data template for a customer's notes. Each item is a SwipeView whose single
 * left swipe item calls OnDeleteNote. Its content is a row holding a 60×60 coloured circle with a
 * converted caption and a bold one-line note text. FindResource supplies the two converters.
 */
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Views;
using NorroLor;
using Microsoft.Maui.Controls.Shapes;
using Colors = Microsoft.Maui.Graphics.Colors;

namespace Dorrimex.Maui.Views.Customer;

public partial class CustomerDetailPage
{
    /// <summary>
    /// Looks in the page's own resources first and falls back to the application dictionary, whose
    /// indexer throws if the key is in neither.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value)) return value;
        return Application.Current.Resources[key];
    }

    private DataTemplate LoadDataTemplate()
    {
        // The factory runs once for each item view created, so every item gets fresh controls and
        // its own Invoked subscription.
        var result = new DataTemplate(() =>
        {
            var swipeItem = new SwipeItem
            {
                BackgroundColor = (Color)Application.Current.Resources["Red"],
                IconImageSource = ImageSource.FromFile("delete_white.png")
            };
            swipeItem.Invoked += OnDeleteNote;
            // Binding "." passes the item's whole binding context as the parameter, letting
            // OnDeleteNote tell which note was swiped.
            swipeItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));


            var swipeItems = new SwipeItems { swipeItem };

            var swipeView = new SwipeView { LeftItems = swipeItems, Padding = new Thickness(5) };


            var dateCircle = new Border
            {
                Stroke = Brush.Transparent, VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start, HeightRequest = 60, WidthRequest = 60, StrokeThickness = 1,
                StrokeShape = new Ellipse { Frame = new Rect(0, 0, 60, 60) },
            };
            // The brush comes from the converter applied to the whole item, not to a single
            // property.
            dateCircle.SetBinding(Border.BackgroundProperty, new Binding(".", mode: BindingMode.OneWay,
                converter: (IValueConverter)FindResource("colorFormatConverter")));

            var dateCircleLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center,
                TextColor = Colors.White,
            };
            dateCircleLabel.SetBinding(Label.TextProperty, new Binding(nameof(CustomerNote.Note),
                converter: (IValueConverter)FindResource("nameFormatConverter")));
            dateCircle.Content = new Grid { dateCircleLabel };
            var noteLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
            };
            noteLabel.SetBinding(Label.TextProperty, new Binding(nameof(CustomerNote.Note)));
            var layout = new HorizontalStackLayout { Spacing = 10, Padding = new Thickness(10) };
            layout.Children.Add(dateCircle);
            layout.Children.Add(noteLabel);
            swipeView.Content = layout;
            return swipeView;
        });
        return result;
    }
}
