namespace Bravatec.Xamarin.Forms
{
    using global::Xamarin.Forms;
    using System;

    /// <summary>
    /// Used to create a page of a particular base design from the common template core by default.
    /// </summary>
    public class CorePage : ContentPage
    {
        #region Binding Properties

        /// <summary>
        /// The back button action attached to this page
        /// </summary>
        public Action CustomBackButtonAction { get; set; }

        /// <summary>
        /// The declaring type is given as ContentPage, not CorePage. TwoWay mode lets a binding
        /// also receive values set on the page.
        /// </summary>
        public static readonly BindableProperty EnableBackButtonOverrideProperty = BindableProperty.Create(
            "EnableBackButtonOverride",
            typeof(bool),
            typeof(ContentPage),
            false,
            BindingMode.TwoWay,
            null,
            null,
            null,
            null);

        /// <summary>
        /// Should we override the currently attached back button 
        /// </summary>
        public bool EnableBackButtonOverride
        {
            // The value defaults to false, so the override stays off unless it is set.
            get { return (bool)this.GetValue(EnableBackButtonOverrideProperty); }
            set { this.SetValue(EnableBackButtonOverrideProperty, value); }
        }

        /// <summary>
        /// The property is registered under the name "ShowHint", but the field is named
        /// ShowHintOverrideProperty.
        /// </summary>
        public static readonly BindableProperty ShowHintOverrideProperty = BindableProperty.Create(
            "ShowHint",
            typeof(bool),
            typeof(ContentPage),
            false,
            BindingMode.TwoWay,
            null,
            null,
            null,
            null);

        /// <summary>
        /// Should we show the hint
        /// </summary>
        public bool ShowHint
        {
            // The value defaults to false.
            get { return (bool)this.GetValue(ShowHintOverrideProperty); }
            set { this.SetValue(ShowHintOverrideProperty, value); }
        }
        #endregion
    }
}
