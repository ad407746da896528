// Stands in for Xamarin.Forms.Platform.Android (package Xamarin.Forms, Android part) and
// Xamarin.Forms.Maps' Android init: the renderer bases, ExportRendererAttribute, ToAndroid,
// FormsApplicationActivity and Forms.Init, which installs the headless platform of
// StandIn.Android.Headless.
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin
{
    public static class FormsMaps
    {
        /// <summary>
        /// Empty in this stub; the Xamarin.Forms.Maps call sets up map support for the activity.
        /// </summary>
        public static void Init(global::Android.App.Activity activity, Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        /// <summary>The context of the last Init, usually the activity.</summary>
        public static Context Context { get; internal set; }

        public static bool IsInitialized { get; private set; }

        /// <summary>Installs the headless platform; may be called again, e.g. with another context.</summary>
        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            StandIn.Android.Headless.Init(activity);
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self)
        {
            return new global::Android.Graphics.Color((byte)(255 * self.R), (byte)(255 * self.G), (byte)(255 * self.B), (byte)(255 * self.A));
        }
    }

    internal interface IRenderer
    {
        void SetElement(VisualElement element);
    }

    public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        protected VisualElementRenderer() : this(Forms.Context)
        {
        }

        public TElement Element { get; private set; }
        protected bool AutoPackage { get; set; } = true;

        /// <summary>Attaches an element and raises OnElementChanged.</summary>
        public void SetElement(VisualElement element)
        {
            var old = Element;
            Element = (TElement)element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        /// <summary>
        /// Empty here; no child is measured or laid out, unlike the Xamarin.Forms renderer.
        /// </summary>
        public void UpdateLayout()
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        protected ViewRenderer()
        {
        }

        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
        }

        /// <summary>Creates the native control when there is none.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            base.OnElementChanged(e);
            if (Control == null && e.NewElement != null)
                SetNativeControl((TNativeView)Activator.CreateInstance(typeof(TNativeView), Context));
        }
    }

    public class FormsEditText : global::Android.Widget.EditText
    {
        public FormsEditText(Context context) : base(context)
        {
        }
    }

    public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView>
    {
        public LabelRenderer(Context context) : base(context) { }
        public LabelRenderer() { }
    }

    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context) { }
        public EntryRenderer() { }
    }

    public class EditorRenderer : ViewRenderer<Editor, FormsEditText>
    {
        public EditorRenderer(Context context) : base(context) { }
        public EditorRenderer() { }
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, global::Android.Widget.EditText>
    {
        public DatePickerRenderer(Context context) : base(context) { }
        public DatePickerRenderer() { }
    }

    public class TimePickerRenderer : ViewRenderer<TimePicker, global::Android.Widget.EditText>
    {
        public TimePickerRenderer(Context context) : base(context) { }
        public TimePickerRenderer() { }
    }

    public class PickerRenderer : ViewRenderer<Picker, global::Android.Widget.EditText>
    {
        public PickerRenderer(Context context) : base(context) { }
        public PickerRenderer() { }
    }

    public class ListViewRenderer : ViewRenderer<ListView, global::Android.Widget.ListView>
    {
        public ListViewRenderer(Context context) : base(context) { }
        public ListViewRenderer() { }
    }

    public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
    {
        public WebViewRenderer(Context context) : base(context) { }
        public WebViewRenderer() { }
    }

    /// <summary>
    /// LoadApplication starts the app on the headless platform; OnResume resumes it; back goes to
    /// the main page, and when that leaves it unhandled the activity is recorded as finished.
    /// </summary>
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        Application _application;

        protected void LoadApplication(Application application)
        {
            _application = application;
            StandIn.Android.Headless.Start(application);
        }

        protected override void OnResume()
        {
            base.OnResume();
            _application?.SendResume();
        }

        public override void OnBackPressed()
        {
            if (_application?.MainPage?.SendBackButtonPressed() == true)
                return;
            base.OnBackPressed();
        }
    }
}
