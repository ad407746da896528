// Stands in for the Android system starting the app: it loads WelmeRel.Droid, creates the
// launcher activity and the activities it starts, and prints the screen the Forms app shows.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn.Android;
using Xamarin.Forms;

namespace StandIn.AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                for (int i = 0; i + 1 < args.Length; i += 2)
                {
                    if (args[i] == "--api")
                        Bravatec.Xamarin.Forms.Options.BravatecApiBaseUrl = new Uri(args[i + 1]);
                    else if (args[i] == "--webservice")
                    {
                        Bravatec.Xamarin.Forms.Options.WebserviceUrl = args[i + 1];
                        Bravatec.Xamarin.Forms.Options.ForceCustomWebserviceInProduction = true;
                    }
                }

                Start();
                Print(Application.Current.MainPage, 0);
                foreach (var item in CurrentPage(Application.Current.MainPage).ToolbarItems)
                    Console.WriteLine($"toolbar: {item.Text}");
                foreach (var alert in Records.Alerts)
                    Console.WriteLine($"alert: {alert.Title} - {alert.Message}");
                foreach (var dialog in Records.Dialogs.OfType<global::Android.App.AlertDialog>())
                    Console.WriteLine($"dialog: {dialog.Title} - {dialog.Message}");
                foreach (var notification in Records.Notifications)
                    Console.WriteLine($"notification: {notification.Notification.Title} - {notification.Notification.Text}");
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 1;
            }
        }

        /// <summary>
        /// Creates the MainLauncher activity, then each activity it starts, as Android would.
        /// </summary>
        public static void Start()
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
            var app = Assembly.Load("WelmeRel.Droid");
            DeviceState.AppFolder = Path.GetDirectoryName(app.Location);
            global::Android.App.Application.Context = new global::Android.App.Application();

            // Exactly one activity may carry MainLauncher, or Single throws; Android accepts an
            // app with several launcher activities.
            var launcher = app.GetTypes().Single(t => t.GetCustomAttribute<global::Android.App.ActivityAttribute>()?.MainLauncher == true);
            Host.Create(Host.CreateActivity(launcher));
            // The started list is copied before the loop, so activities started by these
            // activities are never created, unlike on Android. Intents without an explicit
            // component are skipped rather than resolved as Android would.
            foreach (var started in Records.StartedActivities.ToList().Where(s => s.Intent.Component != null))
            {
                var activity = Host.CreateActivity(started.Intent.Component);
                Host.Create(activity);
                Host.Resume(activity);
            }
            if (Application.Current?.MainPage == null)
                throw new InvalidOperationException("No page is shown.");
        }

        static Page CurrentPage(Page page)
        {
            return page is NavigationPage navigation ? CurrentPage(navigation.CurrentPage) : page;
        }

        static void Print(Element element, int depth)
        {
            var indent = new string(' ', depth * 2);
            if (element is Page page)
                Console.WriteLine($"{indent}{page.GetType().Name} \"{page.Title}\"");
            else if (element is VisualElement visual && visual.IsVisible && Text(element) is string text && text.Length > 0)
                Console.WriteLine($"{indent}{element.GetType().Name}: {text}");
            else if (element is VisualElement hidden && !hidden.IsVisible)
                return;

            var children = element is NavigationPage navigation ? new Element[] { navigation.CurrentPage } : ((IElementController)element).LogicalChildren.ToArray();
            foreach (var child in children)
                Print(child, element is Page ? depth + 1 : depth);
        }

        static string Text(Element element)
        {
            return element.GetType().GetProperty("Text")?.GetValue(element) as string;
        }
    }
}
