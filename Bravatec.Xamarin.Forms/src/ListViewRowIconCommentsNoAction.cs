/*
 * Builds, in code, a list row cell that lays out an icon, date, title, media view, description,
 * name and action strips, with each control bound by property name to the row's item. The layout
 * is one star-width grid column with six rows, and several controls share a cell and are told
 * apart only by their horizontal alignment. Row 0 overlays the icon, the date and a centred title.
 * Row 2 holds the media view and row 4 the description. Row 5 overlays a name, a
 * like/dislike/comment strip, an approve/reject strip and a divider. The item's flags decide which
 * strips show, and the item's commands handle taps and button presses.
 */
using System;
using Xamarin.Forms;
using FFImageLoading.Forms;

namespace Bravatec.Xamarin.Forms
{
	public class ListViewRowIconCommentsNoAction : ViewCell
	{
		/// <summary>
		/// Used as both the downsample size and the requested width and height of the row icon.
		/// </summary>
		public const int IconSize = 46;
		public const int DeleteSize = 32;
		/// <summary>
		/// Shared size for the like, dislike and comment images, used both for downsampling and for
		/// the view size.
		/// </summary>
		public const int commentsize = 34;
		public const int ContentSize = 120;

		/// <summary>
		/// The row heights are Auto, 5, Auto, 18, Auto and 40. Rows 1 and 3 are fixed gaps with
		/// nothing placed in them, and each Auto row sizes to its tallest visible child.
		/// </summary>
		public ListViewRowIconCommentsNoAction()
		{
			try
			{
				//  Content.
				var content = new Grid
				{
					ColumnDefinitions =
					{
						new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
					},
					RowDefinitions = {
						new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
						new RowDefinition { Height = 5 },
						new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
						new RowDefinition { Height = 18 },
						new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
						new RowDefinition { Height = 40 },
					},
					Padding = 0,
					RowSpacing = 0,
					ColumnSpacing = 0,
					Margin = 0
				};

				//  Background
				content.SetBinding(Grid.BackgroundColorProperty, new Binding("BackgroundColour"));
				// Tapping the grid runs the NavigateItem command, resolved against the cell's
				// binding context like every other path here.
				var tapGestureRecognizer = new TapGestureRecognizer();
				content.GestureRecognizers.Add(tapGestureRecognizer);
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "NavigateItem");

				////  Icon.
				var icon = new CachedImage
				{
					HorizontalOptions = LayoutOptions.Start,
					DownsampleWidth = IconSize,
					DownsampleHeight = IconSize,
					DownsampleToViewSize = true,
					Margin = new Thickness(0, 4, 0, 0)
				};
				icon.SetBinding(CachedImage.SourceProperty, new Binding("IconUrl"));

				// The requested size matches the downsample size, so the decoded bitmap fits the
				// view. With its 4-unit top margin, the icon needs 50 units of height in row 0.
				icon.WidthRequest = icon.HeightRequest = IconSize;
				// Added with no row or column, so it goes to row 0, column 0; the date and title
				// are added to the same cell.
				content.Children.Add(icon);

				var dateLabel = new Label
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					FontSize = 11,
					LineBreakMode = LineBreakMode.TailTruncation,
					Margin = new Thickness(0, 4, 4, 0)
				};
				dateLabel.SetBinding(Label.TextProperty, "DateText");
				dateLabel.SetBinding(Label.TextColorProperty, "TextColour");

				// Also in row 0, held at the end of the row by its EndAndExpand option, opposite
				// the icon.
				content.Children.Add(dateLabel);

				//  Content title.
				var titleLabel = new Label
				{
					Margin = new Thickness(50, 0),
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = 16,
					LineBreakMode = LineBreakMode.WordWrap
				};
				titleLabel.SetBinding(Label.TextProperty, "TitleText");
				titleLabel.SetBinding(Label.TextColorProperty, "TextColour");

				// The title's 50-unit left and right margin keeps its centred, wrapping text clear
				// of the 46-unit icon at the start of the same row.
				content.Children.Add(titleLabel);

				//  Comments media view area
				var commentsView = new ContentView()
				{
					IsEnabled = false
				};

				// The item supplies a ready-made view as the content, and MediaActive shows or
				// hides it. The container is disabled so it takes no input.
				commentsView.SetBinding(ContentView.ContentProperty, "MediaView");
				commentsView.SetBinding(VisualElement.IsVisibleProperty, "MediaActive");

				// Row 2 sits between the title row and the description row.
				content.Children.Add(commentsView, 0, 2);

				//  Comments.
				var commentsLabel = new Label
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = 15,
					LineBreakMode = LineBreakMode.WordWrap,
					Margin = new Thickness(5, 5, 5, 10)
				};
				commentsLabel.SetBinding(Label.TextProperty, "DescriptionText");
				commentsLabel.SetBinding(Label.TextColorProperty, "TextColour");

				// Row 4 is Auto height, so a long description wraps and makes the row taller.
				content.Children.Add(commentsLabel, 0, 4);

				//name / likes / dislikes area
				var nameLabel = new Label
				{
					Margin = new Thickness(5, 0, 0, 0),
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.Center,
					FontSize = 11,
					LineBreakMode = LineBreakMode.TailTruncation
				};
				nameLabel.SetBinding(Label.TextProperty, "NameText");
				nameLabel.SetBinding(Label.TextColorProperty, "TextColour");

				// Row 5 is a fixed 40 units high and is shared by this label, both action strips
				// and the divider; the name sits at the start and the strips at the end.
				content.Children.Add(nameLabel, 0, 5);

				var socialArea = new StackLayout()
				{
					HorizontalOptions = LayoutOptions.End,
					Padding = 4,
					Spacing = 15,
					Margin = 0,
					Orientation = StackOrientation.Horizontal
				};

				// The like/dislike/comment strip shows only when the item's InLiveList is true.
				socialArea.SetBinding(VisualElement.IsVisibleProperty, "InLiveList");

				//Like
				var likeArea = new Grid
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					RowSpacing = 2,
					ColumnSpacing = 4,
					ColumnDefinitions = {
						new ColumnDefinition { Width = new GridLength(35) },
						new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
					}
				};

				var likedImage = new CachedImage
				{
					HorizontalOptions = LayoutOptions.Start,
					DownsampleWidth = commentsize,
					DownsampleHeight = commentsize,
					DownsampleToViewSize = true,
					Source = ImageSource.FromResource("Bravatec.Xamarin.Forms.Images.like1@2x.png"),
					Margin = 2
				};
				// The embedded resource is set first as the source; this binding on the same
				// property replaces it when LikedIconURL gives a value.
				likedImage.SetBinding(CachedImage.SourceProperty, "LikedIconURL");
				likedImage.WidthRequest = likedImage.HeightRequest = commentsize;

				var likesLabel = new Label
				{
					TextColor = Color.Black,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12,
					LineBreakMode = LineBreakMode.TailTruncation,
					Margin = new Thickness(0)
				};

				likesLabel.SetBinding(Label.TextProperty, "LikesNum");
				likesLabel.SetBinding(Label.TextColorProperty, "CommentsNumColor");

				likeArea.Children.Add(likedImage);
				// The image sits in the 35-unit column 0 and its count in the star column 1.
				likeArea.Children.Add(likesLabel, 1, 0);

				socialArea.Children.Add(likeArea);

				var likeImageTap = new TapGestureRecognizer();
				likedImage.GestureRecognizers.Add(likeImageTap);
				// Only the image carries the LikeItem recognizer; tapping the count label next to
				// it does not run this command.
				likeImageTap.SetBinding(TapGestureRecognizer.CommandProperty, "LikeItem");

				//Dislikes
				var dislikeArea = new Grid
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					RowSpacing = 2,
					ColumnSpacing = 4,
					ColumnDefinitions = {
						new ColumnDefinition { Width = new GridLength(35) },
						new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
					}
				};

				var dislikedImage = new CachedImage
				{
					HorizontalOptions = LayoutOptions.Start,
					DownsampleWidth = commentsize,
					DownsampleHeight = commentsize,
					DownsampleToViewSize = true,
					Source = ImageSource.FromResource("Bravatec.Xamarin.Forms.Images.comment@2x.png"),
					Margin = 2
				};
				dislikedImage.WidthRequest = dislikedImage.HeightRequest = commentsize;
				// The resource source set above is replaced by the DislikedIconURL binding when
				// that gives a value, as with the like image.
				dislikedImage.SetBinding(CachedImage.SourceProperty, "DislikedIconURL");
				var dislikesLabel = new Label
				{
					Text = "0",
					TextColor = Color.Black,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12,
					LineBreakMode = LineBreakMode.TailTruncation,
					Margin = new Thickness(0)
				};
				// The fixed "0" text is replaced by the binding's value.
				dislikesLabel.SetBinding(Label.TextProperty, "DislikesNum");
				dislikesLabel.SetBinding(Label.TextColorProperty, "CommentsNumColor");

				dislikeArea.Children.Add(dislikedImage);
				dislikeArea.Children.Add(dislikesLabel, 1, 0);
				// The whole dislike group, image and count together, shows or hides with
				// HideSocialDislikeButton.
				dislikeArea.SetBinding(VisualElement.IsVisibleProperty, "HideSocialDislikeButton");
				socialArea.Children.Add(dislikeArea);

				var dislikeImageTap = new TapGestureRecognizer();
				dislikedImage.GestureRecognizers.Add(dislikeImageTap);
				dislikeImageTap.SetBinding(TapGestureRecognizer.CommandProperty, "DislikeItem");

				//Comments
				var commentArea = new Grid
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					RowSpacing = 2,
					ColumnSpacing = 4,
					ColumnDefinitions = {
						new ColumnDefinition { Width = new GridLength(35) },
						new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
					}
				};

				// This image keeps its fixed resource source and has no tap recognizer, so the
				// comment group only displays the CommentsNum count.
				var commentsImage = new CachedImage
				{
					HorizontalOptions = LayoutOptions.Start,
					DownsampleWidth = commentsize,
					DownsampleHeight = commentsize,
					DownsampleToViewSize = true,
					Source = ImageSource.FromResource("Bravatec.Xamarin.Forms.Images.comment@2x.png"),
					Margin = 2
				};
				commentsImage.WidthRequest = commentsImage.HeightRequest = commentsize;
				var commentsNumLabel = new Label
				{
					Text = "0",
					TextColor = Color.Black,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					FontSize = 12,
					LineBreakMode = LineBreakMode.TailTruncation,
					Margin = new Thickness(0)
				};
				commentsNumLabel.SetBinding(Label.TextProperty, "CommentsNum");
				commentsNumLabel.SetBinding(Label.TextColorProperty, "CommentsNumColor");

				commentArea.Children.Add(commentsImage);
				commentArea.Children.Add(commentsNumLabel, 1, 0);
				socialArea.Children.Add(commentArea);

				//  Filling.
				content.Children.Add(socialArea, 0, 5);

				// The approve/reject strip takes the same end slot of row 5 as the social strip,
				// and its own visibility flag decides whether it shows.
				var masterArea = new StackLayout()
				{
					HorizontalOptions = LayoutOptions.End,
					Padding = 4,
					Spacing = 10,
					Margin = 0,
					Orientation = StackOrientation.Horizontal,
				};

				masterArea.SetBinding(VisualElement.IsVisibleProperty, "InPendingList");

				// The font is 9 on Android and 11 on other platforms, inside a fixed 85 by 42
				// button.
				var approveButton = new Button()
				{
					Text = "Approve",
					FontSize = Device.RuntimePlatform == Device.Android ? 9 : 11,
					HeightRequest = 42,
					WidthRequest = 85,
					CornerRadius = 3,
					BorderColor = Color.Gray,
					BorderWidth = 0,
					BackgroundColor = Color.FromHex("00B200"),
					TextColor = Color.White
				};
				masterArea.Children.Add(approveButton);
				// Pressing the button runs the item's ApproveItem command; the cell does nothing
				// else.
				approveButton.SetBinding(Button.CommandProperty, "ApproveItem");

				var rejectButton = new Button()
				{
					Text = "Reject",
					FontSize = Device.RuntimePlatform == Device.Android ? 9 : 11,
					HeightRequest = 42,
					WidthRequest = 85,
					CornerRadius = 3,
					BorderColor = Color.Gray,
					BorderWidth = 0,
					BackgroundColor = Color.FromHex("FF3232"),
					TextColor = Color.White
				};
				masterArea.Children.Add(rejectButton);
				// Pressing the button runs the item's RejectItem command.
				rejectButton.SetBinding(Button.CommandProperty, "RejectItem");
				content.Children.Add(masterArea, 0, 5);

				//  Divider.
				var divider = new BoxView
				{
					HeightRequest = 1,
					VerticalOptions = LayoutOptions.End,
					Margin = new Thickness(5, 0)
				};
				divider.SetBinding(Grid.BackgroundColorProperty, "DividerColour");
				// The divider is 1 unit high and aligned to the end of row 5, so it draws a line
				// along the bottom of the row beneath the name and strips.
				content.Children.Add(divider, 0, 5);

				// The grid becomes the cell's view only after all of its children and bindings are
				// in place.
				View = content;
			} catch (Exception ex) {
				ex.ToString ();
			}
		}
	}
}
