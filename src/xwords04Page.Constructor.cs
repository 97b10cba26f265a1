/*
 * Sets up the main game page in one constructor. It first resolves the platform file and
 * localization services. Next it gives every shared field of the partial page class a default: the
 * selected game, the per-game switches, purchase and download strings, keyboard letter orders and
 * sound file names. It then creates each grid, label, image, slider, button and dialog part the
 * page arranges later, using sizes read once from App.ScreenWidth and App.ScreenHeight. Only then
 * does it load XAML, prepare the page, set the content, hook SizeChanged and start a new game.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.Serialization.Json;
using Xamarin.Forms.Xaml.Internals;

namespace xwords04
{
	public partial class xwords04Page : ContentPage 
	{
		/// <summary>
		/// The body runs in a strict order: services and plain defaults first, then view objects,
		/// then XAML loading, page preparation, content assignment, analytics, the resize hook and
		/// the first game. Those last six statements can reach any field of the partial class.
		/// Moving one of them above the assignments would run it before the fields it may touch
		/// exist, and those fields would still be null.
		/// </summary>
		public xwords04Page ()
		{									
			// DependencyService.Get returns the implementation of ISaveAndLoad that the platform
			// project registered, or null when none is registered. The result is kept in a field,
			// so the rest of the page works through this one reference rather than resolving the
			// service again.
			fileService = DependencyService.Get<ISaveAndLoad>();
			// The ILocalize lookup works the same way and is also null when nothing is registered.
			// Both services are resolved before any view is built, so they are ready when
			// Xwords04PagePrepare and NewGame run at the end of the constructor.
			localizationService = DependencyService.Get<ILocalize>();			
			// The TimeSpan constructor used here takes days, hours, minutes, seconds and
			// milliseconds, so this adds exactly 1000 ms. If Now reads t, timeStart becomes t + 1
			// s. timeStop, read on the next line, is about t. So timeStop minus timeStart starts
			// near minus one second, and it stays that way until other code assigns new times.
			timeStart = System.DateTime.Now.Add (new System.TimeSpan (0, 0, 0, 0, 1000));
			// DateTime.Now is read a second time here, so timeStop can be a few ticks later than
			// the instant used for timeStart. The one-second gap between the two fields is
			// therefore only approximate, not exact.
			timeStop = System.DateTime.Now;
			// PCLStorage's LocalStorage is the app's local storage folder on the running platform.
			// Holding it in a field lets file code elsewhere in the class create and open files
			// relative to one folder object, instead of asking FileSystem.Current each time.
			libraryDirectory = PCLStorage.FileSystem.Current.LocalStorage;		
			// From here on, the string fields start as empty rather than null. Comparisons, Length
			// checks, Contains calls and concatenations on them therefore work before any real
			// value is assigned. Contains on an empty string returns false for any non-empty
			// argument, and += simply appends to it.
			activePlatform = string.Empty;
			StockID = string.Empty;
			DirID = string.Empty;
			playedGrids = string.Empty;
			// One Random instance is created and kept for the page. The parameterless constructor
			// seeds from the clock, so several instances made in quick succession can produce the
			// same sequence. Drawing every value from this single field gives one continuing
			// sequence instead.
			random1 = new System.Random ();
			// Both flags start true. Any check of them that runs before other code changes them
			// takes the true branch, including checks made inside NewGame at the end of this
			// constructor.
			keepTimerOn = true;
			scoresScreenAccess = true;
			// Splitting an empty string does not give an empty array. "".Split('\n') returns one
			// element, the empty string, so fileLoaded.Length is 1 and fileLoaded[0] is "" until a
			// file's text is split into it. Index 0 is therefore always valid on this default, and
			// a loop over the array runs once.
			fileLoaded = string.Empty.Split (new char[] { '\n' });
			// rowItems is split on commas instead of newlines, but the result is the same: a
			// one-element array holding "". Code that reads rowItems[0] gets an empty string, not
			// an IndexOutOfRangeException.
			rowItems = string.Empty.Split (new char[] { ',' });
			gameTypeLocale = string.Empty;
			entryNameNum = string.Empty;
			setToInstall = string.Empty;
			setToPurchaseName = string.Empty;
			// The purchase and download strings here start empty. Splitting one of them gives a
			// single empty entry, and searching one finds nothing, so code that tests them before
			// any value arrives sees "nothing recorded" rather than a null reference.
			refundedsIds = string.Empty;
			productsIds = string.Empty;
			purchaseVsRestore = string.Empty;
			setAvailability = string.Empty;
			serieToDownload = string.Empty;
			// nickName defaults to the localized resource Me. AppResources is read at the moment
			// the page is built, so the default follows the UI culture active at construction. A
			// later culture change does not alter this value unless code assigns it again.
			nickName = xwords04.Resx.AppResources.Me;
			// The default selection is English, 10x10 and CasediXWords. These are plain strings,
			// not enum members, so later comparisons match only the exact spelling and case used
			// here. Changing the text of a default changes which branch string-comparing code will
			// take.
			gameLanguageSelected = "English";
			gameSizeSelected = "10x10";
			gameTypeSelected = "CasediXWords";
			// There are three switches per game type, for four types, making twelve flags; all of
			// them start true. The two keyboard flags that follow also start true. The checkbox
			// images built further down are all created as unchecked.png, independent of these
			// values.
			casediXWordsTimer = true;
			casediXWordsMatchingWordsHelper = true;
			casediXWordsSoundEffects = true;
			codediXWordsTimer = true;
			codediXWordsMatchingWordsHelper = true;
			codediXWordsSoundEffects = true;
			casedPerfectsTimer = true;
			casedPerfectsMatchingWordsHelper = true;
			casedPerfectsSoundEffects = true;
			codedPerfectsTimer = true;
			codedPerfectsMatchingWordsHelper = true;
			codedPerfectsSoundEffects = true;
			codedxwordsrandkeyboard = true;
			codedperfectsrandkeyboard = true;
			// lettersSort_grid9 gets its starting value here, before any grid or game exists. Code
			// that reads it before reassigning it sees 3.
			lettersSort_grid9 = 3;
			// These are three 26-letter orderings of the capital letters: plain A to Z, then the
			// AZERTY and QWERTY key orders read row by row. The AZERTY rows hold 10, 10 and 6
			// letters, and the QWERTY rows hold 10, 9 and 7. Each string holds every letter
			// exactly once, so any index from 0 to 25 picks a distinct letter and all three
			// strings have Length 26.
			lettersAlpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			lettersAzerty = "AZERTYUIOPQSDFGHJKLMWXCVBN";
			lettersQwerty = "QWERTYUIOPASDFGHJKLZXCVBNM";
			playScoreTxtSave = string.Empty;
			timePlayedTxtSave = string.Empty;
			// Four sound file names are written as one newline-separated literal and split. The
			// result is an array of exactly four names, at indexes 0 to 3. Adding a fifth sound
			// means adding one more newline-separated entry inside the literal, and
			// applaudissements.Length grows with it.
			applaudissements = "FireworksFinale.mp3\napplaudissAdos.mp3\nLongApplause.mp3\nsmall_crown_applause.mp3".Split(new char[] { '\n'} ) ;
			// pass0 holds a literal string. salt1 and salt2 hold the UTF-8 bytes of two other
			// literals. Encoding.UTF8.GetBytes returns a new array on every call, so the two byte
			// fields never share storage, and changing one array's contents leaves the other
			// intact.
			pass0 = "PASSWORD_PLACEHOLDER";
			salt1 = System.Text.Encoding.UTF8.GetBytes ("SALT1_PLACEHOLDER");
			salt2 = System.Text.Encoding.UTF8.GetBytes ("SALT2_PLACEHOLDER");
			launchApp = true;
			// labels2Fill2 follows the same pattern as fileLoaded: a one-element array holding "",
			// not an empty array.
			labels2Fill2 = string.Empty.Split (new char[] { '\n' });
			// colWidth is a fixed array of 100 doubles, all 0.0 at creation. Valid indexes run
			// from 0 to 99. Writing or reading index 100 or more throws IndexOutOfRangeException,
			// because the array never grows on its own.
			colWidth = new double[100];
			// errorsCatched and sessionStartTime start empty, so text can be appended with += from
			// the first use. A check such as string.IsNullOrEmpty on them is true until something
			// is written.
			errorsCatched = string.Empty;
			sessionStartTime = string.Empty;
			// start grids
			grid1 = new Grid { VerticalOptions = LayoutOptions.Start, 	HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 1.5, RowSpacing = 1.5, Padding = new Thickness( 10, 0 , 10 , 0 ) };		
			// grid9 asks for the screen width minus 20 units, the same 20 that grid1 loses to its
			// 10-unit left and right padding. With ScreenWidth 360 it requests 340.
			// App.ScreenWidth is read once here, so a later change of screen size does not update
			// this request unless other code sets WidthRequest again.
			grid9 = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, 	HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 1.5, RowSpacing = 1.5 , BackgroundColor = Color.Transparent ,  WidthRequest = App.ScreenWidth - (20)  };
			// The horizontal ScrollView lets a row of words wider than the screen scroll sideways.
			// Color.FromRgba with integer arguments uses 0 to 255 channels, so alpha 30 is about
			// 12 percent opacity over what lies behind. The 10-unit side margins match the padding
			// of grid1.
			casedGamesTapableWordsList_ScrollView = new ScrollView { VerticalOptions = LayoutOptions.FillAndExpand,  HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = ScrollOrientation.Horizontal,  BackgroundColor = Color.FromRgba (255, 235, 102, 30), Margin = new Thickness (10, 0, 10, 0) };
			// Zero row and column spacing keeps neighbouring cells touching. The 20-unit left and
			// right padding insets the content from the edges of the scroll area.
			casedGamesTapableWordsList_Grid = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 0 , Padding = new Thickness ( 20 , 0 , 20 , 0 ) } ;
			// The grid has five star columns, each weighted ScreenWidth * 0.2. Star weights are
			// relative, so each column gets one fifth of the grid's width whatever the screen
			// size. On a 360-wide screen the weights are 72 each, 360 in all, still one fifth
			// each. Alpha 127 is about half opacity, the same black as the advertisements strip.
			topMenu_Grid = new Grid { HeightRequest = 60, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand , BackgroundColor = Color.FromRgba (0, 0, 0, 127) 
				,ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth*0.2, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth*0.2, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth*0.2, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth*0.2, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth*0.2, GridUnitType.Star) }
					}
			} ;
			// Two star columns weighted ScreenWidth / 2 split the row into equal halves. The
			// 10-unit padding inside and the 10-unit side margins outside inset the content 20
			// units from each side of its parent.
			timeAndScoreButtons_Grid = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 0 , Padding = new Thickness(10) ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth / 2, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth / 2, GridUnitType.Star) } 
					},
				BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) ,				
				Margin = new Thickness (10, 0, 10, 0)
			};
			// The advertisements strip asks for the full screen width and a height of 60. It uses
			// the same half-transparent black as topMenu_Grid, so the two bars look alike.
			advertisements = new Grid { WidthRequest = App.ScreenWidth , HeightRequest = 60 , VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand , BackgroundColor = Color.FromRgba (0, 0, 0, 127) };
			// ads AdMob framework	
			adMobView_bottom_banner = new AdMobView {
				IsVisible = false, 
				Padding = new Thickness(0, 5)
			};
			// adMobView_xwords_banner is a Label, not an AdMobView, and it is visible from the
			// start with the localized startup text. Its ClassId and StyleId are both
			// inAppPurchases, a tag that an event handler can test on its sender to tell this view
			// from others.
			adMobView_xwords_banner = new Label { Text = xwords04.Resx.AppResources.iXWordsStartup ,ClassId="inAppPurchases" , StyleId="inAppPurchases" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White, FontAttributes = FontAttributes.Bold , BackgroundColor = Color.Transparent , FontSize = Device.GetNamedSize (NamedSize.Small, typeof (Label)) , IsVisible = true };
			// The time label starts as the localized word Time, two spaces, then 0:00. Code that
			// updates it has to rebuild the whole string, because Text holds prefix and value
			// together.
			timePlayed = new Label { Text = xwords04.Resx.AppResources.Time + "  0:00" , ClassId="timePlayed" , StyleId="timePlayed" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, TextColor = Color.White, FontAttributes = FontAttributes.Bold , BackgroundColor = Color.Transparent , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The Score prefix is a literal and is not taken from AppResources, unlike the Time
			// prefix above. It therefore reads the same in every UI language.
			playScore = new Label { Text = "Score  0" , ClassId="playScore" , StyleId="playScore" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, TextColor = Color.White, FontAttributes = FontAttributes.Bold , BackgroundColor = Color.Transparent , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };			
			// AspectFit scales preferences.png to fit entirely inside its bounds without cropping,
			// keeping its proportions. The 15-unit top and bottom margins reduce the height left
			// for the picture by 30 units.
			image1 = new Image { Source = ImageSource.FromFile ("preferences.png"),  Aspect = Aspect.AspectFit, Margin = new Thickness(0, 15 , 0 , 15 ) };
			// Aspect.Fill stretches green_deck.png to exactly fill its bounds. Unlike the
			// AspectFit images elsewhere, it may distort the picture when the bounds have a
			// different ratio.
			image3 = new Image { Source = "green_deck.png" ,  Aspect = Aspect.Fill };
			// start relativeLayout
			relativeLayout0 = new RelativeLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand  , BackgroundColor = Color.FromRgba (0, 0, 0, 55) };
			// relativeLayout0 becomes the page content near the end of the constructor.
			// relativeLayout1 and relativeLayout2 are visible with transparent backgrounds.
			// relativeLayout3, 4, 5 and 6 are created with IsVisible false, so they show nothing
			// until code makes them visible.
			relativeLayout1 = new RelativeLayout { VerticalOptions = LayoutOptions.Fill, HorizontalOptions = LayoutOptions.Fill, BackgroundColor = Color.Transparent } ;

			// The rows are 50, ScreenHeight * 0.2 - 50 and ScreenHeight * 0.3 - 50 units tall.
			// With ScreenHeight 640 that gives 50, 78 and 142, 270 in all. The second height goes
			// negative when ScreenHeight is under 250, and the third when it is under about 167.
			// The values are fixed here and do not follow later size changes on their own.
			relativeLayout1Grid = new Grid { VerticalOptions = LayoutOptions.Fill, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 0 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = GridLength.Star}
					},
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength (50) }, 
						new RowDefinition { Height = new GridLength ( -50 + ( App.ScreenHeight * 0.2 ) ) } , 
						new RowDefinition { Height = new GridLength ( -50 + ( App.ScreenHeight * 0.3 ) ) }
					}
			};
			relativeLayout2 = new RelativeLayout { VerticalOptions = LayoutOptions.Fill, HorizontalOptions = LayoutOptions.Fill, BackgroundColor = Color.Transparent } ;
			image7 = new Image { Source =  "logo2_xwords_maxi.png"  , Aspect = Aspect.AspectFit } ;
			// relativeLayout3 starts hidden like layouts 4 to 6.
			relativeLayout3 = new RelativeLayout { VerticalOptions = LayoutOptions.Fill, HorizontalOptions = LayoutOptions.Fill, IsVisible = false } ;
			grids_6_8_stackLayout = new StackLayout {  };
			gamesTypesLabel = new Label { Text = xwords04.Resx.AppResources.GamesTypes , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The counters are labels whose values live only in Text, as strings. The four
			// game-type local labels start at 2500, and every credit and remote label starts at 0.
			// Code that computes with them must parse Text first, and int.Parse throws
			// FormatException on any text that is not a number.
			localNumLabel_CasediXWords = new Label { Text = "2500" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			localNumLabel_CodediXWords = new Label { Text = "2500" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))  };
			localNumLabel_CasedPerfect = new Label { Text = "2500" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			localNumLabel_CodedPerfect = new Label { Text = "2500" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_CasediXWords = new Label { Text = "0" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_CodediXWords = new Label { Text = "0" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_CasedPerfect = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_CodedPerfect = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black   , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_CasediXWords = new Label { Text = "0" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_CodediXWords = new Label { Text = "0" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_CasedPerfect = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_CodedPerfect = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			gamesLanguagesLabel = new Label { Text = xwords04.Resx.AppResources.GamesLanguages , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// Five language labels start at 1000, while Portuguese, Dutch and Latin start at 0.
			// That makes eight languages, the same count as the eight rows of grid7 and the eight
			// games_languages_row images below.
			localNumLabel_Deutsch = new Label { Text = "1000" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			localNumLabel_English = new Label { Text = "1000" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			localNumLabel_French = new Label { Text = "1000" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			localNumLabel_Italian = new Label { Text = "1000" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black   , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			localNumLabel_Spanish = new Label { Text = "1000" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))  };
			localNumLabel_Portuguese = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			localNumLabel_Dutch = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			localNumLabel_Latin = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_Deutsch = new Label { Text = "0" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_English = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_French = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black   , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_Italian = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black   , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_Spanish = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))  };
			creditNumLabel_Portuguese = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black    , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_Dutch = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_Latin = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_Deutsch = new Label { Text = "0" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_English = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_French = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_Italian = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black   , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_Spanish = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_Portuguese = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))  };
			remoteNumLabel_Dutch = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_Latin = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))  };
			gamesSizesLabel = new Label { Text = xwords04.Resx.AppResources.GamesSizes , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The 10x10 and 6x6 local labels start at 2500, and their credit and remote labels at
			// 0. There are two sizes, matching the two rows of grid8 and the two games_sizes_row
			// images.
			localNumLabel_10x10 = new Label { Text = "2500" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			localNumLabel_6x6 = new Label { Text = "2500" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_10x10 = new Label { Text = "0" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			creditNumLabel_6x6 = new Label { Text = "0" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_10x10 = new Label { Text = "0" , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			remoteNumLabel_6x6 = new Label { Text = "0" ,  HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, TextColor = Color.Black , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The five star columns are weighted 0.2, 0.3, 0.2, 0.2 and 0.3 of ScreenWidth, 1.2 in
			// all. The narrow columns each get 0.2 / 1.2, about 16.7 percent of the width, and the
			// wide ones 0.3 / 1.2, 25 percent. Four fixed 70-unit rows with 2-unit spacing make 4
			// * 70 + 3 * 2 = 286 units.
			grid6 = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 2 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.2, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.3, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.2, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.2, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.3, GridUnitType.Star) } 
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = 70 }, new RowDefinition { Height = 70 } , new RowDefinition { Height = 70 } , new RowDefinition { Height = 70 }
					}
			};
			// This vertical ScrollView lets the stacked selection grids scroll when they are
			// taller than the space the layout gives them.
			grids_6_8_scrollView = new ScrollView { VerticalOptions = LayoutOptions.StartAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = ScrollOrientation.Vertical };		
			// Only row0 starts as checked.png, and the other three start as unchecked.png, so the
			// game-type group opens with exactly one ticked image. Keeping a single tick means
			// changing the Source of both the old and the new image on each selection. The opaque
			// 255, 245, 235 background gives each cell a solid light fill.
			games_types_row0 = new Image { Source="checked.png" ,Aspect = Aspect.AspectFit, BackgroundColor = Color.FromRgba (255, 245, 235, 255)   };		
			games_types_row1 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255)  };
			games_types_row2 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255)  };
			games_types_row3 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255)  };
			// grid7 uses the same five-column weights as grid6 but has eight 70-unit rows, so it
			// is 8 * 70 + 7 * 2 = 574 units tall. A ninth language would need one more
			// RowDefinition here as well as its labels and image.
			grid7 = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 2 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.2, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.3, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.2, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.2, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.3, GridUnitType.Star) } 
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = 70 }, new RowDefinition { Height = 70 } , new RowDefinition { Height = 70 } , new RowDefinition { Height = 70 } , new RowDefinition { Height = 70 } , new RowDefinition { Height = 70 } , new RowDefinition { Height = 70 } , new RowDefinition { Height = 70 }
					}
			};			
			// As with the game types, only row0 starts checked among the eight language images,
			// and rows 1 to 7 start unchecked.
			games_languages_row0 = new Image { Source="checked.png" ,Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255)  };		
			games_languages_row1 = new Image { Source="unchecked.png" ,Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255)  };
			games_languages_row2 = new Image { Source="unchecked.png" ,Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255)  };
			games_languages_row3 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_languages_row4 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_languages_row5 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_languages_row6 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit  , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_languages_row7 = new Image { Source="unchecked.png" ,Aspect = Aspect.AspectFit ,  BackgroundColor = Color.FromRgba (255, 245, 235, 255)  };
			// grid8 repeats the five-column split with only two 70-unit rows, 2 * 70 + 2 = 142
			// units tall.
			grid8 = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 2 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.2, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.3, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.2, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.2, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.3, GridUnitType.Star) } 
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = 70 }, new RowDefinition { Height = 70 } 
					}
			};
			// For the sizes, row0 starts checked and row1 unchecked, again leaving exactly one
			// tick in the group.
			games_sizes_row0 = new Image { Source="checked.png"  ,Aspect = Aspect.AspectFit ,  BackgroundColor = Color.FromRgba (255, 245, 235, 255) };		
			games_sizes_row1 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			// This label fills its cell and centers its text both ways, in the Medium font. Its
			// look differs from the Small, start-aligned section titles around it.
			localNumLabel_Restorable = new Label { Text = xwords04.Resx.AppResources.PurchasesToRestore , HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255), FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))  };
			inAppPurchasesDoneLabel = new Label { Text = xwords04.Resx.AppResources.InAppPurchasesDone , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// Two star columns weighted 0.1725 and 0.8275 of ScreenWidth add up to 1, so they take
			// 17.25 and 82.75 percent of the width. On a 360-wide grid that is about 62 and 298
			// units. Two 70-unit rows with spacing make 142 units.
			grid10 = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 2 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.1725, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.8275, GridUnitType.Star) }
					},
				RowDefinitions = 
					{
						new RowDefinition { Height = 70 },
						new RowDefinition { Height = 70 }
					}
			};
			// Both purchase-done images start unchecked, unlike the selection groups above, where
			// row0 starts checked. Nothing is shown as done until code changes a Source.
			inAppPurchasesDone_row0 = new Image { Source="unchecked.png" ,Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };		
			inAppPurchasesDone_row1 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			// These two labels are created without Text, so they are blank until code assigns it.
			// Their centered text and light background match the image cells beside them.
			inAppPurchasesDone_label_row0 = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255)  };
			inAppPurchasesDone_label_row1 = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255)  };
			relativeLayout4 = new RelativeLayout { VerticalOptions = LayoutOptions.Fill, HorizontalOptions =  LayoutOptions.Fill, IsVisible = false } ;
			// This is one more vertical ScrollView with its own StackLayout, following the pattern
			// of grids_6_8_scrollView.
			grid_10_scrollView = new ScrollView { VerticalOptions = LayoutOptions.StartAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = ScrollOrientation.Vertical };
			grid_10_stackLayout = new StackLayout {};
			// Each rules section uses four labels. A white title comes first. A grey 75, 75, 75
			// intro follows, with 35 units of margin above it, then a body, then a closing label
			// with 35 units below it. Those 35-unit margins set the gap between one section's text
			// and the next title.
			casedxwordsrules_Label = new Label { Text = xwords04.Resx.AppResources.CasedName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// StyleId holds a short digit string. The same 1402 appears on all four rules0 labels,
			// while the four rules2 labels carry 1102, 1202, 1302 and 1402. Code that looks views
			// up by StyleId will find more than one match for 1402.
			casedxwordsrules0_Label = new Label { StyleId="1402" , Text = xwords04.Resx.AppResources.iXWordsRules0Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 35 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The body joins ten resource strings with "\n\n": eight cased iXWords rule parts,
			// then the AgainstTheClockPlusAndroid and AgainstTheClockMinus texts. Each "\n\n"
			// leaves an empty line between parts, so an empty resource string still adds a blank
			// gap of its own.
			casedxwordsrules1_Label = new Label {  Text = xwords04.Resx.AppResources.CasediXWordsRules1Txt + "\n\n" + xwords04.Resx.AppResources.CasediXWordsRules1Txt1 + "\n\n"  + xwords04.Resx.AppResources.CasediXWordsRules1Txt2 + "\n\n"  + xwords04.Resx.AppResources.CasediXWordsRules1Txt3 + "\n\n"  + xwords04.Resx.AppResources.CasediXWordsRules1Txt4 + "\n\n"  + xwords04.Resx.AppResources.CasediXWordsRules1Txt5 + "\n\n"  + xwords04.Resx.AppResources.CasediXWordsRules1Txt6 + "\n\n"  + xwords04.Resx.AppResources.CasediXWordsRules1Txt7  + "\n\n"  + xwords04.Resx.AppResources.AgainstTheClockPlusAndroid + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockMinus , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			casedxwordsrules2_Label = new Label { StyleId="1102" , Text = xwords04.Resx.AppResources.CasediXWordsRules2Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 10 , 10 , 35 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedxwordsrules_Label = new Label { Text = xwords04.Resx.AppResources.CodedName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedxwordsrules0_Label = new Label { StyleId="1402" ,  Text = xwords04.Resx.AppResources.iXWordsRules0Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 35 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The coded iXWords body is built like the cased one: eight coded rule parts plus the
			// two against-the-clock texts, ten strings and nine blank-line separators.
			codedxwordsrules1_Label = new Label {  Text = xwords04.Resx.AppResources.CodediXWordsRules1Txt + "\n\n" + xwords04.Resx.AppResources.CodediXWordsRules1Txt1 + "\n\n"  + xwords04.Resx.AppResources.CodediXWordsRules1Txt2 + "\n\n"  + xwords04.Resx.AppResources.CodediXWordsRules1Txt3 + "\n\n"  + xwords04.Resx.AppResources.CodediXWordsRules1Txt4 + "\n\n"  + xwords04.Resx.AppResources.CodediXWordsRules1Txt5 + "\n\n"  + xwords04.Resx.AppResources.CodediXWordsRules1Txt6 + "\n\n"  + xwords04.Resx.AppResources.CodediXWordsRules1Txt7  + "\n\n"  + xwords04.Resx.AppResources.AgainstTheClockPlusAndroid + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockMinus , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedxwordsrules2_Label = new Label { StyleId="1202" ,  Text = xwords04.Resx.AppResources.CodediXWordsRules2Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 10 , 10 , 35 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			casedperfectsrules_Label = new Label { Text = xwords04.Resx.AppResources.CasedPerfectName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			casedperfectsrules0_Label = new Label { StyleId="1402" , Text = xwords04.Resx.AppResources.iXWordsRules0Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 35 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The cased Perfects body stops at CasedPerfectRules1Txt6, one part fewer than the
			// others. With the two against-the-clock texts it joins nine strings.
			casedperfectsrules1_Label = new Label { Text = xwords04.Resx.AppResources.CasedPerfectRules1Txt + "\n\n" + xwords04.Resx.AppResources.CasedPerfectRules1Txt1 + "\n\n"  + xwords04.Resx.AppResources.CasedPerfectRules1Txt2 + "\n\n"  + xwords04.Resx.AppResources.CasedPerfectRules1Txt3 + "\n\n"  + xwords04.Resx.AppResources.CasedPerfectRules1Txt4 + "\n\n"  + xwords04.Resx.AppResources.CasedPerfectRules1Txt5 + "\n\n"  + xwords04.Resx.AppResources.CasedPerfectRules1Txt6 + "\n\n"  + xwords04.Resx.AppResources.AgainstTheClockPlusAndroid + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockMinus , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			casedperfectsrules2_Label = new Label { StyleId="1302" , Text = xwords04.Resx.AppResources.CasedPerfectRules2Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 10 , 10 , 35 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedperfectsrules_Label = new Label { Text = xwords04.Resx.AppResources.CodedPerfectName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedperfectsrules0_Label = new Label { StyleId="1402" ,  Text = xwords04.Resx.AppResources.iXWordsRules0Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 35 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The coded Perfects body is back to eight rule parts, Txt through Txt7, plus the two
			// against-the-clock texts, ten strings in all.
			codedperfectsrules1_Label = new Label {  Text = xwords04.Resx.AppResources.CodedPerfectRules1Txt + "\n\n" + xwords04.Resx.AppResources.CodedPerfectRules1Txt1 + "\n\n"  + xwords04.Resx.AppResources.CodedPerfectRules1Txt2 + "\n\n"  + xwords04.Resx.AppResources.CodedPerfectRules1Txt3 + "\n\n"  + xwords04.Resx.AppResources.CodedPerfectRules1Txt4 + "\n\n"  + xwords04.Resx.AppResources.CodedPerfectRules1Txt5 + "\n\n"  + xwords04.Resx.AppResources.CodedPerfectRules1Txt6 + "\n\n"  + xwords04.Resx.AppResources.CodedPerfectRules1Txt7  + "\n\n"  + xwords04.Resx.AppResources.AgainstTheClockPlusAndroid + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockMinus , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedperfectsrules2_Label = new Label { StyleId="1402" ,  Text = xwords04.Resx.AppResources.CodedPerfectRules2Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 10 , 10 , 35 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The arrows come in pairs. Each even-numbered image holds arrow_scores.png and starts
			// hidden, and each odd-numbered one holds arrow_scores_back.png and starts visible, so
			// every section opens with its back arrow showing. The pairs run from 20 and 21 up to
			// 32 and 33. Keeping exactly one arrow visible per pair means flipping IsVisible on
			// both images together.
			image20 = new Image { Source= "arrow_scores.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 , IsVisible = false  };
			image21 = new Image { Source= "arrow_scores_back.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 };
			image22 = new Image { Source= "arrow_scores.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 , IsVisible = false  };
			image23 = new Image { Source= "arrow_scores_back.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 };
			image24 = new Image { Source= "arrow_scores.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 , IsVisible = false  };
			image25 = new Image { Source= "arrow_scores_back.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 };
			image26 = new Image { Source= "arrow_scores.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 , IsVisible = false  };
			image27 = new Image { Source= "arrow_scores_back.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 };
			casedxwordsrules_Grid0 = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 )
			,RowDefinitions = 
					{
						new RowDefinition  { Height = new GridLength(40) }
					}
			};
			codedxwordsrules_Grid2 = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) 
			,RowDefinitions = 
					{
						new RowDefinition  { Height = new GridLength(40) }
					}
			};
			casedperfectsrules_Grid4 = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 )
			,RowDefinitions = 
					{
						new RowDefinition  { Height = new GridLength(40) }
					}
			};
			codedperfectsrules_Grid6 = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 )
			,RowDefinitions = 
					{
						new RowDefinition  { Height = new GridLength(40) }
					}
			};
			howtogetmoregamestoplay_Grid = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 )
			,RowDefinitions = 
					{
						new RowDefinition  { Height = new GridLength(40) }
					}
			};
			confidentialityrules_Grid = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 )
			,RowDefinitions = 
					{
						new RowDefinition  { Height = new GridLength(40) }
					}
			};
			copyrightrules_Grid = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 )
			,RowDefinitions = 
					{
						new RowDefinition  { Height = new GridLength(40) }
					}
			};
			
			howtogetmoregamestoplay_Label = new Label { Text = xwords04.Resx.AppResources.HowtogetmoregamestoplayName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			image28 = new Image { Source= "arrow_scores.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 , IsVisible = false  };
			image29 = new Image { Source= "arrow_scores_back.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 };			
			// The how-to section takes its two intro lines from iXWordsRules1Txt and
			// iXWordsRules2Txt, while the rules sections use iXWordsRules0Txt. Its second intro
			// has a 20-unit top margin instead of the 35 used elsewhere.
			howtogetmoregamestoplay0_Label = new Label { Text = xwords04.Resx.AppResources.iXWordsRules1Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 35 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// Three how-to resource strings are joined with blank lines between them.
			howtogetmoregamestoplay1_Label = new Label {  Text = xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt  + "\n\n" + xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt1  + "\n\n" + xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt2  , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			howtogetmoregamestoplay2_Label = new Label {   Text = xwords04.Resx.AppResources.iXWordsRules2Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 20 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// Eight strings are joined in the order Txt6, Txt7, Txt8, Txt9, then Txt3, then Txt10,
			// Txt11 and Txt12. The order on screen is the order written here, not the numeric
			// order of the resource names.
			howtogetmoregamestoplay3_Label = new Label {  Text = xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt6  + "\n\n" + xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt7  + "\n\n" + xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt8  + "\n\n" + xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt9  + "\n\n" + xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt3  + "\n\n" + xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt10  + "\n\n" + xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt11  + "\n\n" + xwords04.Resx.AppResources.Howtogetmoregamestoplay1Txt12 , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10,10 , 10 , 35 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			confidentialityrules_Label = new Label { Text = xwords04.Resx.AppResources.ConfidentialityrulesName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			image30 = new Image { Source= "arrow_scores.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 , IsVisible = false  };
			image31 = new Image { Source= "arrow_scores_back.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 };			
			confidentialityrules0_Label = new Label { Text = xwords04.Resx.AppResources.iXWordsRules3Txt, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 35 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// Twelve Android-suffixed confidentiality strings, 1 through 12, are joined in numeric
			// order with blank lines between them.
			confidentialityrules1_Label = new Label { Text = xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid1 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid2 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid3 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid4 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid5 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid6 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid7 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid8 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid9 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid10 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid11 + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1TxtAndroid12 , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			confidentialityrules2_Label = new Label { Text = xwords04.Resx.AppResources.iXWordsRules4Txt , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 20 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// Ten strings are joined: Txt6 to Txt9, the Txt10Android variant, Txt11, then Txt13 to
			// Txt16. The 35-unit bottom margin closes the confidentiality section.
			confidentialityrules3_Label = new Label { Text = xwords04.Resx.AppResources.Confidentialityrules1Txt6  + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1Txt7  + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1Txt8  + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1Txt9  + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1Txt10Android  + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1Txt11  + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1Txt13  + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1Txt14  + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1Txt15  + "\n\n" + xwords04.Resx.AppResources.Confidentialityrules1Txt16 , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 10 , 10 , 35 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			copyrightrules_Label = new Label { Text = xwords04.Resx.AppResources.CopyrightrulesName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			image32 = new Image { Source= "arrow_scores.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 , IsVisible = false  };
			image33 = new Image { Source= "arrow_scores_back.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 };			
			copyrightrules0_Label = new Label { Text = xwords04.Resx.AppResources.iXWordsRules5Txt, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 35 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			copyrightrules1_Label = new Label { Text = xwords04.Resx.AppResources.Copyrightrules1Txt + "\n\n" + xwords04.Resx.AppResources.Copyrightrules1Txt3 , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 10 , 10 , 20 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			copyrightrules2_Label = new Label { Text = xwords04.Resx.AppResources.Copyrightrules1Thanks , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// Five strings are joined, starting with the thanks text, and the 35-unit bottom
			// margin ends the section.
			copyrightrules3_Label = new Label { Text = xwords04.Resx.AppResources.Copyrightrules1ThanksMicrosoft + "\n\n" + xwords04.Resx.AppResources.Copyrightrules1Txt4 + "\n\n" + xwords04.Resx.AppResources.Copyrightrules1Txt5 + "\n\n" + xwords04.Resx.AppResources.Copyrightrules1Txt1Andoid + "\n\n" + xwords04.Resx.AppResources.Copyrightrules1Txt2 , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10,10 , 10 , 35 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The portal title and portal address come from resources as plain Labels. No gesture
			// recognizer is attached here, so any tap handling has to be added to them separately.
			ixwords_portal_Label = new Label { Text = xwords04.Resx.AppResources.iXWordsPortal , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10 , 15 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			ixwords_portal_url_Label = new Label { Text = xwords04.Resx.AppResources.iXWordsPortalUrl , HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.FromRgb ( 75 , 75 , 75 ) , Margin = new Thickness ( 10,10 , 10 , 20 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			relativeLayout5 = new RelativeLayout { VerticalOptions = LayoutOptions.Fill, HorizontalOptions = LayoutOptions.Fill, IsVisible = false } ;
			// Padding and Margin are both set explicitly to zero on this ScrollView and its
			// StackLayout, so grid15 can sit against the edges of its layer.
			grid_15_scrollView = new ScrollView { VerticalOptions = LayoutOptions.StartAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = ScrollOrientation.Vertical, Padding = new Thickness ( 0,0,0,0) , Margin = new Thickness ( 0,0,0,0)};
			grid_15_stackLayout = new StackLayout { Padding = new Thickness ( 0,0,0,0) , Margin = new Thickness ( 0,0,0,0) };
			// The four star columns are weighted 0.15, 0.4, 0.25 and 0.2, summing to 1, so they
			// take 15, 40, 25 and 20 percent. There are 25 rows, indexes 0 to 24: fifteen rows of
			// 40, one thin row of 2 at index 15, then nine more rows of 40. With 1.5 spacing the
			// height is 24 * 40 + 2 + 24 * 1.5 = 998 units. Adding a row shifts every index after
			// it.
			grid15 = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor =  Color.Transparent ,  ColumnSpacing = 0, RowSpacing = 1.5 , 
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.15, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.4, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.25, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.2, GridUnitType.Star) }
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) }, new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(2) } ,
						new RowDefinition { Height = new GridLength(40) } ,  new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) }  , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) } , new RowDefinition { Height = new GridLength(40) }
					}
			};

			// A single star column takes the whole width whatever its weight, so App.ScreenWidth
			// here only needs to be positive. There is one 40-unit row. grid19 and grid18 below
			// are built the same way.
			grid17 = new Grid { BackgroundColor =  Color.Transparent , ColumnSpacing = 0, RowSpacing = 0 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth, GridUnitType.Star) },  
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) } 
					}
			};

			// image5 is 20 units high, and Aspect.Fill stretches the logo to whatever width its
			// container gives it.
			image5 = new Image { Source =  "logo2_xwords_mini.png" , HeightRequest = 20 , Aspect = Aspect.Fill };
			grid19 = new Grid { BackgroundColor =  Color.Transparent , ColumnSpacing = 0, RowSpacing = 0 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth, GridUnitType.Star) },  
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) } 
					}
			};
			grid18 = new Grid { BackgroundColor =  Color.Transparent , ColumnSpacing = 0, RowSpacing = 0 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth, GridUnitType.Star) },  
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) } 
					}
			};
			// Two equal star columns have a 7-unit gap between them. Each gets half of the width
			// left after that gap, one 40-unit row high.
			grid16 = new Grid { BackgroundColor =  Color.Transparent , ColumnSpacing = 7, RowSpacing = 0 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.5, GridUnitType.Star) },  new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.5, GridUnitType.Star) },
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) } 
					}
			};
			// The score header labels share the translucent yellow of the section headers.
			// scores2_Label starts with no Text and uses NamedSize.Micro, the smallest named size,
			// so it is blank until code fills it.
			scores0_Label = new Label { Text = xwords04.Resx.AppResources.MyScores , HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.White, BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))    };
			scores1_Label = new Label { Text = xwords04.Resx.AppResources.iXWordsGameCenter , HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.White, BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))    };
			scores2_Label = new Label {  HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.White, BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) , FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))    };
			scores3_Label = new Label { Text = xwords04.Resx.AppResources.ResetScoresStacks , HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.White, BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))    };
			// The four "more" preference headers are StackLayouts tinted like the other header
			// strips.
			casedxwordsmoreprefs_Label_StackLayout = new StackLayout { BackgroundColor = Color.FromRgba (255, 235, 102 , 50) };
			codedxwordsmoreprefs_Label_StackLayout = new StackLayout { BackgroundColor = Color.FromRgba (255, 235, 102 , 50)};
			casedperfectsmoreprefs_Label_StackLayout = new StackLayout { BackgroundColor = Color.FromRgba (255, 235, 102 , 50)};
			codedperfectsmoreprefs_Label_StackLayout = new StackLayout { BackgroundColor = Color.FromRgba (255, 235, 102 , 50)};
			// relativeLayout6 and its ScrollView host the preference grids. The layer starts
			// hidden like layouts 3 to 5.
			relativeLayout6 = new RelativeLayout { VerticalOptions = LayoutOptions.Fill, HorizontalOptions = LayoutOptions.Fill, IsVisible = false } ;
			grids_11_14_scrollView = new ScrollView { VerticalOptions = LayoutOptions.StartAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = ScrollOrientation.Vertical };
			grids_11_14_stackLayout = new StackLayout {};
			// The preference headers use the same arrow pairing as the rules sections: the plain
			// arrow hidden, the back arrow shown. Flipping one header means flipping both images
			// of its pair.
			casedxwordsprefs_toogle_arrow_image = new Image { Source= "arrow_scores.png" , HeightRequest = 20 , IsVisible = false , Aspect = Aspect.AspectFit  };
			casedxwordsprefs_untoogle_arrow_image = new Image { Source= "arrow_scores_back.png" , HeightRequest = 20 , Aspect = Aspect.AspectFit  };
			casedxwordsprefs_Label = new Label { Text = xwords04.Resx.AppResources.CasedName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			casedxwordsmoreprefs_Label = new Label { Text = xwords04.Resx.AppResources.CasedMore , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedxwordsprefs_toogle_arrow_image = new Image { Source= "arrow_scores.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 , IsVisible = false  };
			codedxwordsprefs_untoogle_arrow_image = new Image { Source= "arrow_scores_back.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 };			
			codedxwordsprefs_Label = new Label { Text = xwords04.Resx.AppResources.CodedName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedxwordskeyboardprefs_Label = new Label { Text = xwords04.Resx.AppResources.CodediXWordsKeyboards , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedxwordsmoreprefs_Label = new Label { Text = xwords04.Resx.AppResources.CodedMore , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			casedperfectsprefs_toogle_arrow_image = new Image { Source= "arrow_scores.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 , IsVisible = false  };
			casedperfectsprefs_untoogle_arrow_image = new Image { Source= "arrow_scores_back.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 };			
			casedperfectsprefs_Label = new Label { Text = xwords04.Resx.AppResources.CasedPerfectName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			casedperfectsmoreprefs_Label = new Label { Text = xwords04.Resx.AppResources.CasedPerfectMore , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedperfectsprefs_toogle_arrow_image = new Image { Source= "arrow_scores.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 , IsVisible = false  };
			codedperfectsprefs_untoogle_arrow_image = new Image { Source= "arrow_scores_back.png" ,  Aspect = Aspect.AspectFit , HeightRequest = 20 };			
			codedperfectsprefs_Label = new Label { Text = xwords04.Resx.AppResources.CodedPerfectName , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedperfectskeyboardprefs_Label = new Label { Text = xwords04.Resx.AppResources.CodedPerfectsKeyboards , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			codedperfectsmoreprefs_Label = new Label { Text = xwords04.Resx.AppResources.CodedPerfectMore , HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, TextColor = Color.White , Margin = new Thickness ( 10,10 , 10 , 10 )  , FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
			// The three star columns are weighted 0.1725, 0.4275 and 0.4, summing to 1. On a
			// 360-wide grid they get about 62, 154 and 144 units. Five 55-unit rows with 2-unit
			// spacing give 5 * 55 + 4 * 2 = 283 units. grid12, grid13 and grid14 below repeat this
			// exact layout.
			grid11 = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 2 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.1725, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.4275, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.4, GridUnitType.Star) }
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = 55 }, new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 }
					}
			};
			// These two inner grids have no row or column definitions and zero spacing. Any child
			// added without an explicit row or column goes to cell 0, 0 and overlaps earlier
			// children there.
			grid11soundEffects = new Grid { ColumnSpacing = 0, RowSpacing = 0 , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			grid11bgAudio = new Grid { ColumnSpacing = 0, RowSpacing = 0 , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			// The five option images of this group all start unchecked.png. Their suffixes are
			// row0, row1, row2, row6 and row7, which are names only and not grid coordinates.
			casedxwordstimeron_row0 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			casedxwordsscrolleron_row1 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			casedxwordsruleshelper_row2 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			casedxwordssoundeffects_row6 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			casedxwordsbgaudio_row7 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			grid12 = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 2 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.1725, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.4275, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.4, GridUnitType.Star) }
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = 55 }, new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 }
					}
			};
			// The coded iXWords inner grids and option images mirror the cased set above, with the
			// same colors and all images unchecked.
			grid12soundEffects = new Grid { ColumnSpacing = 0, RowSpacing = 0 , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			grid12bgAudio = new Grid { ColumnSpacing = 0, RowSpacing = 0 , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedxwordstimeron_row0 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedxwordsscrolleron_row1 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedxwordsruleshelper_row2 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedxwordssoundeffects_row6 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedxwordsbgaudio_row7 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			// Two columns split 17.25 and 82.75 percent, with five 55-unit rows, the same 283-unit
			// height as grid11. The five keyboard images that follow are also five.
			topMenu_Grid2 = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 2 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.1725, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.8275, GridUnitType.Star) }
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = 55 }, new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 }
					}
			};
			// Five keyboard choices start unchecked: random, letter weight, alphabetical, QWERTY
			// and AZERTY. The last three share their layout names with lettersAlpha, lettersQwerty
			// and lettersAzerty set earlier.
			codedxwordsrandkeyboard_row7 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedxwordsletterweightkeyboard_row8 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedxwordsalphakeyboard_row9 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedxwordsqwertykeyboard_row10 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedxwordsazertykeyboard_row11 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			grid13 = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 2 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.1725, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.4275, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.4, GridUnitType.Star) }
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = 55 }, new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 }
					}
			};
			grid13soundEffects = new Grid { ColumnSpacing = 0, RowSpacing = 0 , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			grid13bgAudio = new Grid { ColumnSpacing = 0, RowSpacing = 0 , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			// The cased Perfects option images repeat the same five suffixes, all unchecked.
			casedperfectstimeron_row0 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			casedperfectsscrolleron_row1 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			casedperfectsruleshelper_row2 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			casedperfectssoundeffects_row6 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			casedperfectsbgaudio_row7 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			grid14 = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 2 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.1725, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.4275, GridUnitType.Star) } , new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.4, GridUnitType.Star) }
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = 55 }, new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 }
					}
			};
			grid14soundEffects = new Grid { ColumnSpacing = 0, RowSpacing = 0 , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			grid14bgAudio = new Grid { ColumnSpacing = 0, RowSpacing = 0 , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedperfectstimeron_row0 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedperfectsscrolleron_row1 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedperfectsruleshelper_row2 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedperfectssoundeffects_row6 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedperfectsbgaudio_row7 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			// topMenu_Grid4 copies topMenu_Grid2 for the coded Perfects keyboard choices.
			topMenu_Grid4 = new Grid { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 2 ,
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.1725, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength (App.ScreenWidth * 0.8275, GridUnitType.Star) }
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = 55 }, new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 } , new RowDefinition { Height = 55 }
					}
			};
			codedperfectsrandkeyboard_row7 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedperfectsletterweightkeyboard_row8 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedperfectsalphakeyboard_row9 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedperfectsqwertykeyboard_row10 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			codedperfectsazertykeyboard_row11 = new Image { Source="unchecked.png" , Aspect = Aspect.AspectFit , BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			// All eight volume sliders share the range 0 to 1 and start at 0.1, a tenth of the
			// range. Value is set last in each initializer, after Minimum and Maximum, so 0.1
			// already lies inside the range when it is assigned.
			casediXWordsSoundEffectsVolume_Slider = new CustomSlider { Margin = new Thickness (0, 0, 10, 0), Minimum = 0, Maximum = 1, Value = 0.1 };
			casediXWordsBgAudioVolume_Slider = new CustomSlider { Margin = new Thickness (0, 0, 10, 0), Minimum = 0, Maximum = 1, Value = 0.1 };
			codediXWordsSoundEffectsVolume_Slider = new CustomSlider { Margin = new Thickness (0, 0, 10, 0), Minimum = 0, Maximum = 1, Value = 0.1 };
			codediXWordsBgAudioVolume_Slider = new CustomSlider { Margin = new Thickness (0, 0, 10, 0), Minimum = 0, Maximum = 1, Value = 0.1 };
			casedPerfectsSoundEffectsVolume_Slider = new CustomSlider { Margin = new Thickness (0, 0, 10, 0), Minimum = 0, Maximum = 1, Value = 0.1 };
			casedPerfectsBgAudioVolume_Slider = new CustomSlider { Margin = new Thickness (0, 0, 10, 0), Minimum = 0, Maximum = 1, Value = 0.1 };
			codedPerfectsSoundEffectsVolume_Slider = new CustomSlider { Margin = new Thickness (0, 0, 10, 0), Minimum = 0, Maximum = 1, Value = 0.1 };
			codedPerfectsBgAudioVolume_Slider = new CustomSlider { Margin = new Thickness (0, 0, 10, 0), Minimum = 0, Maximum = 1, Value = 0.1 };
			games_label_1 = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_2 = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_3 = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_4 = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_casedxwords_purchase = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_codedxwords_purchase = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_casedperfects_purchase = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_codedperfects_purchase = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_casedxwords_subscription = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_codedxwords_subscription = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_casedperfects_subscription = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			games_label_codedperfects_subscription = new Label { HorizontalTextAlignment = TextAlignment.Start, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba (255, 245, 235, 255) };
			// These four title strips have the same single 40-unit row and tint as the rules
			// section headers.
			casedxwordsprefs_Title_Grid = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) , 
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) }
					}
			};
			codedxwordsprefs_Title_Grid = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) ,
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) }
					}
			};
			casedperfectsprefs_Title_Grid = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) , 
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) }
					}
			};
			codedperfectsprefs_Title_Grid = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) , 
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) }
					}
			};
			// These columns are plain numbers, which convert to absolute GridLength values rather
			// than star weights. They are 0.7 and 0.3 of ScreenWidth, which is 252 and 108 units
			// on a 360-wide screen. Together they always total the full screen width and do not
			// shrink if the parent is narrower.
			codedxwordskeyboardprefs_Label_Grid = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) , 
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = App.ScreenWidth*0.7 }, new ColumnDefinition { Width = App.ScreenWidth * 0.3 } 
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) }
					}
			};
			codedperfectskeyboardprefs_Label_Grid = new Grid { BackgroundColor = Color.FromRgba (255, 235, 102 , 50 ) , 
				ColumnDefinitions = 
					{
						new ColumnDefinition { Width = App.ScreenWidth*0.7 }, new ColumnDefinition { Width = App.ScreenWidth * 0.3 } 
					}, 
				RowDefinitions = 
					{
						new RowDefinition { Height = new GridLength(40) }
					}
			};
			// The four top-menu buttons have -10 left and right margins, so each reaches 10 units
			// past its cell on both sides and neighbouring buttons overlap. A transparent
			// background and zero corner radius let the strip behind show through.
			button1 = new CustomButton {  Text = xwords04.Resx.AppResources.Letter, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, FontAttributes = FontAttributes.Bold, TextColor = Color.White , BackgroundColor = Color.Transparent , CornerRadius=0, Margin = new Thickness ( -10,0,-10,0) }; 
			button2 = new CustomButton {  Text = xwords04.Resx.AppResources.Errors, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, FontAttributes = FontAttributes.Bold, TextColor = Color.White , BackgroundColor = Color.Transparent , CornerRadius=0, Margin = new Thickness ( -10,0,-10,0) }; 
			button3 = new CustomButton {  Text = xwords04.Resx.AppResources.Pause, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, FontAttributes = FontAttributes.Bold, TextColor = Color.White , BackgroundColor = Color.Transparent , CornerRadius=0, Margin = new Thickness ( -10,0,-10,0) }; 
			button4 = new CustomButton {  Text = xwords04.Resx.AppResources.New, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, FontAttributes = FontAttributes.Bold, TextColor = Color.White , BackgroundColor = Color.Transparent , CornerRadius=0, Margin = new Thickness ( -10,0,-10,0) }; 
			// button5 has no negative margin and starts hidden, so only the first four buttons
			// show at launch.
			button5 = new CustomButton {  Text = xwords04.Resx.AppResources.Go, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, FontAttributes = FontAttributes.Bold, TextColor = Color.White , BackgroundColor = Color.Transparent, IsVisible = false , CornerRadius=0 }; 
			// label_movable starts empty and hidden, with bold Medium text in the light yellow
			// 255, 235, 102.
			label_movable = new Label { Text = "", TextColor = Color.FromRgb (255, 235, 102), FontAttributes = FontAttributes.Bold, BackgroundColor = Color.Transparent , FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), IsVisible = false };
			// The dialog frame starts hidden, so none of the dialog parts below can be seen until
			// IsVisible is set on it.
			dialogBox_Frame = new Frame { BorderColor = Color.Black, HasShadow = true,  VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, BackgroundColor = Color.FromRgba (255, 245, 235, 255), Padding = new Thickness (5, 5, 5, 5), CornerRadius = 4 , IsVisible = false };
			dialogBox_StackLayout = new StackLayout{  Orientation = StackOrientation.Vertical, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center , BackgroundColor = Color.Black };
			dialogBox_StackLayout2 = new StackLayout{  Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End , BackgroundColor = Color.Transparent };
			// The activity indicator is created already running. It spins whenever it is on screen
			// until code sets IsRunning to false.
			inAppInitialization_ActivityIndicator = new ActivityIndicator { IsRunning = true , IsEnabled = true  , VerticalOptions = LayoutOptions.Center,  HorizontalOptions = LayoutOptions.Center , Color = Color.White , Margin = new Thickness(20, 20, 20, 20) };	
			// The message and toast labels wrap by word and both start hidden, so a dialog can
			// show one, the other or both.
			dialogBox_Message = new Label { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Margin = new Thickness(20, 20, 20, 20), LineBreakMode = LineBreakMode.WordWrap, TextColor = Color.White, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) , FontAttributes = FontAttributes.Bold , IsVisible = false };	
			dialogBox_Toast = new Label { VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.CenterAndExpand, Margin = new Thickness(20, 20, 20, 20), LineBreakMode = LineBreakMode.WordWrap, TextColor = Color.White, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) , FontAttributes = FontAttributes.Bold , IsVisible = false };	
			// The entry and picker are each 260 units wide and start hidden. A dialog shows only
			// the input parts that code turns on.
			dialogBox_Entry = new Entry { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, Margin = new Thickness (20, 0, 20, 0), BackgroundColor = Color.FromRgba (255, 245, 235, 255), WidthRequest = 260 , IsVisible = false};
			dialogBox_Picker = new Picker { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, Margin = new Thickness (20, 0, 20, 0), BackgroundColor = Color.FromRgba (255, 245, 235, 255), WidthRequest = 260  , IsVisible = false };
			// Each dialog has its own button pair rather than one shared pair, so each pair can
			// carry its own Clicked handlers. The first two pairs are centered vertically with no
			// bottom margin. The later pairs align to Start, and their second button carries a
			// 20-unit bottom margin.
			dialogBox_OK_Button = new CustomButton { Text = xwords04.Resx.AppResources.OKButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 0), TextColor = Color.White , CornerRadius=0 };
			dialogBox_Cancel_Button = new CustomButton { Text = xwords04.Resx.AppResources.CancelButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 0), TextColor = Color.White , CornerRadius=0 };
			dialogBox_InAppUpdate_OK_Button = new CustomButton { Text = xwords04.Resx.AppResources.OKButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 0), TextColor = Color.White , CornerRadius=0 };
			dialogBox_InAppUpdate_Cancel_Button = new CustomButton { Text = xwords04.Resx.AppResources.CancelButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 0), TextColor = Color.White , CornerRadius=0 };
			dialogBox_ResetScores_OK_Button = new CustomButton { Text = xwords04.Resx.AppResources.OKButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 0), TextColor = Color.White , CornerRadius=0 };
			dialogBox_ResetScores_Cancel_Button = new CustomButton { Text = xwords04.Resx.AppResources.CancelButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 20), TextColor = Color.White , CornerRadius=0 };
			// The GetMoreGames pair uses the Yes and No texts instead of OK and Cancel.
			dialogBox_GetMoreGames_OK_Button = new CustomButton { Text = xwords04.Resx.AppResources.YesButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 0), TextColor = Color.White , CornerRadius=0 };
			dialogBox_GetMoreGames_Cancel_Button = new CustomButton { Text = xwords04.Resx.AppResources.NoButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 20), TextColor = Color.White , CornerRadius=0 };
			// The RateThisApp confirm button reuses the Go text shown on button5.
			dialogBox_RateThisApp_OK_Button = new CustomButton { Text = xwords04.Resx.AppResources.Go, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 0), TextColor = Color.White , CornerRadius=0 };
			dialogBox_RateThisApp_Cancel_Button = new CustomButton { Text = xwords04.Resx.AppResources.CancelButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 20), TextColor = Color.White , CornerRadius=0 };
			// The ChooseSet confirm button reads PurchaseSet.
			dialogBox_ChooseSet_OK_Button = new CustomButton { Text = xwords04.Resx.AppResources.PurchaseSet, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 0), TextColor = Color.White , CornerRadius=0 };
			dialogBox_ChooseSet_Cancel_Button = new CustomButton { Text = xwords04.Resx.AppResources.CancelButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 20), TextColor = Color.White , CornerRadius=0 };
			// Both PurchaseOrSubscription buttons carry the 20-unit bottom margin, unlike the OK
			// buttons of the other pairs.
			dialogBox_PurchaseOrSubscription_Purchase_Button = new CustomButton { Text = xwords04.Resx.AppResources.PurchaseSet, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 20), TextColor = Color.White , CornerRadius=0 };
			dialogBox_PurchaseOrSubscription_Subscription_Button = new CustomButton { Text = xwords04.Resx.AppResources.SubscribeButton, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)) , HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start, FontAttributes = FontAttributes.Bold, Margin = new Thickness(20, 0, 20, 20), TextColor = Color.White , CornerRadius=0 };

			// InitializeComponent loads the XAML side of the page only after every field above
			// exists.
			InitializeComponent ();
			// Xwords04PagePrepare runs only now, when every view field has been created, and its
			// return value is kept in pagePrepare.
			pagePrepare = Xwords04PagePrepare ();
			// Assigning Content replaces any content InitializeComponent may have set, so
			// relativeLayout0 and whatever has been added to it are what the page displays.
			Content =  relativeLayout0;
			// The call passes this.ToString(). For a class that does not override ToString, that
			// is the full type name, xwords04.xwords04Page.
			fireBaseAnalyticsSend(this.ToString());
			// OnDeviceOrientationChanged is hooked before the page is first laid out, so it can
			// also run for the first sizing, not only for later rotations. The column widths above
			// were computed once from App.ScreenWidth and are not recomputed by this line.
			SizeChanged += OnDeviceOrientationChanged;
			// NewGame runs last, after every default, view, page preparation and content
			// assignment is in place, so it starts from the selection set earlier: CasediXWords,
			// English and 10x10.
			NewGame ();
		}

	}
}
