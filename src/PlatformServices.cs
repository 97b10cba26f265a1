using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using PCLStorage;
using Plugin.InAppBilling.Abstractions;

[assembly: Dependency(typeof(xwords04.SaveAndLoad))]
[assembly: Dependency(typeof(xwords04.Localize))]

namespace xwords04
{
	/// <summary>Text files of the game, by name, in the app's local storage.</summary>
	public interface ISaveAndLoad
	{
		bool FileExists(string filename);
		Task<string> LoadTextAsync(string filename);
		Task SaveTextAsync(string filename, string text);
	}

	/// <summary>The device's language.</summary>
	public interface ILocalize
	{
		CultureInfo GetCurrentCultureInfo();
	}

	/// <summary>Ends the app; the phone's part.</summary>
	public interface ICloseApplication
	{
		void closeApplication();
	}

	/// <summary>Reports the screen shown to the analytics service; the phone's part.</summary>
	public interface IFirebaseAnalytics
	{
		void Track_App_Page(string pageName);
	}

	/// <summary>
	/// The files sit in the same folder as PCLStorage's LocalStorage, beside its Stock and
	/// Preferences folders.
	/// </summary>
	public class SaveAndLoad : ISaveAndLoad
	{
		static string PathOf(string filename)
		{
			return Path.Combine(FileSystem.Current.LocalStorage.Path, filename);
		}

		public bool FileExists(string filename)
		{
			return File.Exists(PathOf(filename));
		}

		public Task<string> LoadTextAsync(string filename)
		{
			return Task.FromResult(File.ReadAllText(PathOf(filename)));
		}

		public Task SaveTextAsync(string filename, string text)
		{
			File.WriteAllText(PathOf(filename), text);
			return Task.CompletedTask;
		}
	}

	/// <summary>The device's language is the UI culture the app runs under.</summary>
	public class Localize : ILocalize
	{
		public CultureInfo GetCurrentCultureInfo()
		{
			return CultureInfo.CurrentUICulture;
		}
	}

	/// <summary>
	/// The store's answer is the purchase check: a purchase counts when the store hands signed
	/// data for it.
	/// </summary>
	public class InAppBillingVerifyPurchase : IInAppBillingVerifyPurchase
	{
		public Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null)
		{
			return Task.FromResult(!string.IsNullOrEmpty(signedData) && !string.IsNullOrEmpty(signature));
		}
	}
}
