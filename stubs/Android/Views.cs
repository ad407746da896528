// Stands in for Android.Views, Android.Webkit and Android.Widget of Mono.Android. Views keep what
// is set on them so the host can read it; PerformClick and PerformLongClick raise the events.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using StandIn.Android;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        CenterVertical = 16,
        Center = 17
    }

    public class Display
    {
    }

    public class View
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool Clickable { get; set; }
        public Graphics.Drawables.Drawable Background { get; set; }
        public Color? BackgroundColor { get; private set; }
        public GravityFlags ForegroundGravity { get; private set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;

        public void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
        }

        public void SetForegroundGravity(GravityFlags gravity)
        {
            ForegroundGravity = gravity;
        }

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public bool PerformLongClick()
        {
            var args = new LongClickEventArgs(true);
            LongClick?.Invoke(this, args);
            return LongClick != null && args.Handled;
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => _children.Count;
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list, whereas
        /// Android's getChildAt returns null.
        /// </summary>
        public View GetChildAt(int index) => _children[index];

        public void AddView(View child)
        {
            // No parent check is made, so a view can be added twice or to two groups; Android
            // throws IllegalStateException when the child already has a parent.
            _children.Add(child);
        }

        public class LayoutParams
        {
            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }
    }
}

namespace Android.Views.InputMethods
{
    public class InputMethodManager
    {
    }
}

namespace Android.Webkit
{
    /// <summary>The app-wide cookie store is Records.Cookies.</summary>
    public class CookieManager
    {
        public static CookieManager Instance { get; } = new CookieManager();

        public void RemoveAllCookie()
        {
            Records.Cookies.Clear();
        }
    }

    public class WebSettings
    {
        public bool DisplayZoomControls { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool JavaScriptEnabled { get; set; }
        public RenderPriority CurrentRenderPriority { get; private set; }

        public void SetRenderPriority(RenderPriority priority)
        {
            CurrentRenderPriority = priority;
        }

        public enum RenderPriority
        {
            Normal,
            High,
            Low
        }
    }

    public class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    public class WebView : Views.ViewGroup
    {
        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient WebViewClient { get; private set; }

        /// <summary>Set by the host as a page would lay out.</summary>
        public int ContentHeight { get; set; }

        public int ReloadCount { get; private set; }

        public void SetWebViewClient(WebViewClient client)
        {
            WebViewClient = client;
        }

        public void Reload()
        {
            // Only counts the call; no page is loaded again and the client's OnPageFinished is not
            // raised, unlike Android's WebView.
            ReloadCount++;
        }
    }
}

namespace Android.Widget
{
    public class TextView : Views.View
    {
        public TextView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Setting Text here leaves TextFormatted as it was; on Android, Text and TextFormatted
        /// read the same underlying text.
        /// </summary>
        public string Text { get; set; }
        public Java.Lang.ICharSequence TextFormatted { get; private set; }
        public BufferType TextBufferType { get; private set; }
        public Color? TextColor { get; private set; }
        public Color? HintTextColor { get; private set; }
        public float LineSpacingExtra { get; private set; }
        public float LineSpacingMultiplier { get; private set; } = 1;
        public Views.GravityFlags Gravity { get; set; }

        public void SetTextColor(Color color)
        {
            TextColor = color;
        }

        public void SetHintTextColor(Color color)
        {
            HintTextColor = color;
        }

        public void SetLineSpacing(float add, float mult)
        {
            LineSpacingExtra = add;
            LineSpacingMultiplier = mult;
        }

        public void SetText(Java.Lang.ICharSequence text, BufferType type)
        {
            TextFormatted = text;
            TextBufferType = type;
            Text = text?.ToString();
        }

        public enum BufferType
        {
            Normal,
            Spannable,
            Editable
        }
    }

    /// <summary>Starts with the stock underline background.</summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Background = new Graphics.Drawables.Drawable();
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class ProgressBar : Views.View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public bool Indeterminate { get; set; }
    }

    public class FrameLayout : Views.ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    /// <summary>Holds the hour and minute of a TimePickerDialog.</summary>
    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context)
        {
        }

        public int Hour { get; set; }
        public int Minute { get; set; }
    }

    public class ListView : Views.ViewGroup
    {
        public ListView(Context context) : base(context)
        {
        }

        public int Selector { get; private set; }
        public Color CacheColorHint { get; set; }

        public void SetSelector(int resID)
        {
            Selector = resID;
        }
    }

    public enum LayoutRules
    {
        CenterInParent = 13
    }

    public class RelativeLayout : Views.ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : Views.ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public List<LayoutRules> Rules { get; } = new List<LayoutRules>();

            public void AddRule(LayoutRules verb)
            {
                Rules.Add(verb);
            }
        }
    }
}
