/*
 * Wires the Android host for the shared Xamarin.Forms app. HelperMethods.Register starts the
 * current-activity plugin, Xamarin.Forms, maps and the image cache, then registers the dependency
 * services. The input renderers read the shared Options from Menu.DataManager. They either force
 * its colours onto the native control or fill only element colours left at Color.Default. The
 * full-screen web view gets a Client that pops the top page on a "/5console" URL. The activity
 * routes back presses and permission results, and turns picked images into resized, rotated JPEG
 * bytes and picked videos into raw bytes on whichever MediaPicker field a caller set.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Bravatec.Xamarin.Forms.Menu;
using FFImageLoading.Forms.Platform;
using Plugin.CurrentActivity;
using Plugin.Permissions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Bravatec.Xamarin.Forms.ContentPages;
using System.Linq;
using System;
using Bravatec.Xamarin.Droid;
using System.IO;
using Bravatec.Xamarin.Forms;

[assembly: ExportRenderer(typeof(PickerExtended), typeof(Bravatec.Xamarin.Shell.Droid.CustomPicker))]
[assembly: ExportRenderer(typeof(Xamarin.Forms.Entry), typeof(Bravatec.Xamarin.Shell.Droid.CustomEntry))]
[assembly: ExportRenderer(typeof(MyWebViewFullScreen), typeof(Bravatec.Xamarin.Shell.Droid.MyWebViewFullScreenRenderer))]
[assembly: ExportRenderer(typeof(DatePickerExtended), typeof(Bravatec.Xamarin.Shell.Droid.CustomDatePicker))]
[assembly: ExportRenderer(typeof(TimePickerExtended), typeof(Bravatec.Xamarin.Shell.Droid.CustomTimePicker))]
[assembly: ExportRenderer(typeof(EditorAutoHeight), typeof(Bravatec.Xamarin.Shell.Droid.CustomEditorAutoHeight))]

namespace Bravatec.Xamarin.Shell.Droid
{
    /// <summary>
    /// Extends the shared Droid helper with this app's startup registration. RegisterAppCenter,
    /// which the activity calls through this type, is inherited from the base class.
    /// </summary>
    public class HelperMethods:Bravatec.Xamarin.Droid.HelperMethods
    { 
        public static void Register(Activity activity, Bundle bundle)
        {
            // This runs before the activity check and outside the try, so it runs even for a null
            // activity, and an exception here reaches the caller.
            new SlideOverKit.Droid.SlideOverKitDroidHandler();

            // Nothing below is registered without an activity; a null bundle (a first launch) is
            // fine.
            if (activity == null)
                return;

            // The steps run in order and the empty catch ends them silently. If one throws, say
            // ActionBar is null under a theme without an action bar, then Forms.Init and every
            // later registration are skipped.
            try
            {
                CrossCurrentActivity.Current.Init(activity, bundle);
                // Assigning Activity right after Init makes this activity the current one at once.
                CrossCurrentActivity.Current.Activity = activity;

                activity.ActionBar.SetIcon(Android.Resource.Color.Transparent);
                // Forms.Init must come before FormsMaps.Init and before any renderer exported in
                // this file is created.
                global::Xamarin.Forms.Forms.Init(activity, bundle);
                global::Xamarin.FormsMaps.Init(activity, bundle);
                CachedImageRenderer.Init(true);
                // DependencyService.Register only records each type; DependencyService.Get creates
                // an instance when first asked. The Device registered below is the IDevice class
                // in this namespace.
                DependencyService.Register<Bravatec.Xamarin.Shell.Droid.Dependencies.ImageManipulator>();
                DependencyService.Register<Bravatec.Xamarin.Shell.Droid.Dependencies.FileStorage>();
                DependencyService.Register<Bravatec.Xamarin.Forms.Droid.Dependencies.DeviceInfo>();
                DependencyService.Register<ApiAuthenticator>();
                DependencyService.Register<ClearCookies>();
                DependencyService.Register<ShareIntent>();
                DependencyService.Register<Bravatec.Xamarin.Shell.Droid.Device>();
                DependencyService.Register<LoadingOverlay>();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null when the data manager or its options cannot be read.
        /// </summary>
        public static Options ClassOptions()
        {
            try{
                return Bravatec.Xamarin.Forms.Menu.Menu.DataManager.Options;
            }catch{
                return null;
            }
        }
    }

    public class CustomPicker : PickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            if (this.Element == null || this.Control == null)
                return;
            // The element must be PickerExtended, the type this renderer is exported for. A direct
            // cast of any other Picker throws rather than giving null.
            Bravatec.Xamarin.Forms.PickerExtended picker = (Bravatec.Xamarin.Forms.PickerExtended)this.Element;
            if(picker == null)
                return;
            
            // When no DataManager exists, a freshly constructed Options is used, so the branches
            // below still have an Options to read.
            Options o = Bravatec.Xamarin.Forms.Menu.Menu.DataManager != null ? Bravatec.Xamarin.Forms.Menu.Menu.DataManager.Options : new Options();
            // Forced colours go only to the native control and the Forms element keeps its own
            // values. Here the hint uses InputPlaceholderColor, not the PlaceholderTextColour used
            // in the other branch.
            if (o.ForceInputOptions)
            {
                this.Control.SetBackgroundColor(o.InputBackgroundColor.ToAndroid());
                this.Control.SetTextColor(o.InputTextColor.ToAndroid());
                this.Control.SetHintTextColor(o.InputPlaceholderColor.ToAndroid());
            }
            else
            {
                // Only colours left at Color.Default are filled, and they are written back onto
                // the Forms element, so a colour set in XAML or code wins. For example, a picker
                // with TextColor Red keeps Red, while a default BackgroundColor becomes
                // InputBackgroundColor and later reads of the element see that value.
                if (this.Element.BackgroundColor == global::Xamarin.Forms.Color.Default)
                {
                    this.Element.BackgroundColor = o.InputBackgroundColor;
                }
                if (picker.TextColor == global::Xamarin.Forms.Color.Default)
                {
                    picker.TextColor = o.InputTextColor;
                }
                if (picker.PlaceholderTextColor == global::Xamarin.Forms.Color.Default)
                {
                    picker.PlaceholderTextColor = o.PlaceholderTextColour;
                }
                // The native control is then set from the element, so it shows the merge of
                // explicit and filled colours.
                this.Control.SetBackgroundColor(this.Element.BackgroundColor.ToAndroid());
                this.Control.SetTextColor(picker.TextColor.ToAndroid());
                this.Control.SetHintTextColor(picker.PlaceholderTextColor.ToAndroid());
            }

        }
    }

    public class CustomEntry : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (this.Element == null || this.Control == null)
                return;
            // Centres the text vertically inside the native control in both option branches.
            this.Control.Gravity = GravityFlags.CenterVertical;
            Options o = Bravatec.Xamarin.Forms.Menu.Menu.DataManager != null ? Bravatec.Xamarin.Forms.Menu.Menu.DataManager.Options : new Options();
            if (o.ForceInputOptions)
            {
                this.Control.SetBackgroundColor(o.InputBackgroundColor.ToAndroid());
                this.Control.SetTextColor(o.InputTextColor.ToAndroid());
                this.Control.SetHintTextColor(o.InputPlaceholderColor.ToAndroid());
            }
            else
            {
                if (this.Element.BackgroundColor == global::Xamarin.Forms.Color.Default)
                {
                    this.Element.BackgroundColor = o.InputBackgroundColor;
                }
                if (this.Element.TextColor == global::Xamarin.Forms.Color.Default)
                {
                    this.Element.TextColor = o.InputTextColor;
                }
                this.Control.SetBackgroundColor(this.Element.BackgroundColor.ToAndroid());
                this.Control.SetTextColor(this.Element.TextColor.ToAndroid());
                // Unlike CustomPicker, the hint colour comes straight from
                // Options.PlaceholderTextColour; the Entry's own placeholder colour is neither
                // read nor changed.
                this.Control.SetHintTextColor(o.PlaceholderTextColour.ToAndroid());
            }
        }
    }

    public class MyWebViewFullScreenRenderer : WebViewRenderer
    {
        /// <summary>
        /// Holds the long-press handler of the current element so it can be removed when the
        /// element changes.
        /// </summary>
        EventHandler<LongClickEventArgs> _longClick;

        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            // These settings and a new Client are applied on every element change, before the null
            // checks below. The Client is built from this.Element cast to MyWebViewFullScreen.
            base.Control.Settings.SetRenderPriority(Android.Webkit.WebSettings.RenderPriority.High);
            base.Control.SetWebViewClient(new Client((Bravatec.Xamarin.Forms.MyWebViewFullScreen)this.Element));
            base.Control.Settings.DisplayZoomControls = true;
            base.Control.Settings.BuiltInZoomControls = true;
            // This is removed before the early returns, so a detached or non-full-screen element
            // is left with no long-press forwarding.
            LongClick -= _longClick;

            if (e.NewElement == null)
                return;

            var webView = e.NewElement as Bravatec.Xamarin.Forms.MyWebViewFullScreen;
            if (webView == null)
                return;

            // The handler of the earlier element is removed above; this one forwards the long
            // press to the new element.
            LongClick += _longClick = (object sender, LongClickEventArgs ea) => {
                webView.OnLongPress(webView, ea);
            };

        }
    }

    /// <summary>
    /// Web client for MyWebViewFullScreen. It handles one close URL itself and otherwise returns a
    /// flag from the element it was built for.
    /// </summary>
    public class Client : WebViewClient
    {
        Bravatec.Xamarin.Forms.MyWebViewFullScreen _fullscreenWebView;
        public Client(Bravatec.Xamarin.Forms.MyWebViewFullScreen fullscreenWebView)
        {
            _fullscreenWebView = fullscreenWebView;
        }

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
        {
            if (url.ToLower().EndsWith("/5console"))//close webview
            {
                // With an empty stack nothing is popped. In every "/5console" case false is
                // returned, which leaves the WebView to load the URL itself.
                if (global::Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count > 0)
                {
                    Page lastPage = global::Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault();
                    if (lastPage == null)
                        return false;

                    lastPage.Navigation.PopAsync();

                    // This searches the popped page's navigation stack. PopAsync is not awaited,
                    // so the search runs without waiting for the pop to finish.
                    var lastCourse = lastPage.Navigation.NavigationStack.Where(w => w is Courses).Cast<Courses>().LastOrDefault();
                    if (lastCourse != null)
                        lastCourse.GetValidCombinedProducts();

                    return false;
                }
                return false;
            }


            // For any other URL, true from WebClientReturnDefault stops the WebView loading it and
            // false lets it load.
            return _fullscreenWebView.WebClientReturnDefault;
        }
    }


    public class CustomDatePicker : DatePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            if (this.Element == null || this.Control == null)
                return;

            Options o = Bravatec.Xamarin.Forms.Menu.Menu.DataManager != null ? Bravatec.Xamarin.Forms.Menu.Menu.DataManager.Options : new Options();
            if (o.ForceInputOptions)
            {
                this.Control.SetBackgroundColor(o.InputBackgroundColor.ToAndroid());
                this.Control.SetTextColor(o.InputTextColor.ToAndroid());
                this.Control.SetHintTextColor(o.InputPlaceholderColor.ToAndroid());
            }
            else
            {
                if (this.Element.BackgroundColor == global::Xamarin.Forms.Color.Default)
                {
                    this.Element.BackgroundColor = o.InputBackgroundColor;
                }
                if (this.Element.TextColor == global::Xamarin.Forms.Color.Default)
                {
                    this.Element.TextColor = o.InputTextColor;
                }
                this.Control.SetBackgroundColor(this.Element.BackgroundColor.ToAndroid());
                this.Control.SetTextColor(this.Element.TextColor.ToAndroid());
                // As in CustomEntry, the hint colour comes from Options.PlaceholderTextColour
                // rather than from the element.
                this.Control.SetHintTextColor(o.PlaceholderTextColour.ToAndroid());
            }
        }
    }

    public class CustomTimePicker : TimePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.TimePicker> e)
        {
            base.OnElementChanged(e);

            if (this.Element == null || this.Control == null)
                return;

            // The element must be TimePickerExtended, the exported type; a direct cast of any
            // other TimePicker throws rather than giving null.
            Bravatec.Xamarin.Forms.TimePickerExtended picker = (Bravatec.Xamarin.Forms.TimePickerExtended)this.Element;
            if (picker == null)
                return;

            Options o = Bravatec.Xamarin.Forms.Menu.Menu.DataManager != null ? Bravatec.Xamarin.Forms.Menu.Menu.DataManager.Options : new Options();
            if (o.ForceInputOptions)
            {
                this.Control.SetBackgroundColor(o.InputBackgroundColor.ToAndroid());
                this.Control.SetTextColor(o.InputTextColor.ToAndroid());
                this.Control.SetHintTextColor(o.InputPlaceholderColor.ToAndroid());
            }
            else
            {
                if (this.Element.BackgroundColor == global::Xamarin.Forms.Color.Default)
                {
                    this.Element.BackgroundColor = o.InputBackgroundColor;
                }
                // TextColor and PlaceholderTextColor come from TimePickerExtended. As in
                // CustomPicker, the default placeholder colour is filled into the element and the
                // hint follows it.
                if (picker.TextColor == global::Xamarin.Forms.Color.Default)
                {
                    picker.TextColor = o.InputTextColor;
                }
                if (picker.PlaceholderTextColor == global::Xamarin.Forms.Color.Default)
                {
                    picker.PlaceholderTextColor = o.PlaceholderTextColour;
                }
                this.Control.SetBackgroundColor(this.Element.BackgroundColor.ToAndroid());
                this.Control.SetTextColor(picker.TextColor.ToAndroid());
                this.Control.SetHintTextColor(picker.PlaceholderTextColor.ToAndroid());
            }
        }
    }

    public class CustomEditorAutoHeight : EditorRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            if (this.Element == null || this.Control == null)
                return;
            // This follows the same Options rules as CustomEntry: forced colours touch only the
            // native control; otherwise, default element colours are filled in and pushed down.
            Options o = Bravatec.Xamarin.Forms.Menu.Menu.DataManager != null ? Bravatec.Xamarin.Forms.Menu.Menu.DataManager.Options : new Options();
            if (o.ForceInputOptions)
            {
                this.Control.SetBackgroundColor(o.InputBackgroundColor.ToAndroid());
                this.Control.SetTextColor(o.InputTextColor.ToAndroid());
                this.Control.SetHintTextColor(o.InputPlaceholderColor.ToAndroid());
            }
            else
            {
                if (this.Element.BackgroundColor == global::Xamarin.Forms.Color.Default)
                {
                    this.Element.BackgroundColor = o.InputBackgroundColor;
                }
                if (this.Element.TextColor == global::Xamarin.Forms.Color.Default)
                {
                    this.Element.TextColor = o.InputTextColor;
                }
                this.Control.SetBackgroundColor(this.Element.BackgroundColor.ToAndroid());
                this.Control.SetTextColor(this.Element.TextColor.ToAndroid());
                this.Control.SetHintTextColor(o.PlaceholderTextColour.ToAndroid());
            }
        }
    }


    /// <summary>
    /// This is not the launcher activity. SingleTop reuses an instance already on top of the task.
    /// Listing ScreenSize and Orientation keeps rotation from recreating the activity, so OnCreate
    /// and registration do not rerun on rotation.
    /// </summary>
    [Activity(Label = "@string/ApplicationName", Icon = "@drawable/icon", Theme = "@style/ImagePickerTheme", MainLauncher = false, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class BRAVATECActivity : FormsApplicationActivity
    {
        /// <summary>
        /// Callers set one of these before starting a picker; OnActivityResult fills it and raises
        /// OnItemSelected. When both are set and an image URI arrives, the non-video picker is
        /// served.
        /// </summary>
        public Bravatec.Xamarin.Forms.MediaPicker MediaPickerNonVideo;
        public Bravatec.Xamarin.Forms.MediaPicker MediaPickerVideo;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            try
            {
                // Registration needs the activity; the saved state may be null. Both calls are
                // wrapped so a startup failure does not stop the activity.
                HelperMethods.Register(this, savedInstanceState);
                // Passes the AppSecret string resource; the same call repeats in OnResume.
                HelperMethods.RegisterAppCenter(Android.App.Application.Context.Resources.GetString(Resource.String.AppSecret), null);
            }
            catch
            {
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            try
            {
                // Runs on every resume, including the first one right after OnCreate, so the
                // registration call is made again each time.
                HelperMethods.RegisterAppCenter(Android.App.Application.Context.Resources.GetString(Resource.String.AppSecret), null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A CorePage on top with EnableBackButtonOverride runs its own back action instead.
        /// </summary>
        public override void OnBackPressed()
        {
            var navigation = global::Xamarin.Forms.Application.Current?.MainPage?.Navigation;
            // A modal page on top takes precedence over the navigation stack. With no application,
            // main page or page, page is null and the system back runs.
            var page = navigation?.ModalStack.LastOrDefault() ?? navigation?.NavigationStack.LastOrDefault();
            if (page is CorePage corePage && corePage.EnableBackButtonOverride)
                corePage.CustomBackButtonAction?.Invoke();
            else
                base.OnBackPressed();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            // Forwards results to Plugin.Permissions so its pending requests complete; base is not
            // called.
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only request code 1 with Result.Ok is handled. Other codes, cancellations and
            // failures return without touching either picker.
            if (requestCode == 1)
            {
                if (resultCode == Result.Ok)
                {
                    Android.Net.Uri selectedImageUri = data.Data;
                    if (this.MediaPickerNonVideo != null && selectedImageUri != null)
                    {
                        // The file path comes from the media store data column; it is null when
                        // the query gives no cursor.
                        string picturesPath = this.GetPathToImage(selectedImageUri);
                        BitmapFactory.Options options = new BitmapFactory.Options();
                        // The first pass decodes only the bounds, so calculateInSampleSize can
                        // pick a power-of-two reduction before any pixels load. For a 4000x3000
                        // photo the sample size is 4, so the second decode yields 1000x750.
                        options.InJustDecodeBounds = true;
                        BitmapFactory.DecodeFile(picturesPath, options);
                        options.InSampleSize = BRAVATECActivity.calculateInSampleSize(options, 500, 500);
                        options.InJustDecodeBounds = false;
                        Bitmap bitmap = BitmapFactory.DecodeFile(picturesPath, options);

                        // A null bitmap shows an error dialog that cannot be cancelled, whose
                        // Close button only dismisses it. The picker is never notified.
                        if (bitmap == null)
                        {
                            //display
                            this.RunOnUiThread(() =>
                            {
                                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
                                builder.SetTitle("Error");
                                builder.SetMessage("There was an error whie selecting that image.\nPlease try selecting the image again from another source or choose another image.");
                                builder.SetCancelable(false);
                                builder.SetNeutralButton("Close", (e, w) =>
                                {

                                });
                                builder.Show();
                            });

                            return;
                        }

                        ExifInterface exifInterface = new ExifInterface(picturesPath);
                        Matrix matrix = new Matrix();
                        // A missing tag reads as 0, which is Undefined, and stays unrotated.
                        // Rotate90 and other unlisted values reach the default case, which rotates
                        // by 90. Flip and transpose values are left unrotated.
                        Android.Media.Orientation orientation = (Android.Media.Orientation)exifInterface.GetAttributeInt(ExifInterface.TagOrientation, 0);
                        switch (orientation)
                        {
                            case Android.Media.Orientation.Undefined:
                                break;
                            case Android.Media.Orientation.Rotate180:
                                matrix.PreRotate(180);
                                break;
                            case Android.Media.Orientation.Rotate270:
                                matrix.PreRotate(270);
                                break;
                            case Android.Media.Orientation.Normal:
                            case Android.Media.Orientation.FlipHorizontal:
                            case Android.Media.Orientation.FlipVertical:
                            case Android.Media.Orientation.Transpose:
                            case Android.Media.Orientation.Transverse:
                                break;
                            default:
                                matrix.PreRotate(90);
                                break;
                        }
                        MemoryStream memoryStream = new MemoryStream();
                        //highly compressing the file size
                        if (bitmap.Height > 700)
                        {
                            // Scales to a height of 700 and keeps the aspect ratio;
                            // Convert.ToInt32 rounds to nearest. Continuing the example, 1000x750
                            // gives scale 0.9333 and a 933x700 bitmap. The pre-scale bitmap is
                            // kept in decoded so it can be recycled once the copy exists.
                            double scale = 700.0 / Convert.ToDouble(bitmap.Height);
                            Bitmap decoded = bitmap;
                            bitmap = Bitmap.CreateScaledBitmap(bitmap, Convert.ToInt32(Convert.ToDouble(bitmap.Width) * scale),
                                                                         Convert.ToInt32(Convert.ToDouble(bitmap.Height) * scale), false);
                            decoded.Recycle();
                        }
                        // Rotation is applied after scaling, so for a 90 or 270 degree turn the
                        // 700 limit ends up on the width: 933x700 becomes 700x933.
                        Bitmap rotated = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false);
                        // Quality 100 keeps full JPEG quality; the size reduction comes from the
                        // sampling and scaling above.
                        rotated.Compress(Bitmap.CompressFormat.Jpeg, 100/*can be 0-100*/, memoryStream);
                        rotated.Recycle();
                        bitmap.Recycle();
                        // The bytes and the .jpg extension are set before OnItemSelected fires, so
                        // handlers can read both.
                        this.MediaPickerNonVideo.ImageBytes = memoryStream.ToArray();
                        this.MediaPickerNonVideo.FileExtension = ".jpg";
                        this.MediaPickerNonVideo.OnItemSelected(EventArgs.Empty);
                    }
                    else if (this.MediaPickerVideo != null)
                    {
                        Android.Net.Uri uri = Android.Net.Uri.Parse(data.Data.ToString());
                        Android.Database.ICursor cursor = this.ContentResolver.Query(uri, null, null, null, null);
                        if (cursor != null && cursor.MoveToNext())
                        {
                            // Takes the first row's "_data" column as a file path. A missing
                            // column (index -1) or a blank value returns without notifying the
                            // picker.
                            int dataColumnIndex = cursor.GetColumnIndex("_data");
                            string videoPath = null;
                            if (dataColumnIndex != -1)
                            {
                                videoPath = cursor.GetString(dataColumnIndex);
                            }
                            // The cursor is closed before the file is read; the else branch below
                            // closes it when there is no row.
                            cursor.Close();
                            if (string.IsNullOrWhiteSpace(videoPath))
                                return;
                            using (System.IO.Stream videoStream = this.ContentResolver.OpenInputStream(Android.Net.Uri.Parse("file://" + videoPath)))
                            {
                                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                                {
                                    // The whole video is copied into memory before it is handed to
                                    // the picker.
                                    videoStream.CopyTo(ms);

                                    // The extension is everything from the last dot; for example,
                                    // "/sdcard/DCIM/clip.MOV" gives ".MOV". A path with no dot
                                    // falls back to ".mp4".
                                    if (videoPath.Contains("."))
                                        this.MediaPickerVideo.FileExtension = videoPath.Substring(videoPath.LastIndexOf("."));
                                    else
                                        this.MediaPickerVideo.FileExtension = ".mp4";

                                    this.MediaPickerVideo.VideoBytes = ms.ToArray();
                                    this.MediaPickerVideo.OnItemSelected(EventArgs.Empty);
                                }
                            }
                        }
                        else
                            cursor?.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the media store data column from the first row of the URI's query.
        /// GetColumnIndexOrThrow throws if the provider has no such column.
        /// </summary>
        string GetPathToImage(Android.Net.Uri uri)
        {
            string path = null;
            string[] proj = { MediaStore.Images.Media.InterfaceConsts.Data };
            using (var cursor = this.ManagedQuery(uri, proj, null, null, null))
            {
                if (cursor != null)
                {
                    var columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
                    cursor.MoveToFirst();
                    path = cursor.GetString(columnIndex);
                }
            }
            return path;
        }

        /// <summary>
        /// For 4000x3000 with 500x500, the halves are 1500 high and 2000 wide. Sizes 1 and 2 pass
        /// the check and double the value. At 4 the height check 375 &gt;= 500 fails, so 4 is
        /// returned. A 600x400 image enters because its width exceeds 500, but 200 &lt; 500 keeps
        /// the result at 1.
        /// </summary>
        public static int calculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;

            if (height > reqHeight || width > reqWidth)
            {
                int halfHeight = height / 2;
                int halfWidth = width / 2;

                // Calculate the largest inSampleSize value that is a power of 2 and keeps both
                // height and width larger than the requested height and width.
                while ((halfHeight / inSampleSize) >= reqHeight
                       && (halfWidth / inSampleSize) >= reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return inSampleSize;
        }

        private void RegisterWithGCM()
        {
        }
    }
}
