// Stand-in for the phone that runs the game (no phone and no Xamarin.Forms renderer run here). It
// does the phone's part and no more: it gives Xamarin.Forms a main thread and platform services,
// registers what the phone registers (system resources, ICloseApplication, IFirebaseAnalytics),
// sets App's screen size, creates App and lays its page out. The screen is text (Screen.cs) and
// the player's taps are typed: tap NAME, type TEXT, pick N, slide NAME VALUE, rotate, show, quit.
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using xwords04;

namespace Host
{
    public sealed class Phone : IDisposable
    {
        public static Phone Current { get; private set; }

        readonly Action<string> print;
        readonly HashSet<ScrollView> scrollViews = new HashSet<ScrollView>();
        readonly Dictionary<Element, string> names = new Dictionary<Element, string>();
        readonly Queue<AlertArguments> alerts = new Queue<AlertArguments>();

        public MainLoop Loop { get; }
        public xwords04Page Page { get; private set; }
        public Size ScreenSize { get; private set; }
        public bool Closed { get; private set; }
        public List<Exception> Errors { get; } = new List<Exception>();
        public List<string> Toasts { get; } = new List<string>();
        public List<Uri> OpenedUris { get; } = new List<Uri>();
        public List<string> AlertMessages { get; } = new List<string>();

        Phone(Action<string> print)
        {
            this.print = print ?? (_ => { });
            Loop = new MainLoop(e => { Errors.Add(e); this.print("ERROR: " + e); });
        }

        /// <summary>
        /// Turns the phone on: App starts on a screen of width x height in the device language
        /// (by default this machine's, English where it has none), and this returns once the first
        /// grid is drawn or a dialog is up.
        /// </summary>
        public static Phone Start(Action<string> print = null, int width = 360, int height = 640, string culture = null)
        {
            var language = culture != null ? new CultureInfo(culture)
                : CultureInfo.CurrentUICulture.Name.Length >= 2 ? CultureInfo.CurrentUICulture : new CultureInfo("en-US");
            CultureInfo.DefaultThreadCurrentCulture = language;
            CultureInfo.DefaultThreadCurrentUICulture = language;
            var phone = new Phone(print);
            Current = phone;
            phone.Loop.Invoke(() => { phone.Boot(width, height); return 0; });
            if (!phone.WaitUntil(() => phone.Field<Grid>("grid1").Children.Count > 0 || phone.Field<Frame>("dialogBox_Frame").IsVisible, TimeSpan.FromSeconds(30)))
                throw new TimeoutException("No grid was drawn");
            return phone;
        }

        void Boot(int width, int height)
        {
            Device.PlatformServices = new PhonePlatformServices(Loop, OpenUri, Quit);
            Device.Info = new PhoneDeviceInfo { Screen = new Size(width, height) };
            Device.SetIdiom(TargetIdiom.Phone);
            Ticker.SetDefault(null);
            DependencyService.Register<ISystemResourcesProvider, PhoneSystemResources>();
            DependencyService.Register<ICloseApplication, PhoneCloser>();
            DependencyService.Register<IFirebaseAnalytics, PhoneAnalytics>();
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Xamarin.Forms.Page.AlertSignalName, (page, alert) =>
            {
                AlertMessages.Add(alert.Message);
                alerts.Enqueue(alert);
                print("ALERT: " + alert.Message + " [" + alert.Accept + " / " + alert.Cancel + "]");
            });

            App.ScreenWidth = width;
            App.ScreenHeight = height;
            var app = new App();
            Page = (xwords04Page)app.MainPage;

            foreach (var field in typeof(xwords04Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (typeof(Element).IsAssignableFrom(field.FieldType) && field.GetValue(Page) is Element element && !names.ContainsKey(element))
                    names[element] = field.Name;
            Field<Label>("dialogBox_Toast").PropertyChanged += (s, e) => ReportToast();
            Field<Frame>("dialogBox_Frame").PropertyChanged += (s, e) => ReportToast();

            Enable(Page);
            Page.DescendantAdded += (s, e) => Enable(e.Element);
            Layout(width, height);
        }

        string lastToast;

        void ReportToast()
        {
            var toast = Field<Label>("dialogBox_Toast");
            string text = Field<Frame>("dialogBox_Frame").IsVisible && toast.IsVisible ? toast.Text?.Trim() : null;
            if (text != lastToast && !string.IsNullOrEmpty(text))
            {
                Toasts.Add(text);
                print("TOAST: " + text);
            }
            lastToast = text;
        }

        /// <summary>What a renderer does for each view: it is platform-enabled, and its scrolls end at once.</summary>
        void Enable(Element element)
        {
            foreach (var e in new[] { element }.Concat(((IElementController)element).Descendants()))
            {
                if (e is VisualElement visual) visual.IsPlatformEnabled = true;
                if (e is ScrollView scrollView && scrollViews.Add(scrollView))
                    ((IScrollViewController)scrollView).ScrollToRequested += (s, args) => ScrollTo(scrollView, args);
            }
        }

        static void ScrollTo(ScrollView scrollView, ScrollToRequestedEventArgs args)
        {
            var controller = (IScrollViewController)scrollView;
            var position = args.Mode == ScrollToMode.Element
                ? controller.GetScrollPositionForElement((VisualElement)args.Element, args.Position)
                : new Point(args.ScrollX, args.ScrollY);
            controller.SetScrolledPosition(position.X, position.Y);
            controller.SendScrollFinished();
        }

        void Layout(double width, double height)
        {
            ScreenSize = new Size(width, height);
            ((PhoneDeviceInfo)Device.Info).Screen = ScreenSize;
            Page.Layout(new Rectangle(0, 0, width, height));
        }

        void OpenUri(Uri uri)
        {
            OpenedUris.Add(uri);
            print("OPEN: " + uri);
        }

        internal void Log(string line) => print(line);

        public void Quit()
        {
            Closed = true;
            print("The app closed.");
        }

        /// <summary>A field of the page, by name.</summary>
        public T Field<T>(string name)
        {
            var field = typeof(xwords04Page).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(Page);
        }

        public string NameOf(Element element) => names.TryGetValue(element, out var name) ? name : null;

        /// <summary>Waits, polling the main thread, until the condition holds; false on timeout.</summary>
        public bool WaitUntil(Func<bool> condition, TimeSpan timeout)
        {
            var end = DateTime.Now + timeout;
            while (true)
            {
                if (Loop.Invoke(condition)) return true;
                if (DateTime.Now > end) return false;
                Thread.Sleep(20);
            }
        }

        public string Screen() => Loop.Invoke(() => Host.Screen.Render(this));

        /// <summary>Answers the alert on screen: accept or cancel.</summary>
        public void Answer(bool accept)
        {
            Loop.Invoke(() => { alerts.Dequeue().SetResult(accept); return 0; });
        }

        public bool AlertPending => Loop.Invoke(() => alerts.Count > 0);

        /// <summary>
        /// One command: tap NAME, type TEXT, pick N, slide NAME VALUE, rotate, show. While an alert
        /// is up, the line answers it: its accept button's text, y or yes accepts.
        /// </summary>
        public void Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0) return;
            if (AlertPending)
            {
                string accept = Loop.Invoke(() => alerts.Peek().Accept);
                Answer(line.Equals(accept, StringComparison.OrdinalIgnoreCase) || line == "y" || line == "yes");
                return;
            }
            string verb = line.Split(' ')[0];
            string rest = line.Substring(verb.Length).Trim();
            switch (verb)
            {
                case "show": print(Screen()); return;
                case "rotate": Loop.Invoke(() => { Layout(ScreenSize.Height, ScreenSize.Width); return 0; }); return;
                case "tap": Loop.Invoke(() => { Tap(Find<View>(rest)); return 0; }); return;
                case "type": Loop.Invoke(() => { Find<Entry>(null).Text = rest; return 0; }); return;
                case "pick": Loop.Invoke(() => { Find<Picker>(null).SelectedIndex = int.Parse(rest); return 0; }); return;
                case "slide":
                    int space = rest.LastIndexOf(' ');
                    Loop.Invoke(() => { Find<Slider>(rest.Substring(0, space)).Value = double.Parse(rest.Substring(space + 1), System.Globalization.CultureInfo.InvariantCulture); return 0; });
                    return;
                default: throw new ArgumentException("Unknown command: " + line);
            }
        }

        /// <summary>
        /// The visible view of that type whose field name, ClassId, StyleId or Text is the name, in
        /// that order of preference, the first on screen; any visible one when name is null.
        /// </summary>
        T Find<T>(string name) where T : View
        {
            var visible = Host.Screen.VisibleViews(Page).OfType<T>().ToList();
            Func<T, string>[] keys = { v => NameOf(v), v => v.ClassId, v => v.StyleId, v => (v as Label)?.Text?.Trim() ?? (v as Button)?.Text };
            if (name == null && visible.Count > 0) return visible[0];
            foreach (var key in keys)
            {
                var found = visible.FirstOrDefault(v => key(v) == name);
                if (found != null) return found;
            }
            throw new ArgumentException("Nothing on screen to " + typeof(T).Name.ToLower() + ": " + name);
        }

        public static void Tap(View view)
        {
            if (view is Button button) { ((IButtonController)button).SendClicked(); return; }
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps.Count == 0) throw new ArgumentException("Not tappable: " + view);
            foreach (var tap in taps) tap.SendTapped(view);
        }

        public void Dispose()
        {
            Loop.Invoke(() => { MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Xamarin.Forms.Page.AlertSignalName); return 0; });
            Loop.Stop();
            if (Current == this) Current = null;
        }

        public static void Main(string[] args)
        {
            using (var phone = Start(Console.WriteLine))
            {
                Console.WriteLine(phone.Screen());
                string line;
                while (!phone.Closed && (line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    try
                    {
                        phone.Execute(line);
                        if (!line.StartsWith("show"))
                        {
                            Thread.Sleep(400);
                            Console.WriteLine(phone.Screen());
                        }
                    }
                    catch (ArgumentException e) { Console.WriteLine(e.Message); }
                }
            }
        }
    }

    /// <summary>The phone's way of closing the app: the phone stand-in turns off.</summary>
    class PhoneCloser : ICloseApplication
    {
        public void closeApplication() => Phone.Current?.Quit();
    }

    /// <summary>Stand-in for the analytics service: it prints the page name.</summary>
    class PhoneAnalytics : IFirebaseAnalytics
    {
        public void Track_App_Page(string pageName)
        {
            Phone.Current?.Log("ANALYTICS: " + pageName);
        }
    }
}
