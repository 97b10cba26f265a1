// Device stand-in for Xam.Plugin.Connectivity (not served here): the phone's network state.
// The phone's only network here is the game server's stand-in: connected when the game has a
// server set (XWORDS_SERVER_URI), offline otherwise; a test's own call may set IsConnected.
namespace Plugin.Connectivity.Abstractions
{
    public class Connectivity
    {
        public bool IsConnected { get; set; } = System.Environment.GetEnvironmentVariable("XWORDS_SERVER_URI") != null;
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Abstractions.Connectivity Current { get; } = new Abstractions.Connectivity();
    }
}
