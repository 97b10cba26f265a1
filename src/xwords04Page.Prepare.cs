/*
 * Prepares the page by recording its startup orientation, running a fixed chain of asynchronous
 * setup steps, and stamping the session start time.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using System.Xml.Serialization;
using System.IO.Compression;
using PCLStorage;


using PCLCrypto;
using Plugin.DeviceInfo;
using Plugin.Connectivity;


namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {
        /// <summary>
        /// Holds "Landscape" or "Portrait", fixed once from the page's shape when preparation runs.
        /// </summary>
        string BootOrientation;
        string sessionStartTime; //beginning of application session
        async Task Xwords04PagePrepare()
        {
            if (IsPortrait(this) == false) //Windows 10 UWP Desktop (default Landscape window)
            {
                BootOrientation = "Landscape";
            }
            else
            {
                BootOrientation = "Portrait";
            }

            // Each step is awaited in turn, so every step finishes before the next one starts.
            await ActivePlatformGet();
            await ScDialogsActivator();
            await SetYourNickNameDialogsActivator();
            await RateThisAppActivator();
            await ChooseSetToPurchaseActivator();
            await GetMoreGames();
            await ResetScoresButtons();
            await UtilitiesScreensConstructor();
            await FontsDynamicManagement(); //event if orientation change
            await ViewsElementsScreenScaling();
            await Gamer_ID_Load();
            // Set only after all setup has completed, as local time in 24-hour form.
            sessionStartTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
