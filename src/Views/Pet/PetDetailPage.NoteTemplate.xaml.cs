/*
 * Builds in code the item template for a pet's note list. Each item is a swipe view whose left
 * swipe shows a delete action, and whose row holds a round colored badge with converted note text
 * beside the plain note text. The root field must be set before LoadDataTemplate runs, because
 * handler wiring and resource lookups both go through it.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace Dorrimex.Maui.Views.Pet
{
	public partial class PetDetailPage : ContentPage
	{
		private sealed partial class NoteItemTemplateLoader
		{
			/// <summary>
			/// Owning page that supplies the delete handler and the first resource dictionary
			/// searched.
			/// </summary>
			internal PetDetailPage root;

			internal object LoadDataTemplate()
			{
				var swipeView = new SwipeView
				{
					Padding = new Thickness(5),
				};

				var deleteItem = new SwipeItem
				{
					IconImageSource = ImageSource.FromFile("delete_white.png"),
					BackgroundColor = (Color)FindResource("Red"),
				};
				deleteItem.Invoked += root.OnDeleteNote;
				// Binding "." puts the whole item into CommandParameter, so the handler can tell
				// which item was swiped.
				deleteItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
				swipeView.LeftItems = new SwipeItems { deleteItem };

				var rowLayout = new HorizontalStackLayout
				{
					Spacing = 10,
					Padding = new Thickness(10),
				};

				var avatarBorder = new Border
				{
					Stroke = Brush.Transparent,
					StrokeThickness = 1,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Start,
					HeightRequest = 60,
					WidthRequest = 60,
				};
				// The converter receives the whole item, not one property, so each item can get
				// its own badge color.
				avatarBorder.SetBinding(VisualElement.BackgroundProperty, new Binding(".", BindingMode.OneWay, (IValueConverter)FindResource("colorFormatConverter")));
				avatarBorder.StrokeShape = new Ellipse { Frame = new Rect(0, 0, 60, 60) };

				var avatarGrid = new Grid();
				var initialsLabel = new Label
				{
					TextColor = Colors.White,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
				};
				initialsLabel.SetBinding(Label.TextProperty, new Binding("Note", converter: (IValueConverter)FindResource("nameFormatConverter")));
				avatarGrid.Children.Add(initialsLabel);
				avatarBorder.Content = avatarGrid;
				rowLayout.Children.Add(avatarBorder);

				var noteLabel = new Label
				{
					LineBreakMode = LineBreakMode.NoWrap,
					FontSize = 16,
					FontAttributes = FontAttributes.Bold,
					VerticalOptions = LayoutOptions.Center,
				};
				noteLabel.SetBinding(Label.TextProperty, new Binding("Note"));
				rowLayout.Children.Add(noteLabel);

				swipeView.Content = rowLayout;
				return swipeView;
			}

			private object FindResource(string key)
			{
				if (root.Resources.TryGetValue(key, out var value))
					return value;
				// Page resources win; otherwise the application dictionary is searched, and its
				// indexer throws if the key is absent there too.
				return Application.Current?.Resources[key];
			}
		}
	}
}
