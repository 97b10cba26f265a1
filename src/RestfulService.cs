/*
 * Sends form-encoded queries to a server URI given by the caller and returns the server's text, or
 * downloads and stores puzzle archives. Every public method first builds a platform tag from
 * Device.RuntimePlatform and Device.Idiom, puts it into a dictionary with a Query name and its own
 * fields, and sends it through Post. Post turns a failed connection or an error status into null,
 * and each method maps that null to its own fallback: null, "No_Internet" or "KO". RemoteStockLoad
 * alone writes files: it unpacks the downloaded zip into a local folder and stores each entry as
 * Base64 text encrypted by Crypto.EncryptAes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using PCLStorage;

namespace  xwords04 {
    /// <summary>
    /// Using System.Net.Http Namespace to make our Http requests
    /// </summary>
    public static class RestfulService {
        /// <summary>
        /// Posts the form. Null when the server can't be reached or answers with an error status,
        /// so that each request's own fallback answers instead of the error.
        /// </summary>
        static async Task<HttpResponseMessage> Post(string ServerUri, FormUrlEncodedContent content)
        {
            // Only HttpRequestException is caught, so other exceptions from PostAsync, such as the
            // TaskCanceledException raised on a timeout, reach the caller's await.
            try
            {
                var response = await new HttpClient().PostAsync(ServerUri, content);
                // An error status does not throw; it falls through to the null below just like an
                // unreachable server, so callers cannot tell the two apart.
                if (response.IsSuccessStatusCode)
                {
                    return response;
                }
            }
            catch (HttpRequestException)
            {
            }
            return null;
        }

        /// <summary>
        /// Send the device details to the server and request the stock inventory
        /// </summary>
        public static async Task<string>  StockInventory(string ServerUri,
            string DevicePlatform, string PlatformVersion, string DeviceModel, string DeviceID, string UserAnalytics)
        {
            // Stays null unless a successful response arrives, so null is what the caller receives
            // on any failure.
            string responseContent = null;
            string XWordsPlatform = string.Empty;
            // Builds the platform tag from iOS or Android combined with Phone or Tablet; an
            // Android tablet, for example, gives "XWords/Android/Tablet". Any other platform, or
            // an idiom such as Desktop, leaves the empty string, which is still sent as the field
            // value. Each request method repeats this same switch.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/iOS/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/iOS/Tablet";
                        }
                    }
                    break;
                case Device.Android:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/Android/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/Android/Tablet";
                        }
                    }
                    break;
                default:
                    break;
            }

            // The Query value selects the server operation, and the five device strings are
            // forwarded exactly as the caller passed them.
            var dict = new Dictionary<string, string>
            {
                    {"XWordsPlatform", XWordsPlatform},
                    {"Query", "StockInventory"},
                    {"DevicePlatform", DevicePlatform},
                    {"PlatformVersion", PlatformVersion},
                    {"DeviceModel", DeviceModel},
                    {"DeviceID", DeviceID},
                    {"UserAnalytics", UserAnalytics}
            };

            var content = new FormUrlEncodedContent(dict);
            var response = await Post(ServerUri, content);


            if (response != null)
            {
                // Result blocks until the body has been read; by this point the status has already
                // arrived.
                responseContent = response.Content.ReadAsStringAsync().Result;
            }
            return responseContent;
        }
        /// <summary>
        /// Posts a score with the SaveGameScore query and returns the server's reply text, or null
        /// when Post fails.
        /// </summary>
        public static async Task<string>  RemoteStoreScore(string ServerUri, string Score)
        {
            string responseContent = null;
            string XWordsPlatform = string.Empty;
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/iOS/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/iOS/Tablet";
                        }
                    }
                    break;
                case Device.Android:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/Android/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/Android/Tablet";
                        }
                    }
                    break;
                default:
                    break;
            }

            // GameScore joins the score and the tag with a pipe, so a score of "120" from an iOS
            // phone is sent as "120|XWords/iOS/Phone", alongside the tag's own field. On an
            // unrecognized platform the value ends in a bare pipe, as in "120|".
            var dict = new Dictionary<string, string>
            {
                    {"XWordsPlatform", XWordsPlatform},
                    {"Query", "SaveGameScore"},
                    {"GameScore", Score+"|"+XWordsPlatform}
            };
            var content = new FormUrlEncodedContent(dict);
            var response = await Post(ServerUri, content);
            if (response != null)
            {
                responseContent = response.Content.ReadAsStringAsync().Result;
            }
            return responseContent;
        }
        /// <summary>
        /// Requests the network score list with the NetScoresDisplay query; only the tag is sent,
        /// and null comes back when Post fails.
        /// </summary>
        public static async Task<string>  NetScoresRead(string ServerUri)
        {
            string responseContent = null;
            string XWordsPlatform = string.Empty;
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/iOS/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/iOS/Tablet";
                        }
                    }
                    break;
                case Device.Android:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/Android/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/Android/Tablet";
                        }
                    }
                    break;
                default:
                    break;
            }

            var dict = new Dictionary<string, string>
            {
                    {"XWordsPlatform", XWordsPlatform},
                    {"Query", "NetScoresDisplay"}
            };
            var content = new FormUrlEncodedContent(dict);
            var response = await Post(ServerUri, content);
            if (response != null)
            {
                responseContent = response.Content.ReadAsStringAsync().Result;
            }
            return responseContent;
        }

        /// <summary>
        /// Asks the server about the set named by Set, which is sent in the SetID field.
        /// </summary>
        public static async Task<string>  SetAvailability(string ServerUri, string Set)
        {
            string XWordsPlatform = string.Empty;
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/iOS/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/iOS/Tablet";
                        }
                    }
                    break;
                case Device.Android:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/Android/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/Android/Tablet";
                        }
                    }
                    break;
                default:
                    break;
            }

            var dict = new Dictionary<string, string>
            {
                    {"XWordsPlatform", XWordsPlatform},
                    {"Query", "SetAvailability"},
                    {"SetID", Set}
            };
            var content = new FormUrlEncodedContent(dict);
            var response = await Post(ServerUri, content);
            if (response != null)
            {
                return response.Content.ReadAsStringAsync().Result;
            }
            else
            {
                // Unlike the other requests, failure here returns this literal instead of null,
                // both for an unreachable server and for an error status.
                return "No_Internet";
            }
        }

        /// <summary>
        /// Fetches the zip for StockID, unpacks its entries into the local folder dirID as numbered
        /// .mat files, and encrypts each file in place with Pass and Salt; the downloaded zip
        /// itself is deleted afterwards.
        /// </summary>
        public static async Task<string> RemoteStockLoad(string ServerUri, string StockID,
            string Pass,byte[] Salt,string dirID)
        {
            string XWordsPlatform = string.Empty;
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/iOS/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/iOS/Tablet";
                        }
                    }
                    break;
                case Device.Android:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/Android/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/Android/Tablet";
                        }
                    }
                    break;
                default:
                    break;
            }

            var dict = new Dictionary<string, string>
            {
                    {"XWordsPlatform", XWordsPlatform},
                    {"Query", "StockZipNext"},
                    {"StockID", StockID}
            };

            var content = new FormUrlEncodedContent(dict);
            var response = await Post(ServerUri, content);
            // Nothing is written locally when the request fails; the method goes straight to "KO".
            if (response != null)
            {
                // From the zip name calibrate subsequent new puzzle filenames
                string[] entryName = StockID.Split('_');
                // StockID needs at least three underscore-separated parts, and the third must hold
                // an integer before a dot; otherwise the indexing, Substring or Parse throws. For
                // "x_y_3.zip" the part is "3" and the base number is 1500.
                int entryNumSequenced = 500 * Int32.Parse(entryName[2].Substring(0, entryName[2].IndexOf('.')));

                // The folder is created under local storage on first use and reused on later
                // loads.
                IFolder folder = await FileSystem.Current.LocalStorage.CreateFolderAsync(dirID,
                                    CreationCollisionOption.OpenIfExists);
                IFile puzzlezip = await folder.CreateFileAsync(StockID, CreationCollisionOption.OpenIfExists);

                // The whole archive is held in memory before it is written to the file.
                var responseContent = response.Content.ReadAsByteArrayAsync().Result;

                Stream stream1 = null;
                ZipArchive zip = null;
                string entryNameNum = string.Empty;
                IFile fileBuffer;
                string puzzleEncrypted = string.Empty;


                // The download is written into the local zip file, and the archive is then read
                // from that same stream.
                using (stream1 = (await puzzlezip.OpenAsync(PCLStorage.FileAccess.ReadAndWrite)))
                {
                    stream1.Write(responseContent, 0, responseContent.Length);

                    using (zip = new ZipArchive(stream1))
                    {
                        int i = 0;
                        // With a base of 1500, a Stock folder skips the first entry at -500, names
                        // the next entries 1001 through 1500, and stops once i reaches 1, so it
                        // writes at most 500 files. Any other folder numbers every entry from 1500
                        // upward with no limit.
                        if (dirID == "Stock")
                        {
                            i = -500;
                        }
                        foreach (ZipArchiveEntry entry in zip.Entries)
                        {
                            // Stock sets start at offset -500, skip the first entry and end with the set's
                            // 500th grid; other folders take every entry from offset 0.
                            if ((dirID == "Stock" && i != -500) || dirID != "Stock")
                            {
                                entryNameNum = string.Empty;
                                puzzleEncrypted = string.Empty;
                                // The name keeps the first two StockID parts and puts the running
                                // number in place of the third, as in "x_y_1001.mat".
                                entryNameNum = entryName[0] + "_" + entryName[1] + "_" + (entryNumSequenced + i).ToString() + ".mat";


                                // ReplaceExisting overwrites any same-named file left by an
                                // earlier load; the entry's raw bytes are copied here, before
                                // encryption.
                                using (Stream outPutStream = await (await folder.CreateFileAsync(entryNameNum, PCLStorage.CreationCollisionOption.ReplaceExisting)).OpenAsync(PCLStorage.FileAccess.ReadAndWrite))
                                using (Stream entryStream = entry.Open())
                                {
                                    await entryStream.CopyToAsync(outPutStream);
                                }
                                // The copied entry is read back as text, AES-encrypted with the
                                // caller's password and salt, Base64-encoded and written back
                                // under the same name, so reading it later needs Base64 decoding
                                // and Crypto.DecryptAes with the same Pass and Salt.
                                fileBuffer = await folder.GetFileAsync(entryNameNum);
                                puzzleEncrypted = Convert.ToBase64String(Crypto.EncryptAes(await fileBuffer.ReadAllTextAsync(),
                                        Pass, Salt));

                                await fileBuffer.WriteAllTextAsync(puzzleEncrypted);
                            }
                            // The counter advances for every entry, including the skipped first
                            // one, so each number stays tied to the entry's position in the
                            // archive.
                            i++;
                            if (dirID == "Stock" && i == 1)
                            {
                                break;
                            }
                        }
                    }
                }

                // The callers record the loaded zip in games_stock.txt.
                await puzzlezip.DeleteAsync();

                // Returns the number of digits in the set number, not the number of files written:
                // "3" gives "1" and "12" gives "2".
                return entryName[2].Substring(0, entryName[2].IndexOf('.')).Length.ToString();
            }
            // Returned only when Post yields null.
            return "KO";
        }

        /// <summary>
        /// Requests the list of purchasable sets and returns null on failure, as StockInventory
        /// does.
        /// </summary>
        public static async Task<string>  PurchasedSets(string ServerUri)
        {
            string responseContent = null;
            string XWordsPlatform = string.Empty;
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/iOS/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/iOS/Tablet";
                        }
                    }
                    break;
                case Device.Android:
                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        XWordsPlatform = "XWords/Android/Phone";
                    }
                    else
                    {
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            XWordsPlatform = "XWords/Android/Tablet";
                        }
                    }
                    break;
                default:
                    break;
            }

            var dict = new Dictionary<string, string>
            {
                    {"XWordsPlatform", XWordsPlatform},
                    {"Query", "PurchasableSets"}
            };
            var content = new FormUrlEncodedContent(dict);
            var response = await Post(ServerUri, content);
            if (response != null)
            {
                responseContent = response.Content.ReadAsStringAsync().Result;
            }
            return responseContent;
        }
    }
}
