/*
 * Holds the settings that one branded app reads for its look and behaviour. Static members choose
 * the web service address and hold the API keys, and every instance and caller sees them.
 * Per-instance members hold colours, text sizes, texts, lists and flags, and each backing field
 * starts with a default, so a new instance is already a complete theme and callers only override
 * what differs. A few getters work out their value on every read: the rota row colours, the input
 * text and placeholder colours and the notification radius fall back to other properties while
 * their own nullable field is null, and the version label joins a prefix to the device's app
 * version. No setter rejects or clamps a value.
 */
using Bravatec.Xamarin.Forms.Menu;
using FFImageLoading.Forms;
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Bravatec.Xamarin.Forms
{
    /// <summary>
    /// Holds one branded app's look and settings. Service addresses and login keys are static and
    /// shared by every instance; colours, sizes and texts are per instance.
    /// </summary>
    public class Options
    {
        /// <summary>
        /// The production address. WebserviceUrl returns it whenever
        /// ForceCustomWebserviceInProduction is false, and also when the flag is true but no custom
        /// address is stored.
        /// </summary>
        private const string _liveWebserivceUrl = "https://services.portal.example/MobileDataAccess/Service1.svc/";
        /// <summary>
        /// Only the UseTestWebservice setter writes this constant into the custom address field,
        /// and WebserviceUrl hands it out only while ForceCustomWebserviceInProduction is also
        /// true.
        /// </summary>
        private const string _testWebserivceUrl = "https://servicesdev.portal.example/MobileDataAccess/Service1.svc/";

        /// <summary>
        /// Static, so one value serves the whole app. Besides a direct set, the
        /// ForceCustomWebserviceInProduction setter can turn it on. Nothing in this class turns it
        /// back off.
        /// </summary>
        public static bool DebugWebserviceCalls { get; set; } = false;

        /// <summary>
        /// Static, so a change here is seen by every Options instance and by any code that reads
        /// the address. The getter reads the force flag and the custom address field at call time,
        /// so the result changes as soon as either changes.
        /// </summary>
        public static string WebserviceUrl
        {
            get
            {
                // Returns the custom address only when ForceCustomWebserviceInProduction is on and
                // a custom address has been set; otherwise the live address is returned, even when
                // UseTestWebservice is true.
                return (ForceCustomWebserviceInProduction && (_customWebserivceUrl != null)) ? _customWebserivceUrl : _liveWebserivceUrl;
            }
            // Setting this stores a custom address and never replaces the live one directly.
            // Setting null clears it, which also makes UseTestWebservice read false.
            set
            {
                // Any string is stored with no format check, and once the force flag is on the
                // getter returns it exactly as given.
                _customWebserivceUrl = value;
            }
        }

        /// <summary>
        /// Null means no custom address. This single field sits behind the WebserviceUrl setter and
        /// both sides of UseTestWebservice, so whichever of them was set last decides its value.
        /// </summary>
        private static string _customWebserivceUrl = null;

        /// <summary>
        /// Starts false, so a fresh process talks to the live address until the app opts in to the
        /// custom one.
        /// </summary>
        private static bool _forceCustomWebserviceInProduction = false;

        /// <summary>
        /// A static switch that lets a stored custom address take effect. For example, setting
        /// UseTestWebservice to true and then this to true makes WebserviceUrl return the test
        /// address and turns DebugWebserviceCalls on. Doing it in the other order gives the same
        /// address and the same debug flag.
        /// </summary>
        public static bool ForceCustomWebserviceInProduction
        {
            get
            {
                return _forceCustomWebserviceInProduction;
            }
            set
            {
                // Debug logging is switched on only on the false-to-true change. Turning the flag
                // off leaves DebugWebserviceCalls as it was.
                if (value && !_forceCustomWebserviceInProduction)
                {
                    // The condition already requires value to be true, so this line always assigns
                    // true.
                    DebugWebserviceCalls = value;
                }
                // The stored flag changes only after the old value has been compared above.
                // Assigning first would hide the false-to-true change, and debug logging would
                // never switch on.
                _forceCustomWebserviceInProduction = value;
            }
        }

        /// <summary>
        /// Static and derived, with no field of its own. After WebserviceUrl is set to any other
        /// address, this reads false even while that address is in use.
        /// </summary>
        public static bool UseTestWebservice
        {
            // True only while the custom address is exactly the test address. Any other custom
            // address makes this false.
            get
            {
                // The == operator on strings compares content, so a custom address typed with the
                // same characters as the test constant also reads true here.
                return _customWebserivceUrl == _testWebserivceUrl;
            }
            set
            {
                // This shares the same field as the WebserviceUrl setter. Setting false clears any
                // custom address, not just the test one.
                _customWebserivceUrl = value ? _testWebserivceUrl : null;
            }
        }

        /// <summary>
        /// Defaults to 10 when the app sets nothing.
        /// </summary>
        public int ApplicationId { get { return i_ApplicationId; } set { i_ApplicationId = value; } } int i_ApplicationId = 10; 

        /// <summary>
        /// Static with no initialiser, so it is null until the app assigns it. Every instance
        /// shares the one value.
        /// </summary>
        public static string ApplicationKey { get; set; }
        /// <summary>
        /// Static like ApplicationKey and likewise null until assigned.
        /// </summary>
        public static string ApplicationSecret { get; set; }

        /// <summary>
        /// Static, so replacing it changes the base address for every instance at once. It starts
        /// set, unlike the key and secret.
        /// </summary>
        public static Uri BravatecApiBaseUrl { get; set; } = new Uri("https://api.portal.example");

        /// <summary>
        /// Has no initialiser, so it stays null until the app assigns it.
        /// </summary>
        public Uri iCloudUrl { get; set; }

        /// <summary>
        /// Plain wrapper. VersionLabelText puts this text in front of the version on every read.
        /// </summary>
        public string VersionLabelTextPrefix
        {
            get
            {
                return _versionLabelTextPrefix;
            }
            set
            {
                _versionLabelTextPrefix = value;
            }
        }

        /// <summary>
        /// Starts empty, so the label shows the version text alone until a prefix is set.
        /// </summary>
        private string _versionLabelTextPrefix = "";

        /// <summary>
        /// Switches VersionLabelText between reading the device and using the stored fallback text.
        /// </summary>
        public bool UseAppVersionForLabel
        {
            get
            {
                return _useAppVersionForLabel;
            }
            set
            {
                _useAppVersionForLabel = value;
            }
        }

        /// <summary>
        /// Starts true, so the device version is tried before the stored text is used.
        /// </summary>
        private bool _useAppVersionForLabel = true;

        /// <summary>
        /// Reads the device's app version when UseAppVersionForLabel is on. If that lookup throws
        /// or gives null, the stored text is used instead, so the label is never left without a
        /// version part.
        /// </summary>
        public string VersionLabelText
        {
            // Nothing is cached, so every read asks the device again and rebuilds the string.
            get
            {
                // Starts from the stored fallback, which is the final result whenever the flag is
                // off.
                string appVersion = s_VersionLabelText;

                // When the flag is false the device is never queried. For example, with no prefix
                // and the default fallback, the label reads "Version 0.01-DEV".
                if (UseAppVersionForLabel)
                {
                    // Only the device read is inside the try, and any exception type is swallowed.
                    // appVersion keeps its earlier fallback value in that case.
                    try
                    {
                        // CrossDeviceInfo can throw when no platform implementation is registered.
                        // The empty catch keeps the fallback text in that case.
                        appVersion = CrossDeviceInfo.Current?.AppVersion;
                    }
                    catch { }
                }

                // The prefix is always prepended, and it defaults to empty. For example, prefix
                // "v" with app version "2.3" gives "v2.3".
                return VersionLabelTextPrefix + (appVersion ?? s_VersionLabelText);
            }
            // Sets only the fallback text. While UseAppVersionForLabel is true, this text shows
            // only when the device version cannot be read.
            set
            {
                s_VersionLabelText = value;
            }
        }

        /// <summary>
        /// The default fallback text. It is shown when the flag is off or the device version cannot
        /// be read.
        /// </summary>
        private string s_VersionLabelText = "Version 0.01-DEV";

        /// <summary>
        /// A plain wrapper. Nothing here checks that the string names an image that exists.
        /// </summary>
        public string BackgroundImage
        {
            get
            {
                return s_BackgroundImage;
            }
            set
            {
                s_BackgroundImage = value;
            }
        }

        /// <summary>
        /// No initialiser, so it is null until set. LoginBackgroundImage below behaves the same
        /// way.
        /// </summary>
        private string s_BackgroundImage;

        public string LoginBackgroundImage
        {
            get
            {
                return s_LoginBackgroundImage;
            }
            set
            {
                s_LoginBackgroundImage = value;
            }
        }

        private string s_LoginBackgroundImage;

        /// <summary>
        /// Any string is accepted and stored as given.
        /// </summary>
        public string TextFamily 
        { 
            get
            {
                return s_TextFamily;
            }
            set
            {
                s_TextFamily = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string s_TextFamily = "";

        /// <summary>
        /// The four text sizes default to 14, 15, 18 and 20, running from small to large. No check
        /// keeps that order when they are changed.
        /// </summary>
        public double SmallTextSize
        {
            get
            {
                return d_SmallTextSize;
            }
            set
            {
                d_SmallTextSize = value;
            }
        }

        private double d_SmallTextSize = 14;

        public double PrimaryTextSize
        {
            get
            {
                return d_PrimaryTextSize;
            }
            set
            {
                d_PrimaryTextSize = value;
            }
        }

        private double d_PrimaryTextSize = 15;

        public double SecondaryTextSize
        {
            get
            {
                return d_SecondaryTextSize;
            }
            set
            {
                d_SecondaryTextSize = value;
            }
        }

        private double d_SecondaryTextSize = 18;

        public double LargeTextSize
        {
            get
            {
                return d_LargeTextSize;
            }
            set
            {
                d_LargeTextSize = value;
            }
        }

        private double d_LargeTextSize = 20;

        /// <summary>
        /// The top bar colours are independent of PathwayNavBarColor and PublicNavBarTextColour
        /// further down. Changing one doesn't change the others.
        /// </summary>
        public Color NavBarBackground
        {
            get
            {
                return c_NavBarBackground;
            }
            set
            {
                c_NavBarBackground = value;
            }
        }

        /// <summary>
        /// Xamarin.Forms Color.FromRgb takes whole numbers from 0 to 255 for each channel.
        /// </summary>
        private Color c_NavBarBackground = Color.FromRgb(21, 41, 53);

        public Color NavBarText
        {
            get
            {
                return c_NavBarText;
            }
            set
            {
                c_NavBarText = value;
            }
        }

        private Color c_NavBarText = Color.White;

        public Color Primary
        {
            get
            {
                return c_Primary;
            }
            set
            {
                c_Primary = value;
            }
        }

        /// <summary>
        /// Primary, MainMenuBackground and LoginHeaderBackground share the same orange default, but
        /// each has its own field. Changing Primary leaves the other two orange.
        /// </summary>
        private Color c_Primary = Color.FromRgb(255, 160, 0);

        public Color TextOnPrimary
        {
            get
            {
                return c_TextOnPrimary;
            }
            set
            {
                c_TextOnPrimary = value;
            }
        }

        private Color c_TextOnPrimary = Color.White;

        public Color PageBackground
        {
            get
            {
                return c_PageBackground;
            }
            set
            {
                c_PageBackground = value;
            }
        }

        private Color c_PageBackground = Color.White;

        public Color FooterBackground
        {
            get
            {
                return c_FooterBackground;
            }
            set
            {
                c_FooterBackground = value;
            }
        }

        /// <summary>
        /// These channel values give the same colour as Color.White, written as numbers.
        /// </summary>
        private Color c_FooterBackground = Color.FromRgb(255, 255, 255);

        public Color MainMenuBackground
        {
            get
            {
                return c_MainMenuBackground;
            }
            set
            {
                c_MainMenuBackground = value;
            }
        }

        /// <summary>
        /// Starts equal to Primary's default but does not follow Primary.
        /// </summary>
        private Color c_MainMenuBackground = Color.FromRgb(255, 160, 0);

        public Color BehindMenuButtonBackground
        {
            get
            {
                return c_BehindMenuButtonBackground;
            }
            set
            {
                c_BehindMenuButtonBackground = value;
            }
        }

        private Color c_BehindMenuButtonBackground = Color.FromRgb(255, 255, 255);

        public Color LoginPageBackground
        {
            get
            {
                return c_LoginPageBackground;
            }
            set
            {
                c_LoginPageBackground = value;
            }
        }

        private Color c_LoginPageBackground = Color.FromRgb(255, 255, 255);

        public Color LoginEntryBackground
        {
            get
            {
                return c_LoginEntryBackground;
            }
            set
            {
                c_LoginEntryBackground = value;
            }
        }

        private Color c_LoginEntryBackground = Color.FromRgb(255, 255, 255);

        public double LoginEntryHeight
        {
            get
            {
                return d_LoginEntryHeight;
            }
            set
            {
                d_LoginEntryHeight = value;
            }
        }

        private double d_LoginEntryHeight = 30;

        /// <summary>
        /// The login frame settings default to no frame, a gray border and a radius of 2. The
        /// border colour and radius are stored even while FrameLoginFields is false.
        /// </summary>
        public bool FrameLoginFields { get; set; } = false;
        public Color LoginFrameBorderColor { get; set; } = Color.Gray;
        public int LoginFrameCornerRadius { get; set; } = 2;

        public Color SearchBackground
        {
            get
            {
                return c_SearchBackground;
            }
            set
            {
                c_SearchBackground = value;
            }
        }

        private Color c_SearchBackground = Color.FromRgb(255, 255, 255);

        public Color SearchBar
        {
            get
            {
                return c_SearchBar;
            }
            set
            {
                c_SearchBar = value;
            }
        }

        /// <summary>
        /// A light grey by default, separate from SearchBackground, which starts white.
        /// </summary>
        private Color c_SearchBar = Color.FromRgb(245, 245, 245);

        public Color LightText
        {
            get
            {
                return c_LightText;
            }
            set
            {
                c_LightText = value;
            }
        }

        private Color c_LightText = Color.FromRgb(255, 255, 255);

        public Color DarkText
        {
            get
            {
                return c_DarkText;
            }
            set
            {
                c_DarkText = value;
            }
        }

        private Color c_DarkText = Color.FromRgb(0, 0, 0);

        public Color AboutUsText
        {
            get
            {
                return c_AboutUsText;
            }
            set
            {
                c_AboutUsText = value;
            }
        }

        /// <summary>
        /// Built from a hex string, while most neighbours use RGB numbers. Both give an ordinary
        /// Color.
        /// </summary>
        private Color c_AboutUsText = Color.FromHex("4D4D4D");

        /// <summary>
        /// Its field is declared before the property, unlike most neighbours. It plays no part in
        /// the InputTextColor or InputPlaceholderColor fallbacks.
        /// </summary>
        private Color _inputBackgroundColor = Color.FromHex("F2F2F2");

        public Color InputBackgroundColor
        {
            get
            {
                return _inputBackgroundColor;
            }
            set
            {
                _inputBackgroundColor = value;
            }
        }

        /// <summary>
        /// Independent of InputPlaceholderColor further down. Setting one does not change the
        /// other.
        /// </summary>
        public Color PlaceholderTextColour
        {
            get
            {
                return c_PlaceholderTextColour;
            }
            set
            {
                c_PlaceholderTextColour = value;
            }
        }

        private Color c_PlaceholderTextColour = Color.FromRgb(182, 182, 182);

        /// <summary>
        /// The plain pair and the Android pair below supply the fallbacks for
        /// AlternatingRowBackgroundRota1 and AlternatingRowBackgroundRota2.
        /// </summary>
        public Color AlternatingRowBackground1
        {
            get
            {
                return c_AlternatingRowBackground1;
            }
            set
            {
                c_AlternatingRowBackground1 = value;
            }
        }

        private Color c_AlternatingRowBackground1 = Color.FromRgb(233, 233, 233);

        public Color AlternatingRowBackground2
        {
            get
            {
                return c_AlternatingRowBackground2;
            }
            set
            {
                c_AlternatingRowBackground2 = value;
            }
        }

        private Color c_AlternatingRowBackground2 = Color.FromRgb(245, 245, 245);

        /// <summary>
        /// Read by the rota getters only when Device.RuntimePlatform is Android.
        /// </summary>
        public Color AlternatingRowBackground1Android
        {
            get
            {
                return c_AlternatingRowBackground1Android;
            }
            set
            {
                c_AlternatingRowBackground1Android = value;
            }
        }

        private Color c_AlternatingRowBackground1Android = Color.FromRgb(204, 204, 204);

        public Color AlternatingRowBackground2Android
        {
            get
            {
                return c_AlternatingRowBackground2Android;
            }
            set
            {
                c_AlternatingRowBackground2Android = value;
            }
        }

        private Color c_AlternatingRowBackground2Android = Color.FromRgb(191, 191, 191);

        /// <summary>
        /// Null means no explicit colour. The property setter takes a non-nullable Color, so once
        /// assigned, this can't return to null through the property.
        /// </summary>
        private Color? _alternatingRowBackgroundRota1 = null;

        /// <summary>
        /// Example: on Android with nothing set, this returns (204, 204, 204); on any other
        /// platform it returns (233, 233, 233).
        /// </summary>
        public Color AlternatingRowBackgroundRota1
        {
            get
            {
                // An explicit value wins. Otherwise the Android or default row colour is chosen on
                // every read, so later changes to those properties still take effect.
                return _alternatingRowBackgroundRota1 ?? (Device.RuntimePlatform == Device.Android ? AlternatingRowBackground1Android : AlternatingRowBackground1);
            }
            set
            {
                _alternatingRowBackgroundRota1 = value;
            }
        }

        private Color? _alternatingRowBackgroundRota2 = null;

        /// <summary>
        /// Example: on Android with nothing set, this returns (191, 191, 191); elsewhere it returns
        /// (245, 245, 245).
        /// </summary>
        public Color AlternatingRowBackgroundRota2
        {
            get
            {
                // Uses the same fallback order as AlternatingRowBackgroundRota1, drawing on the
                // second-row colours.
                return _alternatingRowBackgroundRota2 ?? (Device.RuntimePlatform == Device.Android ? AlternatingRowBackground2Android : AlternatingRowBackground2);
            }
            set
            {
                _alternatingRowBackgroundRota2 = value;
            }
        }

        /// <summary>
        /// Not part of the rota fallback chain, and has no Android variant.
        /// </summary>
        public Color AlternatingRowBackgroundLighter
        {
            get
            {
                return c_AlternatingRowBackgroundLighter;
            }
            set
            {
                c_AlternatingRowBackgroundLighter = value;
            }
        }

        private Color c_AlternatingRowBackgroundLighter = Color.FromRgb(242, 242, 242);

        public Color HighlightBackground
        {
            get
            {
                return c_HighlightBackground;
            }
            set
            {
                c_HighlightBackground = value;
            }
        }

        /// <summary>
        /// A light orange default, separate from Primary.
        /// </summary>
        private Color c_HighlightBackground = Color.FromRgb(255, 218, 154);

        /// <summary>
        /// ButtonBackground, MainButtonBackground and SurveyButtonBackground all default to the
        /// same blue, but each is stored on its own.
        /// </summary>
        public Color ButtonBackground
        {
            get
            {
                return c_ButtonBackground;
            }
            set
            {
                c_ButtonBackground = value;
            }
        }

        private Color c_ButtonBackground = Color.FromRgb(0, 124, 179);

        public Color ButtonAlternativeBackground
        {
            get
            {
                return c_ButtonAlternativeBackground;
            }
            set
            {
                c_ButtonAlternativeBackground = value;
            }
        }

        /// <summary>
        /// A lighter blue than ButtonBackground by default.
        /// </summary>
        private Color c_ButtonAlternativeBackground = Color.FromRgb(0, 173, 230);

        public Color ButtonText
        {
            get
            {
                return c_ButtonText;
            }
            set
            {
                c_ButtonText = value;
            }
        }

        private Color c_ButtonText = Color.FromRgb(255, 255, 255);

        public Color MainButtonBackground
        {
            get
            {
                return c_MainButtonBackground;
            }
            set
            {
                c_MainButtonBackground = value;
            }
        }

        private Color c_MainButtonBackground = Color.FromRgb(0, 124, 179);

        public Color SurveyButtonBackground
        {
            get
            {
                return c_SurveyButtonBackground;
            }
            set
            {
                c_SurveyButtonBackground = value;
            }
        }

        private Color c_SurveyButtonBackground = Color.FromRgb(0, 124, 179);

        public Color MainButtonText
        {
            get
            {
                return c_MainButtonText;
            }
            set
            {
                c_MainButtonText = value;
            }
        }

        private Color c_MainButtonText = Color.FromRgb(255, 255, 255);

        /// <summary>
        /// The grey defaults are 210 for LightGrey, 194 for DarkGrey and 102 for DarkerGrey, so the
        /// first two are close in shade.
        /// </summary>
        public Color LightGrey
        {
            get
            {
                return c_LightGrey;
            }
            set
            {
                c_LightGrey = value;
            }
        }

        private Color c_LightGrey = Color.FromRgb(210, 210, 210);

        public Color DarkGrey
        {
            get
            {
                return c_DarkGrey;
            }
            set
            {
                c_DarkGrey = value;
            }
        }

        private Color c_DarkGrey = Color.FromRgb(194, 194, 194);

        public Color DarkerGrey
        {
            get
            {
                return c_DarkerGrey;
            }
            set
            {
                c_DarkerGrey = value;
            }
        }

        private Color c_DarkerGrey = Color.FromRgb(102, 102, 102);

        public Color VideoTitleBackground
        {
            get
            {
                return c_VideoTitleBackground;
            }
            set
            {
                c_VideoTitleBackground = value;
            }
        }

        /// <summary>
        /// VideoTitleBackground and TabBackground share this grey default but are separate fields.
        /// </summary>
        private Color c_VideoTitleBackground = Color.FromRgb(115, 115, 115);

        public Color TabBackground
        {
            get
            {
                return c_TabBackground;
            }
            set
            {
                c_TabBackground = value;
            }
        }

        private Color c_TabBackground = Color.FromRgb(115, 115, 115);

        public Color TabText
        {
            get
            {
                return c_TabText;
            }
            set
            {
                c_TabText = value;
            }
        }

        private Color c_TabText = Color.FromRgb(255, 255, 255);

        public Color SelectedTabBackground
        {
            get
            {
                return c_SelectedTabBackground;
            }
            set
            {
                c_SelectedTabBackground = value;
            }
        }

        /// <summary>
        /// The selected tab colours are set apart from the plain tab colours. Both text colours
        /// start white.
        /// </summary>
        private Color c_SelectedTabBackground = Color.FromRgb(200, 200, 200);

        public Color SelectedTabText
        {
            get
            {
                return c_SelectedTabText;
            }
            set
            {
                c_SelectedTabText = value;
            }
        }

        private Color c_SelectedTabText = Color.FromRgb(255, 255, 255);

        /// <summary>
        /// Stored as a whole number with no range check.
        /// </summary>
        public int MainButtonBorders
        {
            get
            {
                return i_MainButtonBorders;
            }
            set
            {
                i_MainButtonBorders = value;
            }
        }

        /// <summary>
        /// No initialiser, so it starts at 0.
        /// </summary>
        private int i_MainButtonBorders;

        public Color MenuButtonBackground
        {
            get
            {
                return c_MenuButtonBackground;
            }
            set
            {
                c_MenuButtonBackground = value;
            }
        }

        /// <summary>
        /// The menu button colours have no link to MainMenuBackground.
        /// </summary>
        private Color c_MenuButtonBackground = Color.FromRgb(200, 200, 200);

        public Color MenuButtonText
        {
            get
            {
                return c_MenuButtonText;
            }
            set
            {
                c_MenuButtonText = value;
            }
        }

        private Color c_MenuButtonText = Color.FromRgb(255, 255, 255);

        public Color iOSEditorBackground
        {
            get
            {
                return c_iOSEditorBackground;
            }
            set
            {
                c_iOSEditorBackground = value;
            }
        }

        private Color c_iOSEditorBackground = Color.FromRgb(239, 239, 239);

        public Color SubMenuBackBar
        {
            get
            {
                return c_SubMenuBackBar;
            }
            set
            {
                c_SubMenuBackBar = value;
            }
        }

        /// <summary>
        /// A blue default distinct from ButtonBackground.
        /// </summary>
        private Color c_SubMenuBackBar = Color.FromRgb(57, 145, 207);

        public Color LoginHeaderBackground
        {
            get
            {
                return c_LoginHeaderBackground;
            }
            set
            {
                c_LoginHeaderBackground = value;
            }
        }

        private Color c_LoginHeaderBackground = Color.FromRgb(255, 160, 0);

        /// <summary>
        /// Read-only and fixed, so no theme can change it. It always gives Color.Transparent.
        /// </summary>
        public Color Transparent
        {
            get
            {
                return Color.Transparent;
            }
        }

        /// <summary>
        /// Read-only. It builds opaque black on every read and does not follow DarkText, even
        /// though both start black.
        /// </summary>
        public Color Black
        {
            get
            {
                return Color.FromRgb(0, 0, 0);
            }
        }

        /// <summary>
        /// Each instance creates its own MenuData, so instances never share menu data unless the
        /// same object is assigned to both.
        /// </summary>
        private MenuData _menuData = new MenuData();

        /// <summary>
        /// The setter can replace the object, null included. Nothing here guards against null.
        /// </summary>
        public MenuData MenuData
        {
            get
            {
                return _menuData;
            }
            set
            {
                _menuData = value;
            }
        }

        /// <summary>
        /// The field name differs from the property name. It starts false.
        /// </summary>
        private bool _forcedPasswordReset = false;

        public bool ForcePasswordReset
        {
            get
            {
                return _forcedPasswordReset;
            }
            set
            {
                _forcedPasswordReset = value;
            }
        }

        /// <summary>
        /// No initialiser, so it holds the default value of TextType until set.
        /// </summary>
        private TextType _menuTileTextType;

        public TextType MenuTileTextType
        {
            get
            {
                return _menuTileTextType;
            }
            set
            {
                _menuTileTextType = value;
            }
        }

        /// <summary>
        /// Holds a Type, not a page instance. It stays null until the app assigns it.
        /// </summary>
        private Type _initalPage = null;

        public Type InitalPage
        {
            get
            {
                return _initalPage;
            }
            set
            {
                _initalPage = value;
            }
        }

        /// <summary>
        /// Null means follow DarkText. Once set through the property, it can't be reset to null.
        /// </summary>
        private Color? _inputTextColor = null;

        /// <summary>
        /// Example: if DarkText is later changed to grey and this was never set, this reads grey
        /// too.
        /// </summary>
        public Color InputTextColor
        {
            get
            {
                // Follows DarkText until it is set explicitly.
                return _inputTextColor ?? DarkText;
            }
            set
            {
                _inputTextColor = value;
            }
        }

        /// <summary>
        /// Null means derive the colour from InputTextColor. Like the fields above, it can't be
        /// cleared through the property.
        /// </summary>
        private Color? _inputPlaceholderColor = null;

        /// <summary>
        /// This getter ends a fallback chain: the placeholder falls back to InputTextColor, which
        /// falls back to DarkText. With nothing set, changing DarkText changes all three.
        /// </summary>
        public Color InputPlaceholderColor
        {
            get
            {
                // Defaults to the input text colour at half its alpha. For example, opaque black
                // gives black at alpha 0.5.
                return _inputPlaceholderColor ?? InputTextColor.MultiplyAlpha(.5);
            }
            set
            {
                _inputPlaceholderColor = value;
            }
        }

        /// <summary>
        /// Starts false and is stored as given.
        /// </summary>
        private bool _forceInputOptions = false;

        public bool ForceInputOptions
        {
            get
            {
                return _forceInputOptions;
            }
            set
            {
                _forceInputOptions = value;
            }
        }

        /// <summary>
        /// Notification text starts white.
        /// </summary>
        private Color _notificationTextColor = Color.FromHex("FFFFFF");

        public Color NotificationTextColor
        {
            get
            {
                return _notificationTextColor;
            }
            set
            {
                _notificationTextColor = value;
            }
        }

        /// <summary>
        /// Red at 0.7 alpha by default. NotificationOpacity is held separately and starts at 1.
        /// </summary>
        private Color _notificationBackgroundColor = Color.FromRgba(255, 0, 0, 0.7f);

        public Color NotificationBackgroundColor
        {
            get
            {
                return _notificationBackgroundColor;
            }
            set
            {
                _notificationBackgroundColor = value;
            }
        }

        /// <summary>
        /// Starts transparent, and NotificationBorderWidth starts at 0.
        /// </summary>
        private Color _notificationBorderColor = Color.Transparent;

        public Color NotificationBorderColor
        {
            get
            {
                return _notificationBorderColor;
            }
            set
            {
                _notificationBorderColor = value;
            }
        }

        /// <summary>
        /// Null means derive the radius from NotificationSize. The setter takes a plain int, so
        /// once set, the radius no longer follows the size.
        /// </summary>
        private int? _notificationBorderRadius = null;

        public int NotificationBorderRadius
        {
            get
            {
                // Unless set, the radius is half the size, so the badge stays round. For example,
                // size 20 gives radius 10, and size 21 gives 10 because this is integer division.
                return _notificationBorderRadius ?? (NotificationSize == 0 ? 0 : NotificationSize / 2); // Default is to ensure circle if it's still default
            }
            set
            {
                _notificationBorderRadius = value;
            }
        }

        /// <summary>
        /// The default of 20 gives a derived radius of 10.
        /// </summary>
        private int _notificationSize = 20;

        /// <summary>
        /// Changing the size also changes NotificationBorderRadius while no radius has been set.
        /// </summary>
        public int NotificationSize
        {
            get
            {
                return _notificationSize;
            }
            set
            {
                _notificationSize = value;
            }
        }

        /// <summary>
        /// Starts at 0. There is no range check.
        /// </summary>
        private int _notificationBorderWidth = 0;

        public int NotificationBorderWidth
        {
            get
            {
                return _notificationBorderWidth;
            }
            set
            {
                _notificationBorderWidth = value;
            }
        }

        /// <summary>
        /// Text size for the notification badge. It defaults to 10.
        /// </summary>
        private int _notificationTextSize = 10;

        public int NotificationTextSize
        {
            get
            {
                return _notificationTextSize;
            }
            set
            {
                _notificationTextSize = value;
            }
        }

        /// <summary>
        /// A double with no range check. It starts fully opaque at 1.
        /// </summary>
        private double _notificationOpacity = 1;

        public double NotificationOpacity
        {
            get
            {
                return _notificationOpacity;
            }
            set
            {
                _notificationOpacity = value;
            }
        }

        /// <summary>
        /// Starts false. It is stored on its own, and this class never reads it.
        /// </summary>
        private bool _socialMediaColorsBlue = false;

        public bool SocialMediaColorsBlue
        {
            get
            {
                return _socialMediaColorsBlue;
            }
            set
            {
                _socialMediaColorsBlue = value;
            }
        }

        /// <summary>
        /// The values are blank, which appears to let callers keep each network's own colour. The
        /// Blue list below holds hex colours without a leading #.
        /// </summary>
        private List<KeyValuePair<string, string>> _kvp_SocialMediaColours = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string, string>("facebook", ""),
            new KeyValuePair<string, string>("twitter", ""),
            new KeyValuePair<string, string>("linkedin", ""),
        };

        /// <summary>
        /// Returns the same list object on each read, so a caller that adds or removes entries
        /// changes this instance's list directly.
        /// </summary>
        public List<KeyValuePair<string, string>> kvp_SocialMediaColours
        {
            get
            {
                return _kvp_SocialMediaColours;
            }
            set
            {
                _kvp_SocialMediaColours = value;
            }
        }

        /// <summary>
        /// Hex strings here have no # prefix, which suits Color.FromHex.
        /// </summary>
        private List<KeyValuePair<string, string>> _kvp_SocialMediaColoursBlue = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string, string>("facebook", "3b5998"),
            new KeyValuePair<string, string>("twitter", "00b6f1"),
            new KeyValuePair<string, string>("linkedin", "007bb6"),
        };

        /// <summary>
        /// Like kvp_SocialMediaColours, each instance starts with its own list, and the getter
        /// returns it by reference.
        /// </summary>
        public List<KeyValuePair<string, string>> kvp_SocialMediaColoursBlue
        {
            get
            {
                return _kvp_SocialMediaColoursBlue;
            }
            set
            {
                _kvp_SocialMediaColoursBlue = value;
            }
        }

        /// <summary>
        /// No initialiser, so the id starts at 0 until set.
        /// </summary>
        private int i_PathwayId;

        public int PathwayId { get { return i_PathwayId; } set { i_PathwayId = value; } }

        /// <summary>
        /// Each instance starts with its own empty list rather than null, so callers can add to it
        /// at once.
        /// </summary>
        private List<MenuTile> _l_MenuTilesComingSoon = new List<MenuTile>();

        /// <summary>
        /// Returns the stored list itself. Assigning null through the setter would leave readers
        /// holding null.
        /// </summary>
        public List<MenuTile> l_MenuTilesComingSoon
        {
            get
            {
                return _l_MenuTilesComingSoon;
            }
            set
            {
                _l_MenuTilesComingSoon = value;
            }
        }

        /// <summary>
        /// A light grey default, given in hex.
        /// </summary>
        private Color _LandingLoginDividerColour = Color.FromHex("E5E5E5");

        public Color LandingLoginDividerColour
        {
            get
            {
                return _LandingLoginDividerColour;
            }
            set
            {
                _LandingLoginDividerColour = value;
            }
        }

        /// <summary>
        /// Starts false and is stored as given.
        /// </summary>
        private bool _SampleAppView = false;

        public bool SampleAppView
        {
            get
            {
                return _SampleAppView;
            }
            set
            {
                _SampleAppView = value;
            }
        }


        /// <summary>
        /// Starts white, separate from NavBarText.
        /// </summary>
        private Color _PathwayTextColour = Color.White;

        public Color PathwayTextColour
        {
            get
            {
                return _PathwayTextColour;
            }
            set
            {
                _PathwayTextColour = value;
            }
        }

        /// <summary>
        /// Unlike the other colour fields, this one is exposed as nullable, so null passes through
        /// to readers instead of being replaced by a fallback.
        /// </summary>
        private Color? _PathwayNavBarColor = null;

        /// <summary>
        /// Null means no pathway-specific nav bar colour has been chosen.
        /// </summary>
        public Color? PathwayNavBarColor
        {
            get
            {
                return _PathwayNavBarColor;
            }
            set
            {
                _PathwayNavBarColor = value;
            }
        }

        /// <summary>
        /// An integer with no range check. It defaults to 12.
        /// </summary>
        private int _newsCommentsAndLikesRowSize = 12;

        public int NewsCommentsAndLikesRowSize
        {
            get
            {
                return _newsCommentsAndLikesRowSize;
            }
            set
            {
                _newsCommentsAndLikesRowSize = value;
            }
        }

        /// <summary>
        /// Starts false, and PublicNavBarTextColour below does not change when it does.
        /// </summary>
        private bool _pubicNavColour_IsBlack = false;

        public bool PubicNavColour_IsBlack
        {
            get
            {
                return _pubicNavColour_IsBlack;
            }
            set
            {
                _pubicNavColour_IsBlack = value;
            }
        }

        private Color _PublicNavBarTextColour = Color.White;

        public Color PublicNavBarTextColour
        {
            get
            {
                return _PublicNavBarTextColour;
            }
            set
            {
                _PublicNavBarTextColour = value;
            }
        }

        /// <summary>
        /// The default button text. Any string, null included, replaces it.
        /// </summary>
        private string s_SiteReviewButtonText = "Submit Review";

        public string SiteReviewButtonText
        {
            get
            {
                return s_SiteReviewButtonText;
            }
            set
            {
                s_SiteReviewButtonText = value;
            }
        }

        /// <summary>
        /// Starts false and is stored as given.
        /// </summary>
        private bool _checkForInternetOnCourses = false;

        public bool CheckForInternetOnCourses
        {
            get
            {
                return _checkForInternetOnCourses;
            }
            set
            {
                _checkForInternetOnCourses = value;
            }
        }

        /// <summary>
        /// Starts as "Event" and can be replaced by any string.
        /// </summary>
        private string s_EventLabelText = "Event";

        public string EventLabelText
        {
            get
            {
                return s_EventLabelText;
            }
            set
            {
                s_EventLabelText = value;
            }
        }

        /// <summary>
        /// The field name does not carry the prefix used elsewhere. It starts false.
        /// </summary>
        private bool cappedNews = false;

        public bool CappedNews
        {
            get
            {
                return cappedNews;
            }
            set
            {
                cappedNews = value;
            }
        }

        /// <summary>
        /// Kept as a string, so leading zeros survive. It is not checked as a phone number.
        /// </summary>
        private string s_ForgottenPasswordContactNumber = "01632960000";

        public string ForgottenPasswordContactNumber
        {
            get
            {
                return s_ForgottenPasswordContactNumber;
            }
            set
            {
                s_ForgottenPasswordContactNumber = value;
            }
        }

        /// <summary>
        /// No initialiser, so it is null until set. It is stored as given, with no format check.
        /// </summary>
        public string SsoClientGuid { get; set; }
    }
}
