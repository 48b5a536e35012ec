/*
 * Builds in code the row template for the pet list. Each row is a swipe view: swiping reveals a
 * delete item on the left, and the content is a round avatar of initials beside the bold pet name.
 * Resources are looked up on the page first, then on the application.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Inputs;
using ZXing.Net.Maui.Controls;
using NorroLor;

namespace Dorrimex.Maui.Views.Customer;

public partial class CustomerDetailPage : ContentPage
{
    private Polygon _activePolygon;
    private StackLayout _activePopup;

    private DataTemplate CreatePetTemplate()
    {
        // The factory runs once per displayed item, so every row gets its own controls and its own
        // handler subscription.
        return new DataTemplate(() =>
        {
            var deleteItem = new SwipeItem
            {
                IconImageSource = ImageSource.FromFile("delete_white.png"),
                BackgroundColor = (Color)GetResource("Red")
            };
            deleteItem.Invoked += OnDeletePet;
            // Binding to "." makes the whole bound pet object the command parameter the delete
            // handler receives.
            deleteItem.SetBinding(MenuItem.CommandParameterProperty, ".");

            var initialsLabel = new Label
            {
                TextColor = Colors.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            // The label shows the converter's output for Name, not the raw name.
            initialsLabel.SetBinding(Label.TextProperty,
                new Binding("Name", converter: (IValueConverter)GetResource("nameFormatConverter")));

            var avatar = new Border
            {
                Stroke = Brush.Transparent,
                StrokeThickness = 1,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 60,
                WidthRequest = 60,
                StrokeShape = new Ellipse { Frame = new Rect(0, 0, 60, 60) },
                Content = new Grid { Children = { initialsLabel } }
            };
            // The converter receives the whole item rather than one property.
            avatar.SetBinding(VisualElement.BackgroundProperty,
                new Binding(".", BindingMode.OneWay, (IValueConverter)GetResource("colorFormatConverter")));

            var nameLabel = new Label
            {
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");

            return new SwipeView
            {
                Padding = new Thickness(5),
                LeftItems = new SwipeItems { deleteItem },
                Content = new HorizontalStackLayout
                {
                    Spacing = 10,
                    Padding = new Thickness(10),
                    Children = { avatar, nameLabel }
                }
            };
        });
    }

    private object GetResource(string key)
    {
        // Page resources win over application resources for the same key.
        if (Resources.TryGetValue(key, out var value))
            return value;
        // If neither dictionary holds the key, or there is no current application, the method
        // returns null.
        Application.Current?.Resources.TryGetValue(key, out value);
        return value;
    }
}
