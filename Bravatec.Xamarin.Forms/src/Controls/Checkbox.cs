/*
 * Shows a tappable image that toggles between embedded checked and unchecked pictures. IsChecked
 * is a two-way bindable property, and its change callback swaps the image whatever sets the value.
 * A tap flips IsChecked and then raises OnCheckChanged with the new state.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms.Controls
{
    /// <summary>
    /// Class was created to not force using Buttons due to inconsistent behaivior when attempting to read button state.
    /// </summary>
    public class Checkbox : Image
    {

        /// <summary>
        /// The default of false matches the unchecked image the constructor sets. The callback runs
        /// only when the value really changes.
        /// </summary>
        public static BindableProperty IsCheckedProperty = BindableProperty.Create("IsChecked", typeof(bool), typeof(Checkbox), false, BindingMode.TwoWay, propertyChanged: OnIsCheckedChanged);
        public static BindableProperty CheckedCommandProperty = BindableProperty.Create("CheckedCommand", typeof(ICommand), typeof(Checkbox), null);
        public static BindableProperty CheckedCommandParameterProperty = BindableProperty.Create("CheckedCommandParameter", typeof(object), typeof(Checkbox), null);

        public event EventHandler OnCheckChanged;

        public object CheckedCommandParameter
        {
            get { return GetValue(CheckedCommandParameterProperty); }
            set { SetValue(CheckedCommandParameterProperty, value); }
        }

        public ICommand CheckedCommand
        {
            get { return (ICommand)GetValue(CheckedCommandProperty); }
            set { SetValue(CheckedCommandProperty, value); }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so both sources exist by the time
        /// the constructor assigns Source.
        /// </summary>
        readonly ImageSource CheckedImageSource = ImageSource.FromResource("Bravatec.Xamarin.Forms.Images.checkedCheckbox.png");
        readonly ImageSource UncheckedImageSource = ImageSource.FromResource("Bravatec.Xamarin.Forms.Images.uncheckedCheckbox.png");

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Swaps the image whenever the value changes, through the setter, SetValue or a binding.
        /// </summary>
        static void OnIsCheckedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var checkbox = (Checkbox)bindable;
            checkbox.Source = (bool)newValue ? checkbox.CheckedImageSource : checkbox.UncheckedImageSource;
        }

        public Checkbox()
        {
            // Set here because the default false never triggers OnIsCheckedChanged, so the image
            // would otherwise stay empty.
            Source = UncheckedImageSource;
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // The value flips before the event fires, so handlers read the new state.
                    IsChecked = !IsChecked;
                    FireCheckChange();
                })
            });
        }

        /// <summary>
        /// In this code only a tap calls it. Setting IsChecked from code or a binding changes the
        /// image but raises no OnCheckChanged.
        /// </summary>
        public void FireCheckChange()
        {
            OnCheckChanged?.Invoke(this, new CheckChangedArgs() { IsChecked = IsChecked });
        }

        public class CheckChangedArgs : EventArgs
        {
            public bool IsChecked { get; set; }
        }
    }
}
