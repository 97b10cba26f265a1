/*
 * Holds the state of a word-grid game page as instance fields shared by the page's methods: option
 * flags per game type, keyboard layout choices, score counters, win and loss streaks, purchase and
 * restore bookkeeping, and grid layout values. A few helpers sit alongside that state. One tests
 * orientation by comparing the page's width to its height. Two build price labels from a fixed
 * amount plus the localized currency text from AppResources. An async check asks a REST service
 * whether a set can be downloaded, and returns a "No_Internet" marker instead when the device
 * reports no connection.
 */
using Plugin.InAppBilling;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PCLStorage;
using Plugin.DeviceInfo;
using System.Security;
using Plugin.Connectivity;
using System.Runtime;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Internals;
using System.Net.Http.Headers;

using System.IO.Compression;
using Plugin.InAppBilling.Abstractions;
using xwords04.Resx;

namespace xwords04
{
	[XamlFilePath("xwords04Page.xaml")]

	public partial class xwords04Page : ContentPage
	{
		/// <summary>
		/// Both services are interface-typed and are not assigned in these declarations, so they
		/// stay null until something sets them.
		/// </summary>
		ISaveAndLoad fileService;
		ILocalize localizationService;

		/// <summary>
		/// The comparison is strict, so a square page counts as not portrait. So does a page still
		/// at 0 by 0 before layout.
		/// </summary>
		private bool IsPortrait(Page p)
		{ 
			return p.Width < p.Height;
		}	

        /// <summary>
        /// Both times hold DateTime.MinValue until assigned.
        /// </summary>
        protected DateTime timeStart;
		protected DateTime timeStop;

		private IFolder libraryDirectory;
		
		private string activePlatform;

		private string iXWordsGamerID;
		private string StockID;
		private string DirID;
		private string playedGrids;
		private string gameLanguageFilter;


		private bool newGameBusy;
		/// <summary>
		/// One Random is created per page instance and reused; its parameterless constructor
		/// chooses the seed.
		/// </summary>
		private Random random1 = new Random();

				
				
				
        /// <summary>
        /// All three flags start false when the page is constructed.
        /// </summary>
        bool keepTimerOn = false;
		bool gameIsPaused = false;
		bool gameOver = false;

		int timeCounter = 0;

		bool scoresScreenAccess=false;//permet de rafraichir la page score après un versement ou un effacement

		string fileLoad = string.Empty;

		string[] fileLoaded = null;

		string data_populate = string.Empty;
		string[] rowItems = null;

		int allGames_Victories=0;
		int allGames_Played=0;

		int gridNum = 0;

		bool unavailable_Set=false;

		int getMoreGamesDialog=0;

		string gameTypeLocale = string.Empty;
		string entryNameNum = string.Empty;

		string setToInstall = string.Empty;
		bool inventoryPass = false;
		string setToPurchaseName = string.Empty;
		bool paymentAPIBusy = false;
		string refundedsIds=string.Empty;
		string productsIds=string.Empty;

		string purchaseVsRestore=string.Empty;

		int restorableSetsLength=0;
		int restoredSet=0;

		string setAvailability = string.Empty;

		bool decreaseGridNum=false;
		string serieToDownload=string.Empty;
		int loadableSets=0;

		bool activeSubscription=false;

		string nickName=string.Empty;

		string gameLanguageSelected;
		string gameSizeSelected;
		string gameTypeSelected;
        bool casediXWordsTimer;
        bool casediXWordsMatchingWordsHelper;
        bool casediXWordsRulesHelper;
        bool casediXWordsSoundEffects;
        bool casediXWordsBgAudio;

        bool codediXWordsTimer;
        bool codediXWordsMatchingWordsHelper;
        bool codediXWordsRulesHelper;
        bool codediXWordsSoundEffects;
        bool codediXWordsBgAudio;

        bool casedPerfectsTimer;
		bool casedPerfectsMatchingWordsHelper;
		bool casedPerfectsRulesHelper;
		bool casedPerfectsSoundEffects;
		bool casedPerfectsBgAudio;

		bool codedPerfectsTimer;
		bool codedPerfectsMatchingWordsHelper;
		bool codedPerfectsRulesHelper;
		bool codedPerfectsSoundEffects;
		bool codedPerfectsBgAudio;

        bool codedxwordsrandkeyboard;
        bool codedxwordsletterweightkeyboard;
        bool codedxwordsalphakeyboard;
        bool codedxwordsqwertykeyboard;
        bool codedxwordsazertykeyboard;

        bool codedperfectsrandkeyboard;
        bool codedperfectsletterweightkeyboard;
        bool codedperfectsalphakeyboard;
        bool codedperfectsqwertykeyboard;
        bool codedperfectsazertykeyboard;

        int lettersSort_grid9;
        string lettersAlpha;
        string lettersAzerty;
        string lettersQwerty;

        /// <summary>
        /// The verbatim literal @"""""" holds two double-quote characters, so both save strings
        /// start as the text "" rather than as an empty string.
        /// </summary>
        string playScoreTxtSave = @"""""";
		string timePlayedTxtSave=@"""""";

		int scoreCounter = 0;
		int scoreBonus = 0;
		int score10 = 0;
		int score40 = 0;
		int score100 = 0;

		/// <summary>
		/// The percentage is stored as text and starts at "0", so it can be shown without
		/// formatting.
		/// </summary>
		string percentage = "0";//le % d'aide apporté par l'utilisateur pour trouver les mots

		//*************histoire de pouvoir gérer stack de victoire et perdant ************
		int currentWinStack = 0;
		/// <summary>
		/// The best and worst streak records start at 0, the same as the current streak counters
		/// they are compared against.
		/// </summary>
		int bestWinStack = 0;

		int currentLosingStack = 0;
		int worstLosingStack = 0;

		int globalWinStack = 0;
		int globalLosingStack = 0;

		int lastScorePlayed=0;
		//*************END: histoire de pouvoir gérer stack de victoire et perdant ************

		//******************applaudissements dont le hasard choisira qlq uns***********
		string[] applaudissements = 
		{
		"",	"MINE DE RIEN", //1
		"CHANCE DU DEBUTANT",   //2
		"SCORE APPRECIABLE",    //3
		"PEAU DE BANANE",   //4
		"DONNEZ LE NEZ!",   //5
		"TRES JOLI!",   //6
		"LA CLASSE!",   //7
		"TRIMER DUR!",  //8
		"BIEN GAGNE!",  //9
		"JOLI PLACEMENT!", //10
		"LOUPE D'EPICERIE?", //11
		"VOUS EPATEZ LES DAMES...", //12
		"C'ETAIT JOUABLE!", //13
		"CONTINUEZ COMME CA...", //14
		"ET DE LA TETE!", //15
		"VOUS ETES A L'AISE!", //16
		"BRAVO DES LETTRES!", //17
		"OH, DE LA DEXTERITE!!!", //18
		"OH, ESPRIT EN FLEUR!!!", //19
		"SOUPLESSE ET EQUILIBRE!!!", //20
		"QUELLE GYMNASTIQUE!!!", //21
		"MANIPULATION APPROXIMATIVE!!!", //22
		"VOUS SAUTEZ DE MOTS EN MOTS!!!", //23
		"VOUS NAGEZ DANS LES NOMBRES!!!", //24
		"VOUS FERIEZ L'EQUILIBRISTE!!!", //25
		"VOUS NAVIGUEZ EN TOUTES EAUX!!!", //26
		"VOUS DONNEZ DE L'HARMONIE!!!", //27
		"PREUDHOMIE LUI VA BIEN!!!", //28
		"VOUS ETES INCOMMENSURABLE!!!", //29
		"MESURE DEMESUREE!!!", //30
		"MALADROITEMENT PERCEPTIBLE!!!", //31
		"C'EST TOUJOURS MIEUX QUE PERCHE!!!", //32
		"BANCO DE DENIER...", //33
		"ON NE COMPTE PAS LES POINTS...", //34
		"UN OBSTACLE PAS DU TOUT INFRANCHISABLE!!!", //35
		"LES TETES SONT FAITES POUR PENSER!!!", //36
		"ILUSOIRE!!!", //37
		"CALCUL APPROXIMATIF, RESULTAT UNIQUE!!!", //38
		"BIEN LU, BIEN ECRIT!!!", //39
		"ENCORE BIEN JOUE!!!", //40
		"REUSSIR EST PLUS AISE AVEC LE MONDE S'ENTRAIDE!!!", //41
		"EN FORME!!!", //42
		"BIZARRE MAIS EFFICACE!!!", //43
		"INSPIRE", //44
		"OPPORTUNITE EXACERBEE?", //45
		"QUELLE PRECISION!!!", //46
		"CA DEPASSE!", //47
		"TOUS AZIMUTS!!!", //48
		"LES BANDELETTES TCHATCHANT TOUJOURS DAVANTAGE DE MOTS TOMBENT!!!", //49
		"EN CE DOCKS OU LES ACCOSTAGES DE MOTS SE SUCCEDENT RECHERCHE L'HABITUDE!!!", //50
		"CES MOTS DE TETES EVASIVES ET FUYANTES FINIRONT PAR SE PLAQUER SUR CES TUILES!!!", //51
		"VOUS FAITES FLAMBER VOTRE CERVEAU!!!", //52
		"GENIE EN HERBE!!!", //53
		"HERBE A CHAT!!!", //54
		"WOW", //55
		"INOUBLIABLE!!!", //56
		"VICTORIEUSE... SETAIT JOUABLE!!!", //57
		"RIEN D'IMPOSSIBLE!!!", //58
		"UN TEL SCORE PEUT VRAIMENT VOUS TENIR LIEU DE..., ELEPHANT!!!", //59
		"ATTENTION, L'HERBE REPOUSSE!!!", //60
		"AH! L'HERBE LA-BAS, C'EST DE L'HERBE DU VOISIN!!!", //61
		"PRESQUE PAS... PRESQU ES"}; //62
		
		//*****************************************************************************

		string letters=string.Empty;
		/// <summary>
		/// All the letter strings start empty and are only meaningful once filled for a grid.
		/// </summary>
		string lettersWeight=string.Empty;
		string lettersRandom=string.Empty;
		string lettersVisibles=string.Empty;
		string lettersVisibleFlat=string.Empty;
			
		bool rateThisApp=false;


		private string pass0="YOUR_PASSPHRASE_HERE";
		private byte[] salt1 = new byte[16];
		byte[] salt2 = new byte[16];


		public double grid1_label_tap_FontSize = 50; //so that it could be changed at runtime for non portrait screen
		public double grid9_label_tap_FontSize = 50; //so that it could be changed at runtime for non portrait screen


        bool launchApp=false;
		int i;
		int c;
		int l;
		int j;
		int k;
		/// <summary>
		/// The column and row counts are public and default to 0 until a grid sets them.
		/// </summary>
		public int colsnb;
		public int rowsnb;
		public string gridNew;
		public string gridNew_Vertical;
		string gamesPlayed;
		string horizont_words;
		string vertical_words;


		string default_orientation="HOR";//personal opinion of word position, can vary from one language to another (HOR or VER)
		int wlength;
		int mlabels;

		string labels2Fill;
		string labels2Not2Fill;
		string[] labels2Fill2;
		public int word_picked_length = 0;
		public int letter_picked_length = 0;
		/// <summary>
		/// colWidth is null until an array is assigned, so it must be created before any indexing.
		/// </summary>
		double[] colWidth;
		double width_1=0;//pour rendre le pan horizontal et vertical (screen center friendly ratio)
		string errorsCatched=string.Empty;


		/// <summary>
		/// The amount is fixed text with a comma as decimal separator whatever the locale. For
		/// example, a LocaleCurrency of "EUR" yields "(2,39 EUR)".
		/// </summary>
		private string SetPurchasePrice()
		{
			return "(2,39"+" "+AppResources.LocaleCurrency+")";
		}

		/// <summary>
		/// The amount is built the same way but the returned text carries only the opening
		/// parenthesis. For example, a LocaleCurrency of "EUR" yields "(1,89 EUR".
		/// </summary>
		private string SubscriptionPrice()
		{
			return "(1,89"+" "+AppResources.LocaleCurrency;
		}

		/// <summary>
		/// The service call runs only when CrossConnectivity reports a connection. Its string
		/// result is passed back unchanged, and because nothing here catches exceptions, a failed
		/// request surfaces at the awaiting caller.
		/// </summary>
		private async Task<string> SetToDownloadAvailability(string Set)
		{
			// This marker is the result whenever the connectivity check is false, so callers can
			// tell "offline" apart from any answer the service gives.
			string GotIt = "No_Internet";
			
			if (CrossConnectivity.Current.IsConnected)
			{
				GotIt = await RestfulService.SetAvailability(iXWordsServerUri, Set);
			}
			return GotIt;
		}

	}
}
