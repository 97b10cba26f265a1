// Device stand-in for Xam.Plugin.Connectivity (not served here): the phone's network state.
// Connected unless a test's own call sets IsConnected to false.
namespace Plugin.Connectivity.Abstractions
{
    public class Connectivity
    {
        public bool IsConnected { get; set; } = true;
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Abstractions.Connectivity Current { get; } = new Abstractions.Connectivity();
    }
}
