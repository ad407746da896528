using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
	/// <summary>
	/// Editor that re-measures itself whenever its text changes, so as the user types,
	/// the height of the control will expand or shrink to accommodate the user text.
	/// </summary>
	public class EditorAutoHeight : Editor
	{
		public EditorAutoHeight() : base()
		{     
			// default values
			BackgroundColor = Color.White;
			// Both colours are set together so typed text stays readable on the fixed white
			// background.
			TextColor = Color.Black;

			// Text changed event handler
			this.TextChanged += ((s, e) =>
			{
				// Invalidating the measure makes the parent layout ask for a new size, so the
				// editor grows or shrinks with the text instead of keeping its first height.
				InvalidateMeasure();
			});
		}
	}
}
