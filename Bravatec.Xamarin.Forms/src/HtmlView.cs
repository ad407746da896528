namespace Bravatec.Xamarin.Forms
{
    using Bravatec.Xamarin.Forms;
    using System;
    using System.Globalization;
    using System.Linq;
    using global::Xamarin.Forms;

    /// <summary>
    /// Creates an webview from <see cref="CustomWKWebView"/> for viewing html encoded text
    /// </summary>
    public class HtmlView : StackLayout
    {
        #region Class Variables
        /// <summary>
        /// the text we are displaying
        /// </summary>
        private string _Text;

        /// <summary>
        /// the text color
        /// </summary>
        private Color _TextColor;

        /// <summary>
        /// the font family we are using
        /// </summary>
        private string _FontFamily;

        /// <summary>
        /// the font size
        /// </summary>
        private double _FontSize;

        /// <summary>
        /// horizontal alignment
        /// </summary>
        private TextAlignment _HorizontalTextAlignment;

        /// <summary>
        /// vertical alighment
        /// </summary>
        private TextAlignment _VerticalTextAlignment;

        /// <summary>
        /// font attributes like bold etc
        /// </summary>
        private FontAttributes _FontAttributes;

        /// <summary>
        /// how do we need to deal with long text lines
        /// </summary>
        private LineBreakMode _LineBreakMode;
        #endregion

        #region Properties
        /// <summary>
        /// gets/sets the text we are displaying
        /// </summary>
        public string Text
        {
            // Text lives in TextProperty, whose change callback calls GenerateView(true); the other
            // setters call it without the flag, but GenerateView ignores the flag, so every setter
            // rebuilds the web view.
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// gets/sets the text color
        /// </summary>
        public Color TextColor
        {
            get { return this._TextColor; }
            set { this._TextColor = value; this.GenerateView(); }
        }

        /// <summary>
        /// gets/sets the font family
        /// </summary>
        public string FontFamily
        {
            get { return this._FontFamily; }
            set { this._FontFamily = value; this.GenerateView(); }
        }

        /// <summary>
        /// gets/sets the font size
        /// </summary>
        public double FontSize
        {
            get { return this._FontSize; }
            set { this._FontSize = value; this.GenerateView(); }
        }

        /// <summary>
        /// gets/sets the background color
        /// </summary>
        public new Color BackgroundColor
        {
            get { return base.BackgroundColor; }
            set { base.BackgroundColor = value; }
        }

        /// <summary>
        /// gets/sets the horizontal align
        /// </summary>
        public TextAlignment HorizontalTextAlignment
        {
            get { return this._HorizontalTextAlignment; }
            set { this._HorizontalTextAlignment = value; this.GenerateView(); }
        }

        /// <summary>
        /// gets/sets the vertical align
        /// </summary>
        public TextAlignment VerticalTextAlignment
        {
            get { return this._VerticalTextAlignment; }
            set { this._VerticalTextAlignment = value; this.GenerateView(); }
        }

        /// <summary>
        /// gets/sets the font attributes like bold
        /// </summary>
        public FontAttributes FontAttributes
        {
            get { return this._FontAttributes; }
            set { this._FontAttributes = value; this.GenerateView(); }
        }

        /// <summary>
        /// gets/sets the line break mode
        /// </summary>
        public LineBreakMode LineBreakMode
        {
            get { return this._LineBreakMode; }
            set { this._LineBreakMode = value; this.GenerateView(); }
        }

        /// <summary>
        /// The layout's own HeightRequest (-1, automatic, by default), which also sizes the inner
        /// web view; OnPropertyChanged rebuilds the view when it or BackgroundColor changes.
        /// </summary>
        public new double HeightRequest
        {
            get { return base.HeightRequest; }
            set { base.HeightRequest = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Instantiates a new instance of <see cref="HtmlView"/>
        /// </summary>
        /// <param name="text">The text we are displaying</param>
        /// <param name="textColor">The text color</param>
        /// <param name="fontFamily">The font family we are using</param>
        /// <param name="fontSize">The font size</param>
        /// <param name="backgroundColor">background color</param>
        /// <param name="horizonalAlign">horizontal alignment</param>
        /// <param name="verticalAlign">vertical alignment</param>
        /// <param name="fontAttributes">font attributes like bold etc</param>
        /// <param name="lineBreakMode">how do we need to deal with long text lines</param>
        public HtmlView(
               string text = null,
               Color? textColor = null,
               string fontFamily = default(string),
               double? fontSize = null,
               Color? backgroundColor = null,
               TextAlignment? horizonalAlign = null,
               TextAlignment? verticalAlign = null,
               FontAttributes? fontAttributes = null,
               LineBreakMode? lineBreakMode = null)
        {
            // Null text is stored as an empty string, so GenerateView does not return early and a
            // web view is always built.
            this.Text = text ?? string.Empty;
            this._TextColor = textColor ?? Color.Black;
            this._FontFamily = fontFamily;
            // With no font size given, it takes the default size of a freshly made Label.
            this._FontSize = fontSize ?? new Label().FontSize;
            this.BackgroundColor = backgroundColor ?? Color.White;
            this._HorizontalTextAlignment = horizonalAlign ?? TextAlignment.Start;
            this._VerticalTextAlignment = verticalAlign ?? TextAlignment.Start;
            this._FontAttributes = fontAttributes ?? FontAttributes.None;
            // Text colour, font, size, horizontal alignment and font attributes reach the HTML as
            // the body style; vertical alignment and line break settings are stored but not applied.
            this._LineBreakMode = lineBreakMode ?? LineBreakMode.NoWrap;

            this.GenerateView(true);
        }

        /// <summary>
        /// Instantiates a new instance of <see cref="HtmlView"/>
        /// </summary>
        public HtmlView()
        {
            // The parameterless constructor leaves _Text null, so this call returns early and
            // nothing is shown until Text is set.
            this.GenerateView(true);
        }
        #endregion

        #region Methods
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == HeightRequestProperty.PropertyName || propertyName == BackgroundColorProperty.PropertyName) { this.GenerateView(); }
        }

        /// <summary>
        /// the text settings as the body style, ahead of the html so that its own styles still win
        /// </summary>
        private string TextStyle()
        {
            var style = "text-align:" + this._HorizontalTextAlignment.ToString().ToLower() + ";";
            if (!this._TextColor.IsDefault)
            {
                style += string.Format(CultureInfo.InvariantCulture, "color:rgba({0:0},{1:0},{2:0},{3});",
                    this._TextColor.R * 255, this._TextColor.G * 255, this._TextColor.B * 255, this._TextColor.A);
            }
            if (this._FontFamily != null) { style += "font-family:" + this._FontFamily + ";"; }
            if (this._FontSize > 0) { style += string.Format(CultureInfo.InvariantCulture, "font-size:{0}px;", this._FontSize); }
            if (this._FontAttributes.HasFlag(FontAttributes.Bold)) { style += "font-weight:bold;"; }
            if (this._FontAttributes.HasFlag(FontAttributes.Italic)) { style += "font-style:italic;"; }
            return "<style>body{" + style + "}</style>";
        }

        /// <summary>
        /// generates the web view displaying the html text
        /// </summary>
        private void GenerateView(bool reloadHtml = false)
        {
            //if its not case we end up with a null reference exception because _Text is being re-set when it is constructing
            if (this._Text == null) { return; }

            //remove the escaped carriage returns
            this._Text = this._Text.Replace("\\u000d", "");

            //clear all children
            this.Children.Clear();
            //rebuild the children
            this.Children.Add(new CustomWKWebView
            {
                Source = new HtmlWebViewSource
                {
                    Html = this.TextStyle() + this._Text,
                },
                WidthRequest = 200,
                HeightRequest = this.HeightRequest,
                BackgroundColor = this.BackgroundColor,
            });
        }
        #endregion

        #region Binding Properties
        /// <summary>
        /// the html text to display
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            "Text",
            typeof(string),
            typeof(HtmlView),
            default(string),
            BindingMode.TwoWay,
            propertyChanged: (BindableObject bindable, object oldValue, object newValue) =>
            {
                var view = (HtmlView)bindable;
                view._Text = (string)newValue;
                view.GenerateView(true);
            });
        #endregion
    }
}
