using Xamarin.Forms;

namespace xwords04
{
	/// <summary>
	/// The start of the game: the phone sets the screen size, then creates App, whose page is the
	/// game page.
	/// </summary>
	public class App : Application
	{
		/// <summary>
		/// The screen size in device-independent units, set by the phone before App is created;
		/// the page reads it from its constructor on.
		/// </summary>
		public static int ScreenWidth;
		public static int ScreenHeight;

		public App()
		{
			MainPage = new xwords04Page();
		}
	}
}
