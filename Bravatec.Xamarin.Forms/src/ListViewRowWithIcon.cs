/*
 * Builds a list cell whose row shows a cached icon beside a two-row grid of title and description
 * labels, with a one-unit divider at the bottom. All content comes from bindings on the cell's
 * BindingContext: IconUrl, TitleText, DescriptionText, TextColour, BackgroundColour and
 * DividerColour. RightIcon is a bindable View; when it changes, HandleCellProperyChanged swaps the
 * old view out of RowStack and appends the new one after the icon and text. Changes raised while
 * RowStack is still null are ignored by the handler.
 */
using FFImageLoading.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using System.Linq.Expressions;

namespace Bravatec.Xamarin.Forms
{
    public class ListViewRowWithIcon : ViewCell
	{
		/// <summary>
		/// Used both as the icon's requested width and height and as its downsample size, so the
		/// decoded bitmap stays near the 38-unit box it is drawn in.
		/// </summary>
		public const int IconSize = 38;

		public static readonly BindableProperty RightIconProperty = BindableProperty.Create(
			propertyName: "RightIcon",
			returnType: typeof(View),
			declaringType: typeof(ListViewRowWithIcon),
			defaultValue: default(View),
			defaultBindingMode: BindingMode.TwoWay,
			propertyChanged: HandleCellProperyChanged);

		/// <summary>
		/// Sets the right icon dynamically.
		/// </summary>
		public View RightIcon
		{
			get { return (View)GetValue(RightIconProperty); }
			set { SetValue(RightIconProperty, value); }
		}
		public StackLayout RowStack { get; set; }

		public ListViewRowWithIcon()
		{
			var mainGrid = new Grid { };
			// Binds RightIcon to a RightIcon member of the BindingContext, so a context exposing a
			// View of that name drives HandleCellProperyChanged.
			this.SetBinding(RightIconProperty, nameof(RightIcon));

			var iconImage = new CachedImage()
			{
				HorizontalOptions = LayoutOptions.Start,
				DownsampleWidth = IconSize,
				DownsampleHeight = IconSize,
				DownsampleToViewSize = true
			};
			iconImage.SetBinding(CachedImage.SourceProperty, new Binding("IconUrl"));
			iconImage.WidthRequest = iconImage.HeightRequest = IconSize;

			var rowGrid = new Grid()
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.Center,
				RowSpacing = 0,
			};
			var titleLabel = new Label()
			{
				TextColor = Color.Black,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				FontSize = 13,
				LineBreakMode = LineBreakMode.TailTruncation,
			};
			titleLabel.SetBinding(Label.TextProperty, "TitleText");
			titleLabel.SetBinding(Label.TextColorProperty, "TextColour");
            var descriptionText = new Label()
			{
				TextColor = Color.Black,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				FontSize = 10,
				LineBreakMode = LineBreakMode.TailTruncation,
			};
			descriptionText.SetBinding(Label.TextProperty, "DescriptionText");
			descriptionText.SetBinding(Label.TextColorProperty, "TextColour");
            // The first grid row has a fixed height for the title, 25 on Android and 15 elsewhere;
            // the second row takes the remaining space for the description.
            var rowHeightValue = Device.OS == TargetPlatform.Android ? 25 : 15;
			rowGrid.RowDefinitions.Add(new RowDefinition()
			{
				Height = new GridLength(rowHeightValue, GridUnitType.Absolute)
			});
			rowGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
			// With no coordinates the title lands in column 0, row 0, while the description is
			// placed in column 0, row 1.
			rowGrid.Children.Add(titleLabel);
			rowGrid.Children.Add(descriptionText, 0, 1);

			// The icon comes first and the text grid second; any RightIcon view is appended after
			// both by the handler.
			this.RowStack = new StackLayout()
			{
				Orientation = StackOrientation.Horizontal,
				Children = { iconImage, rowGrid },
			};
			RowStack.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColour"));

			// The divider shares the main grid's single cell with RowStack and is pushed to the
			// bottom by VerticalOptions End, so it draws a 1-unit line over the row's bottom edge.
			mainGrid.Children.Add(RowStack);
			var divider = new BoxView()
			{
				HeightRequest = 1,
				VerticalOptions = LayoutOptions.End
			};
			divider.SetBinding(VisualElement.BackgroundColorProperty, "DividerColour");
			mainGrid.Children.Add(divider);
			this.View = mainGrid;
		}

		/// <summary>
		/// Removes the old view when it is still in RowStack, then adds any new view, so a replaced
		/// view gives way to the new one. Any exception is swallowed.
		/// </summary>
		static void HandleCellProperyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			// Example: changing RightIcon from view A to view B removes A if RowStack still holds
			// it, then adds B at the end; setting it to null only removes A, and a non-View value
			// is never added.
			try
			{
				// A bindable that is not a ListViewRowWithIcon makes this cast throw, which the
				// empty catch absorbs.
				var cell = (ListViewRowWithIcon)bindable;
				if (cell == null || cell?.RowStack == null)
					return;
				if (oldValue == null && newValue == null)
					return;
				// The Contains check skips removal when the old view is no longer a child of
				// RowStack.
				if (oldValue is View && cell.RowStack.Children.Contains((View)oldValue))
				{
					cell.RowStack.Children.Remove((View)oldValue);
				}
				if (newValue is View)
				{
					cell.RowStack.Children.Add((View)newValue);
				}
			}
			catch
			{
				//In case the binded property value doesnt match and fails
			}
		}

	}
}
