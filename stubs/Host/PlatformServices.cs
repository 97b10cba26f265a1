// Part of the phone's stand-in: what Xamarin.Forms asks of the phone (an Android phone). There is
// no renderer: views are measured from their text and font size, a ticker moves animations on,
// and opening an address prints it.
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    class PhonePlatformServices : IPlatformServices
    {
        readonly MainLoop loop;
        readonly Action<Uri> openUri;
        readonly Action quit;

        public PhonePlatformServices(MainLoop loop, Action<Uri> openUri, Action quit)
        {
            this.loop = loop;
            this.openUri = openUri;
            this.quit = quit;
        }

        public bool IsInvokeRequired => !loop.IsOnLoop;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => loop.Post(action);
        public Ticker CreateTicker() => new PhoneTicker(loop);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(input)));
        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        public Color GetNamedColor(string name) => Color.Default;
        public void OpenUriAction(Uri uri) => openUri(uri);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => loop.StartTimer(interval, callback);
        public void QuitApplication() => quit();

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return await new HttpClient().GetStreamAsync(uri, cancellationToken);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("No isolated storage on the phone stand-in");

        /// <summary>Android's text sizes, in device-independent units.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Caption: return 12;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        /// <summary>Text is about 0.6 em wide a character and 1.3 em high a line, wrapped at the width given.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            double fontSize = (view as Label)?.FontSize ?? (view as Button)?.FontSize ?? (view as Entry)?.FontSize ?? (view as Picker)?.FontSize ?? 14;
            if (fontSize <= 0) fontSize = 14;
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? (view as Picker)?.SelectedItem?.ToString() ?? string.Empty;
            double width, height;
            if (view is Image || view is ActivityIndicator) { width = height = 32; }
            else if (view is Slider) { width = 120; height = 32; }
            else
            {
                var lines = text.Split('\n');
                width = Math.Max(1, lines.Max(l => l.Length)) * fontSize * 0.6;
                int lineCount = lines.Length;
                if (!double.IsInfinity(widthConstraint) && widthConstraint > 0 && width > widthConstraint)
                {
                    lineCount += (int)Math.Ceiling(width / widthConstraint) - 1;
                    width = widthConstraint;
                }
                height = lineCount * fontSize * 1.3;
                if (view is Button || view is Entry || view is Picker) { width += 16; height += 16; }
            }
            return new SizeRequest(new Size(width, height));
        }
    }

    class PhoneTicker : Ticker
    {
        readonly MainLoop loop;
        Timer timer;

        public PhoneTicker(MainLoop loop) { this.loop = loop; }

        protected override void EnableTimer()
        {
            timer = new Timer(_ => loop.Post(() => SendSignals(16)), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    class PhoneDeviceInfo : DeviceInfo
    {
        public Size Screen { get; set; }
        public override Size PixelScreenSize => Screen;
        public override Size ScaledScreenSize => Screen;
        public override double ScalingFactor => 1;
    }

    class PhoneSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
