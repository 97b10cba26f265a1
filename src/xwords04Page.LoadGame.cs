/*
 * Chooses which grid to play for the selected language and game type, loads its text and builds
 * the board from it. A per-type counter file and games_played.txt, a newest-first list of entry
 * names, decide the grid number. The grid is then read from an embedded resource or the Stock
 * folder, or downloaded into Stock, with grid 1 of the same language and size as the fallback. The
 * decrypted grid is checked against columns × rows, copied in transposed form and laid out in
 * grid1 as one tappable label per cell. Page fields carry the state, and CodedGameWords or
 * CasedGameWords run last.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Reflection;
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PCLStorage;
using Plugin.Connectivity;
using Plugin.InAppBilling;
using System.IO.Compression;

namespace xwords04
{
	public partial class xwords04Page : ContentPage
	{
		
		private async Task LoadGame()
		{
			// Timer and score restart for each loaded grid; the field i is zeroed because it later
			// holds the highest grid number found in the history.
			timePlayed.TextColor = Color.White;
			playScore.TextColor = Color.White;
			keepTimerOn = false;
			timeCounter = 0;
			scoreCounter = 0;
			i = 0;
			string[] sparts;
			string[] gridsNotToPlay;
			string textBuffer = string.Empty;
			// games_played.txt holds entry names such as EN_10x10_3.mat, one per line; every save
			// in this method puts the new name first, so the first line is the most recent grid.
			gamesPlayed = await fileService.LoadTextAsync("games_played.txt");
			
			// Maps the chosen language to the two-letter code that prefixes every entry and set
			// name; any other value leaves gameLanguageFilter as it was.
			if(gameLanguageSelected == "Deutsch"){gameLanguageFilter = "DE";}
			else if(gameLanguageSelected == "English"){gameLanguageFilter = "EN";}
			else if(gameLanguageSelected == "Spanish"){gameLanguageFilter = "ES";}
			else if(gameLanguageSelected == "French"){gameLanguageFilter = "FR";}
			else if(gameLanguageSelected == "Italian"){gameLanguageFilter = "IT";}
			else if(gameLanguageSelected == "Portuguese"){gameLanguageFilter = "PT";}
			else if(gameLanguageSelected == "Dutch"){gameLanguageFilter = "NL";}
			else if(gameLanguageSelected == "Latin"){gameLanguageFilter = "LA";}

			// Each game type fixes the grid size and keeps its grid counter in its own file,
			// created empty on first use. The counter is per type, not per language, which is why
			// it is checked against the history below. A type not listed here leaves playedGrids
			// and gameSizeSelected unchanged.
			if(gameTypeSelected == "CasediXWords")
			{
				gameSizeSelected = "10x10";
				
				if(fileService.FileExists("casedxwords_inapp.txt"))
				{
					playedGrids = await fileService.LoadTextAsync("casedxwords_inapp.txt");
				}
				else
				{
					playedGrids = string.Empty;
					await SaveFile("casedxwords_inapp.txt", playedGrids);
				}

				gameTypeLocale = Resx.AppResources.Cased;
			}
			else if(gameTypeSelected == "CodediXWords")
			{
				gameSizeSelected = "10x10";
		
				if(fileService.FileExists("codedxwords_inapp.txt"))
				{
					playedGrids = await fileService.LoadTextAsync("codedxwords_inapp.txt");
				}
				else
				{
					playedGrids = string.Empty;
					await SaveFile("codedxwords_inapp.txt", playedGrids);
				}

				gameTypeLocale = Resx.AppResources.Coded;
			}
			else if(gameTypeSelected == "CasedPerfects")
			{
				gameSizeSelected = "6x6";

				if(fileService.FileExists("casedperfects_inapp.txt"))
				{
					playedGrids = await fileService.LoadTextAsync("casedperfects_inapp.txt");
				}
				else
				{
					playedGrids = string.Empty;
					await SaveFile("casedperfects_inapp.txt", playedGrids);
				}

				gameTypeLocale = Resx.AppResources.CasedPerfect;
			}
			else if(gameTypeSelected == "CodedPerfects")
			{
				gameSizeSelected = "6x6";

				if(fileService.FileExists("codedperfects_inapp.txt"))
				{
					playedGrids = await fileService.LoadTextAsync("codedperfects_inapp.txt");
				}
				else
				{
					playedGrids = string.Empty;
					await SaveFile("codedperfects_inapp.txt", playedGrids);
				}

				gameTypeLocale = Resx.AppResources.CodedPerfect;
			}

			// A stored counter below 1, such as 0, is handled like a missing counter and restarts
			// play at grid 1.
			if(playedGrids != string.Empty && int.Parse(playedGrids) < 1)
			{
				playedGrids = string.Empty;
			}

			// With no counter, grid 1 is chosen, and both the history and the counter file record
			// it before any grid text is read.
			if(playedGrids == string.Empty)
			{
				gridNum = 1;
				entryNameNum = gameLanguageFilter + "_" + gameSizeSelected + "_1.mat";
				await SaveFile("games_played.txt", entryNameNum + "\n" + gamesPlayed);

				if(gameTypeSelected == "CasediXWords")
				{
					await SaveFile("casedxwords_inapp.txt", "1");
				}
				else if(gameTypeSelected == "CodediXWords")
				{
					await SaveFile("codedxwords_inapp.txt", "1");
				}
				else if(gameTypeSelected == "CasedPerfects")
				{
					await SaveFile("casedperfects_inapp.txt", "1");
				}
				else if(gameTypeSelected == "CodedPerfects")
				{
					await SaveFile("codedperfects_inapp.txt", "1");
				}
			}
			else
			{
				// Trim drops a trailing newline so the split yields no empty last entry; element 0
				// is the most recent grid. The prefix for English 10x10 is EN_10x10_, nine
				// characters long.
				gridsNotToPlay = gamesPlayed.Trim().Split('\n');
				string entryNameNumCheck = gameLanguageFilter + "_" + gameSizeSelected + "_";

				// The counter is kept only when the newest history entry is exactly this
				// language's and size's grid with that number. Otherwise it is rebuilt as the
				// highest number in any history entry with the same prefix, or 0 when there is
				// none.
				if(gridsNotToPlay[0] != entryNameNumCheck + playedGrids + ".mat")
				{
					playedGrids = "0";
					
					foreach (string _str in gridsNotToPlay)
					{
						if(_str != string.Empty)
						{
							if(_str.IndexOf(entryNameNumCheck, StringComparison.Ordinal) == 0)
							{
								// Splitting EN_10x10_12.mat at the dot gives EN_10x10_12 and mat;
								// the second slot is then reused for the text after the prefix,
								// here 12.
								sparts = _str.Split('.');
								sparts[1] = sparts[0].Substring(entryNameNumCheck.Length);
								
								if(i < int.Parse(sparts[1]))
								{
									i = int.Parse(sparts[1]);
								}
							}
						}
					}

					if(i > 0)
					{
						playedGrids = i.ToString();
					}
					else
					{
						playedGrids = "0";
					}
				}

				// Three cases pick gridNum from the counter. A decrease request replays the
				// counter's grid, and an app launch with a counter above 0 resumes it. Otherwise
				// play moves on to the next grid, so counter 12 gives grid 13 and entry
				// EN_10x10_13.mat.
				if(decreaseGridNum == true)
				{
					gridNum = int.Parse(playedGrids);
				}
				else if(launchApp && int.Parse(playedGrids) > 0)
				{
					gridNum = int.Parse(playedGrids);
				}
				else
				{
					gridNum = (1 + int.Parse(playedGrids));
				}
				
				entryNameNum = gameLanguageFilter + "_" + gameSizeSelected + "_" + gridNum.ToString() + ".mat";

				// Only the move-to-next case writes the history and the counter. A decrease clears
				// its one-shot flag and a launch saves nothing, because that grid is already
				// recorded.
				if(decreaseGridNum == true)
				{
					decreaseGridNum = false;
				}
				else if(!launchApp)
				{
					await SaveFile("games_played.txt", entryNameNum + "\n" + gamesPlayed);

					if(gameTypeSelected == "CasediXWords")
					{
						await SaveFile("casedxwords_inapp.txt", gridNum.ToString());
					}
					else if(gameTypeSelected == "CodediXWords")
					{
						await SaveFile("codedxwords_inapp.txt", gridNum.ToString());
					}
					else if(gameTypeSelected == "CasedPerfects")
					{
						await SaveFile("casedperfects_inapp.txt", gridNum.ToString());
					}
					else if(gameTypeSelected == "CodedPerfects")
					{
						await SaveFile("codedperfects_inapp.txt", gridNum.ToString());
					}
				}
			}
			
			bool entryNameNumExists = false;
			// Grids bundled with the app are read as manifest resources named xwords04.InApp.
			// followed by the entry name.
			var assembly = typeof(xwords04Page).GetTypeInfo().Assembly;

			int ret = 0;
			// GetManifestResourceStream returns null for a name not in the assembly, so the
			// StreamReader constructor throws and ret becomes 1. That sends the search on to the
			// Stock folder and then to a download.
			try
			{
				using (var sr = new StreamReader(assembly.GetManifestResourceStream("xwords04.InApp." + entryNameNum)))
				{
					textBuffer = sr.ReadToEnd();
				}
			}
			catch
			{
				ret = 1;
			}
			
			if(ret == 1)//If Not in this InApp file
			{
				DirID = "Stock";
				// The Stock folder under libraryDirectory holds grids from installed sets; a file
				// counts only when its name equals the entry name exactly.
				if(await libraryDirectory.CheckExistsAsync(DirID) == ExistenceCheckResult.FolderExists)
				{
					IList<IFile> serieSets = await (await libraryDirectory.GetFolderAsync("Stock")).GetFilesAsync();

					foreach (IFile serieSet in serieSets)
					{
						if(serieSet.Name.ToString() == entryNameNum)
						{
							entryNameNumExists = true;
							break;
						}
					}
				}
				
				// entryNameNumExists true means the grid sits in Stock; it also selects the Stock
				// salt when the text is decrypted below.
				if(entryNameNumExists == true)
				{
					// A new grid's history and counter were saved above already, and a resumed or
					// replayed grid heads the history already: it is added only where it does not.
					if(gamesPlayed.Split('\n')[0] != entryNameNum)
					{
						await SaveFile("games_played.txt", entryNameNum + "\n" + gamesPlayed);
					}
					
					if(gameTypeSelected == "CasediXWords")
					{
						await SaveFile("casedxwords_inapp.txt", gridNum.ToString());
					}
					else if(gameTypeSelected == "CodediXWords")
					{
						await SaveFile("codedxwords_inapp.txt", gridNum.ToString());
					}
					else if(gameTypeSelected == "CasedPerfects")
					{
						await SaveFile("casedperfects_inapp.txt", gridNum.ToString());
					}
					else if(gameTypeSelected == "CodedPerfects")
					{
						await SaveFile("codedperfects_inapp.txt", gridNum.ToString());
					}
					
					// OpenIfExists opens the Stock folder in which the file was just found; its
					// contents are still base64 text and are decrypted further down.
					IFile fileStock = await (await libraryDirectory.CreateFolderAsync("Stock", CreationCollisionOption.OpenIfExists)).GetFileAsync(entryNameNum);
					textBuffer = await fileStock.ReadAllTextAsync();
				}
				else
				{
					// unavailable_Set is a one-shot flag. When set, the availability query is
					// skipped, the set is treated as missing, and the flag is cleared for the next
					// call.
					if(unavailable_Set == false)
					{
						// Each downloadable set holds 500 grids, numbered from 1, as RemoteStockLoad
						// numbers them. For example grids 1 to 500 give set 1 and grid 501 gives
						// set 2.
						setToInstall = gameLanguageFilter + "_" + gameSizeSelected + "_" + (((gridNum - 1) / 500) + 1).ToString();
						serieToDownload = gameLanguageFilter + "_" + gameSizeSelected + "_" + (((gridNum - 1) / 500) + 1).ToString() + ".zip";

						// SetToDownloadAvailability returns a status string; only Ok_Set leads to
						// a download, and No_Set adds a specific toast below.
						setAvailability = await SetToDownloadAvailability(serieToDownload);
					}
					else
					{
						setAvailability = "No_Set";
						unavailable_Set = false;
					}
					
					if(CrossConnectivity.Current.IsConnected && setAvailability == "Ok_Set")
					{
						// With a subscription, the set is downloaded and its zip name appended as
						// one line to games_stock.txt. The grid is then recorded as played and
						// read from Stock like an installed grid. Setting entryNameNumExists
						// switches decryption to the Stock salt.
						if(activeSubscription == true)
						{
							await PurchasesAndSubscriptionsDownloads(serieToDownload);
							
							fileLoad = await fileService.LoadTextAsync("games_stock.txt");
							await SaveFile("games_stock.txt", fileLoad + serieToDownload + "\n");
							
							entryNameNumExists = true;
							await SaveFile("games_played.txt", entryNameNum + "\n" + gamesPlayed);
							
							if(gameTypeSelected == "CasediXWords")
							{
								await SaveFile("casedxwords_inapp.txt", gridNum.ToString());
							}
							else if(gameTypeSelected == "CodediXWords")
							{
								await SaveFile("codedxwords_inapp.txt", gridNum.ToString());
							}
							else if(gameTypeSelected == "CasedPerfects")
							{
								await SaveFile("casedperfects_inapp.txt", gridNum.ToString());
							}
							else if(gameTypeSelected == "CodedPerfects")
							{
								await SaveFile("codedperfects_inapp.txt", gridNum.ToString());
							}
							
							IFile fileStock = await (await libraryDirectory.CreateFolderAsync("Stock", CreationCollisionOption.OpenIfExists)).GetFileAsync(entryNameNum);
							textBuffer = await fileStock.ReadAllTextAsync();
						}
						else
						{
							// Without a subscription the GetMoreGames dialog is shown and no board
							// is built; the building block below also runs only while
							// getMoreGamesDialog is 0.
							getMoreGamesDialog = 6;
							await ScDialogs("GetMoreGames", string.Empty, 0);
							
							return;
						}	
					}
					else
					{
						// Offline and No_Set each get a toast; any other status that is not Ok_Set
						// falls back without one. Either way play restarts at grid 1 of the same
						// language and size, which is recorded like a new grid.
						if(!CrossConnectivity.Current.IsConnected)
						{
							await ScDialogs("ToastMessage", Resx.AppResources.InAppLoadNeedsInternet2, 4000);
						}
						else if(setAvailability == "No_Set")
						{
							await ScDialogs("ToastMessage", Resx.AppResources.NoSetAvailable, 4000);
						}

						gridNum = 1;
						entryNameNum = gameLanguageFilter + "_" + gameSizeSelected + "_1.mat";
						await SaveFile("games_played.txt", entryNameNum + "\n" + gamesPlayed);

						if(gameTypeSelected == "CasediXWords")
						{
							await SaveFile("casedxwords_inapp.txt", "1");
						}
						else if(gameTypeSelected == "CodediXWords")
						{
							await SaveFile("codedxwords_inapp.txt", "1");
						}
						else if(gameTypeSelected == "CasedPerfects")
						{
							await SaveFile("casedperfects_inapp.txt", "1");
						}
						else if(gameTypeSelected == "CodedPerfects")
						{
							await SaveFile("codedperfects_inapp.txt", "1");
						}

						// Grid 1 is read from the embedded resources with no catch around it.
						// Since entryNameNumExists stays false, it is decrypted with the embedded
						// salt.
						using (var sr = new StreamReader(assembly.GetManifestResourceStream("xwords04.InApp." + entryNameNum)))
						{
							textBuffer = sr.ReadToEnd();
						}
					}
				}
			}

			// Runs only when no GetMoreGames dialog is pending; all grid text at this point is
			// base64-encoded AES data.
			if(getMoreGamesDialog == 0)
			{
				string decrypted;
				
				// The two sources use different salts with the same pass0: Stock files use salt2
				// and embedded resources use salt1.
				if(entryNameNumExists == true) //If In Stock folder
				{
					decrypted = Crypto.DecryptAes(Convert.FromBase64String(textBuffer), pass0, salt2);
				}
				else //If In This InApp file
				{
					decrypted = Crypto.DecryptAes(Convert.FromBase64String(textBuffer), pass0, salt1);
				}

				// Removing newlines turns the grid into one row-major string of cols × rows
				// characters, where a space is a blank cell.
				gridNew = decrypted.Replace("\n", "");
				
				// The banner is updated before the font sizes below read
				// advertisements.Bounds.Top.
				await HideShowAdsBanner();

				// The size text is split at the x, so 10x10 gives 10 columns and 10 rows, and 6x6
				// gives 6 and 6.
				colsnb = int.Parse(gameSizeSelected.Substring(0, gameSizeSelected.IndexOf('x')));
				rowsnb = int.Parse(gameSizeSelected.Substring(1 + gameSizeSelected.IndexOf('x')));

				//Add the following code to gridNew game string in order for player to get the words from the top to the bottom row
				gridNew_Vertical = string.Empty;

				// Builds the transposed grid: each output line is one column, read by stepping the
				// column width through the flat string. For 10x10, column 3 takes indices 3, 13,
				// 23 … 93. Only widths 15, 10 and 6 are handled; any other width, or a grid shorter
				// or longer than cols × rows, leaves this string empty for the length check below.
				if(colsnb == 15 && gridNew.Length == (colsnb * rowsnb))
				{
					gridNew_Vertical += gridNew.Substring(0, 1) + gridNew.Substring(15, 1) + gridNew.Substring(30, 1) + gridNew.Substring(45, 1) + gridNew.Substring(60, 1) + gridNew.Substring(75, 1) + gridNew.Substring(90, 1) + gridNew.Substring(105, 1) + gridNew.Substring(120, 1) + gridNew.Substring(135, 1) + gridNew.Substring(150, 1) + gridNew.Substring(165, 1) + gridNew.Substring(180, 1) + gridNew.Substring(195, 1) + gridNew.Substring(210, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(1, 1) + gridNew.Substring(16, 1) + gridNew.Substring(31, 1) + gridNew.Substring(46, 1) + gridNew.Substring(61, 1) + gridNew.Substring(76, 1) + gridNew.Substring(91, 1) + gridNew.Substring(106, 1) + gridNew.Substring(121, 1) + gridNew.Substring(136, 1) + gridNew.Substring(151, 1) + gridNew.Substring(166, 1) + gridNew.Substring(181, 1) + gridNew.Substring(196, 1) + gridNew.Substring(211, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(2, 1) + gridNew.Substring(17, 1) + gridNew.Substring(32, 1) + gridNew.Substring(47, 1) + gridNew.Substring(62, 1) + gridNew.Substring(77, 1) + gridNew.Substring(92, 1) + gridNew.Substring(107, 1) + gridNew.Substring(122, 1) + gridNew.Substring(137, 1) + gridNew.Substring(152, 1) + gridNew.Substring(167, 1) + gridNew.Substring(182, 1) + gridNew.Substring(197, 1) + gridNew.Substring(212, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(3, 1) + gridNew.Substring(18, 1) + gridNew.Substring(33, 1) + gridNew.Substring(48, 1) + gridNew.Substring(63, 1) + gridNew.Substring(78, 1) + gridNew.Substring(93, 1) + gridNew.Substring(108, 1) + gridNew.Substring(123, 1) + gridNew.Substring(138, 1) + gridNew.Substring(153, 1) + gridNew.Substring(168, 1) + gridNew.Substring(183, 1) + gridNew.Substring(198, 1) + gridNew.Substring(213, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(4, 1) + gridNew.Substring(19, 1) + gridNew.Substring(34, 1) + gridNew.Substring(49, 1) + gridNew.Substring(64, 1) + gridNew.Substring(79, 1) + gridNew.Substring(94, 1) + gridNew.Substring(109, 1) + gridNew.Substring(124, 1) + gridNew.Substring(139, 1) + gridNew.Substring(154, 1) + gridNew.Substring(169, 1) + gridNew.Substring(184, 1) + gridNew.Substring(199, 1) + gridNew.Substring(214, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(5, 1) + gridNew.Substring(20, 1) + gridNew.Substring(35, 1) + gridNew.Substring(50, 1) + gridNew.Substring(65, 1) + gridNew.Substring(80, 1) + gridNew.Substring(95, 1) + gridNew.Substring(110, 1) + gridNew.Substring(125, 1) + gridNew.Substring(140, 1) + gridNew.Substring(155, 1) + gridNew.Substring(170, 1) + gridNew.Substring(185, 1) + gridNew.Substring(200, 1) + gridNew.Substring(215, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(6, 1) + gridNew.Substring(21, 1) + gridNew.Substring(36, 1) + gridNew.Substring(51, 1) + gridNew.Substring(66, 1) + gridNew.Substring(81, 1) + gridNew.Substring(96, 1) + gridNew.Substring(111, 1) + gridNew.Substring(126, 1) + gridNew.Substring(141, 1) + gridNew.Substring(156, 1) + gridNew.Substring(171, 1) + gridNew.Substring(186, 1) + gridNew.Substring(201, 1) + gridNew.Substring(216, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(7, 1) + gridNew.Substring(22, 1) + gridNew.Substring(37, 1) + gridNew.Substring(52, 1) + gridNew.Substring(67, 1) + gridNew.Substring(82, 1) + gridNew.Substring(97, 1) + gridNew.Substring(112, 1) + gridNew.Substring(127, 1) + gridNew.Substring(142, 1) + gridNew.Substring(157, 1) + gridNew.Substring(172, 1) + gridNew.Substring(187, 1) + gridNew.Substring(202, 1) + gridNew.Substring(217, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(8, 1) + gridNew.Substring(23, 1) + gridNew.Substring(38, 1) + gridNew.Substring(53, 1) + gridNew.Substring(68, 1) + gridNew.Substring(83, 1) + gridNew.Substring(98, 1) + gridNew.Substring(113, 1) + gridNew.Substring(128, 1) + gridNew.Substring(143, 1) + gridNew.Substring(158, 1) + gridNew.Substring(173, 1) + gridNew.Substring(188, 1) + gridNew.Substring(203, 1) + gridNew.Substring(218, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(9, 1) + gridNew.Substring(24, 1) + gridNew.Substring(39, 1) + gridNew.Substring(54, 1) + gridNew.Substring(69, 1) + gridNew.Substring(84, 1) + gridNew.Substring(99, 1) + gridNew.Substring(114, 1) + gridNew.Substring(129, 1) + gridNew.Substring(144, 1) + gridNew.Substring(159, 1) + gridNew.Substring(174, 1) + gridNew.Substring(189, 1) + gridNew.Substring(204, 1) + gridNew.Substring(219, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(10, 1) + gridNew.Substring(25, 1) + gridNew.Substring(40, 1) + gridNew.Substring(55, 1) + gridNew.Substring(70, 1) + gridNew.Substring(85, 1) + gridNew.Substring(100, 1) + gridNew.Substring(115, 1) + gridNew.Substring(130, 1) + gridNew.Substring(145, 1) + gridNew.Substring(160, 1) + gridNew.Substring(175, 1) + gridNew.Substring(190, 1) + gridNew.Substring(205, 1) + gridNew.Substring(220, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(11, 1) + gridNew.Substring(26, 1) + gridNew.Substring(41, 1) + gridNew.Substring(56, 1) + gridNew.Substring(71, 1) + gridNew.Substring(86, 1) + gridNew.Substring(101, 1) + gridNew.Substring(116, 1) + gridNew.Substring(131, 1) + gridNew.Substring(146, 1) + gridNew.Substring(161, 1) + gridNew.Substring(176, 1) + gridNew.Substring(191, 1) + gridNew.Substring(206, 1) + gridNew.Substring(221, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(12, 1) + gridNew.Substring(27, 1) + gridNew.Substring(42, 1) + gridNew.Substring(57, 1) + gridNew.Substring(72, 1) + gridNew.Substring(87, 1) + gridNew.Substring(102, 1) + gridNew.Substring(117, 1) + gridNew.Substring(132, 1) + gridNew.Substring(147, 1) + gridNew.Substring(162, 1) + gridNew.Substring(177, 1) + gridNew.Substring(192, 1) + gridNew.Substring(207, 1) + gridNew.Substring(222, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(13, 1) + gridNew.Substring(28, 1) + gridNew.Substring(43, 1) + gridNew.Substring(58, 1) + gridNew.Substring(73, 1) + gridNew.Substring(88, 1) + gridNew.Substring(103, 1) + gridNew.Substring(118, 1) + gridNew.Substring(133, 1) + gridNew.Substring(148, 1) + gridNew.Substring(163, 1) + gridNew.Substring(178, 1) + gridNew.Substring(193, 1) + gridNew.Substring(208, 1) + gridNew.Substring(223, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(14, 1) + gridNew.Substring(29, 1) + gridNew.Substring(44, 1) + gridNew.Substring(59, 1) + gridNew.Substring(74, 1) + gridNew.Substring(89, 1) + gridNew.Substring(104, 1) + gridNew.Substring(119, 1) + gridNew.Substring(134, 1) + gridNew.Substring(149, 1) + gridNew.Substring(164, 1) + gridNew.Substring(179, 1) + gridNew.Substring(194, 1) + gridNew.Substring(209, 1) + gridNew.Substring(224, 1) + "\n";
				}
				else if(colsnb == 10 && gridNew.Length == (colsnb * rowsnb))
				{
					gridNew_Vertical += gridNew.Substring(0, 1) + gridNew.Substring(10, 1) + gridNew.Substring(20, 1) + gridNew.Substring(30, 1) + gridNew.Substring(40, 1) + gridNew.Substring(50, 1) + gridNew.Substring(60, 1) + gridNew.Substring(70, 1) + gridNew.Substring(80, 1) + gridNew.Substring(90, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(1, 1) + gridNew.Substring(11, 1) + gridNew.Substring(21, 1) + gridNew.Substring(31, 1) + gridNew.Substring(41, 1) + gridNew.Substring(51, 1) + gridNew.Substring(61, 1) + gridNew.Substring(71, 1) + gridNew.Substring(81, 1) + gridNew.Substring(91, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(2, 1) + gridNew.Substring(12, 1) + gridNew.Substring(22, 1) + gridNew.Substring(32, 1) + gridNew.Substring(42, 1) + gridNew.Substring(52, 1) + gridNew.Substring(62, 1) + gridNew.Substring(72, 1) + gridNew.Substring(82, 1) + gridNew.Substring(92, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(3, 1) + gridNew.Substring(13, 1) + gridNew.Substring(23, 1) + gridNew.Substring(33, 1) + gridNew.Substring(43, 1) + gridNew.Substring(53, 1) + gridNew.Substring(63, 1) + gridNew.Substring(73, 1) + gridNew.Substring(83, 1) + gridNew.Substring(93, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(4, 1) + gridNew.Substring(14, 1) + gridNew.Substring(24, 1) + gridNew.Substring(34, 1) + gridNew.Substring(44, 1) + gridNew.Substring(54, 1) + gridNew.Substring(64, 1) + gridNew.Substring(74, 1) + gridNew.Substring(84, 1) + gridNew.Substring(94, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(5, 1) + gridNew.Substring(15, 1) + gridNew.Substring(25, 1) + gridNew.Substring(35, 1) + gridNew.Substring(45, 1) + gridNew.Substring(55, 1) + gridNew.Substring(65, 1) + gridNew.Substring(75, 1) + gridNew.Substring(85, 1) + gridNew.Substring(95, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(6, 1) + gridNew.Substring(16, 1) + gridNew.Substring(26, 1) + gridNew.Substring(36, 1) + gridNew.Substring(46, 1) + gridNew.Substring(56, 1) + gridNew.Substring(66, 1) + gridNew.Substring(76, 1) + gridNew.Substring(86, 1) + gridNew.Substring(96, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(7, 1) + gridNew.Substring(17, 1) + gridNew.Substring(27, 1) + gridNew.Substring(37, 1) + gridNew.Substring(47, 1) + gridNew.Substring(57, 1) + gridNew.Substring(67, 1) + gridNew.Substring(77, 1) + gridNew.Substring(87, 1) + gridNew.Substring(97, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(8, 1) + gridNew.Substring(18, 1) + gridNew.Substring(28, 1) + gridNew.Substring(38, 1) + gridNew.Substring(48, 1) + gridNew.Substring(58, 1) + gridNew.Substring(68, 1) + gridNew.Substring(78, 1) + gridNew.Substring(88, 1) + gridNew.Substring(98, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(9, 1) + gridNew.Substring(19, 1) + gridNew.Substring(29, 1) + gridNew.Substring(39, 1) + gridNew.Substring(49, 1) + gridNew.Substring(59, 1) + gridNew.Substring(69, 1) + gridNew.Substring(79, 1) + gridNew.Substring(89, 1) + gridNew.Substring(99, 1) + "\n";
				}
				else if(colsnb == 6 && gridNew.Length == (colsnb * rowsnb))
				{
					gridNew_Vertical += gridNew.Substring(0, 1) + gridNew.Substring(6, 1) + gridNew.Substring(12, 1) + gridNew.Substring(18, 1) + gridNew.Substring(24, 1) + gridNew.Substring(30, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(1, 1) + gridNew.Substring(7, 1) + gridNew.Substring(13, 1) + gridNew.Substring(19, 1) + gridNew.Substring(25, 1) + gridNew.Substring(31, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(2, 1) + gridNew.Substring(8, 1) + gridNew.Substring(14, 1) + gridNew.Substring(20, 1) + gridNew.Substring(26, 1) + gridNew.Substring(32, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(3, 1) + gridNew.Substring(9, 1) + gridNew.Substring(15, 1) + gridNew.Substring(21, 1) + gridNew.Substring(27, 1) + gridNew.Substring(33, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(4, 1) + gridNew.Substring(10, 1) + gridNew.Substring(16, 1) + gridNew.Substring(22, 1) + gridNew.Substring(28, 1) + gridNew.Substring(34, 1) + "\n";
					gridNew_Vertical += gridNew.Substring(5, 1) + gridNew.Substring(11, 1) + gridNew.Substring(17, 1) + gridNew.Substring(23, 1) + gridNew.Substring(29, 1) + gridNew.Substring(35, 1) + "\n";
				}

				//Look here if a specific game contains an offensive word
				if(gameLanguageFilter == "EN")
				{
					// The check runs over both reading directions, rows and transposed columns, in
					// lower case. A match appends extra text, so the length check below treats the
					// grid as corrupted.
					if((gridNew.ToLower() + "\n" + gridNew_Vertical.ToLower()).Contains("nigger"))
					{
						gridNew = gridNew + "offensive words";
					}
				}

				// A grid whose length is not exactly cols × rows (100 characters for 10x10) is
				// rejected. A toast is shown, the launch and busy flags are cleared, and NewGame
				// and LetterHelpReset run in place of this grid.
				if(gridNew.Length != (colsnb * rowsnb))
				{
					await ScDialogs("ToastMessage", Resx.AppResources.Oops + " " + Resx.AppResources.CorruptedFilePassed,1000);
					
					launchApp = false;
					newGameBusy = false;
					
					await NewGame();
					await LetterHelpReset();
					
					return;
				}

				// Coded types show the letter panel grid9 instead of the word list and build a
				// fresh letter order for each grid.
				if(gameTypeSelected == "CodediXWords")
				{
					casedGamesTapableWordsList_ScrollView.Content = grid9;
					letters = lettersAlpha;
					for (i = 0; i < 10; i++)
					{
						// Each pass sorts the letters by a random true/false key. OrderBy is
						// stable and puts false before true, so a pass splits the letters into two
						// randomly chosen groups that each keep their order. Ten passes for 10x10
						// and six for 6x6 mix the order.
						lettersRandom = new string(letters.ToCharArray().OrderBy(s => (random1.Next(2) % 2) == 0).ToArray());
						letters = lettersRandom;
					}
					// The leading space makes IndexOf return 1 for the first shuffled letter, so
					// the code numbers shown on cells start at 1.
					letters = " " + lettersRandom;
				}
				else if(gameTypeSelected == "CodedPerfects")
				{
					casedGamesTapableWordsList_ScrollView.Content = grid9;
					letters = lettersAlpha;
					for (i = 0; i < 6; i++)
					{
						lettersRandom = new string(letters.ToCharArray().OrderBy(s => (random1.Next(2) % 2) == 0).ToArray());
						letters = lettersRandom;
					}
					letters = " " + lettersRandom;
				}
				else
				{
					casedGamesTapableWordsList_ScrollView.Content = casedGamesTapableWordsList_Grid;
				}

				// Resets the word-selection state shared with the tap handlers and the word
				// builders; splitting the empty string gives an array holding one empty entry.
				horizont_words = string.Empty;
				vertical_words = string.Empty;
				default_orientation = string.Empty;
				i = 0;
				j = 0;
				k = 0;
				labels2Fill = string.Empty;
				labels2Fill2 = labels2Fill.Split('\n');
				labels2Not2Fill = string.Empty;
				word_picked_length = 0;

				// Adds one row per grid row, each sized from the screen width minus a margin. On a
				// large phone 465 wide with 10 rows, (465 - 65) / 10 gives 40 per row. Android
				// tablets and screens up to 800 high use the wider margin of 100, and other
				// platform values add no rows.
				for(i = 0; i < rowsnb; i++)
				{
					if(activePlatform == "Android")
					{
						if((App.ScreenHeight <= 800) || Device.Idiom == TargetIdiom.Tablet)
						{
							grid1.RowDefinitions.Add(new RowDefinition{Height= ((App.ScreenWidth - 100) / rowsnb) });
						}
						else
						{
							grid1.RowDefinitions.Add(new RowDefinition{Height= ((App.ScreenWidth - 65) / rowsnb) });
						}		
					}
					else if(activePlatform == "iOS")
					{
						if(App.ScreenHeight <= 800)
						{
							grid1.RowDefinitions.Add(new RowDefinition{Height= ((App.ScreenWidth - 100) / rowsnb) });
						}
						else
						{
							grid1.RowDefinitions.Add(new RowDefinition{Height= ((App.ScreenWidth - 65) / rowsnb) });
						}
					}				
				}

				// Cell font size comes from the space above the ad banner, divided by 6 for the
				// Perfects types and by 10 otherwise, then scaled by 0.62. For a banner top of 700
				// on a short screen with 10x10, (700 - 260) / 10 × 0.62 = 27.28.
				if(App.ScreenHeight <= 800)
				{
					if(gameTypeSelected == "CasedPerfects" || gameTypeSelected == "CodedPerfects")
					{
						grid1_label_tap_FontSize = ((advertisements.Bounds.Top - 260)/ 6) * 0.62;
					}
					else
					{
						grid1_label_tap_FontSize = ((advertisements.Bounds.Top - 260)/ 10) * 0.62;
					}
				}
				else
				{
					if(gameTypeSelected == "CasedPerfects" || gameTypeSelected == "CodedPerfects")
					{
						grid1_label_tap_FontSize = ((advertisements.Bounds.Top - 340)/ 6) * 0.62;
					}
					else
					{
						grid1_label_tap_FontSize = ((advertisements.Bounds.Top - 340)/ 10) * 0.62;
					}
				}

				for (i = 0; i < rowsnb * colsnb; i++)
				{
					// Grids are square, so dividing by rowsnb gives the row. For 10x10, i = 23 is
					// row 2, column 3, and ClassId holds the 1-based column then row: 4,3.
					int rowsn = i / rowsnb;
					int colsn = i % colsnb;
					
					// Sets the direction for the first tap: the first column starts horizontal,
					// the rest of the first row vertical, and all other cells horizontal.
					if(colsn == 0)
					{
						default_orientation = "H";
					}
					else if(rowsn == 0)
					{
						default_orientation = "V";
					}
					else
					{
						default_orientation = "H";
					}

					// StyleId keeps the direction flag and the cell's letter, such as H,A; the
					// letter is drawn transparent, so the grid shows no answers.
					Label label_tap = new Label
					{
						ClassId = (1 + colsn).ToString() + "," + (1 + rowsn).ToString(),
						StyleId = default_orientation + "," + gridNew[i].ToString().ToUpper(),
						FontAttributes = FontAttributes.Bold,
						Text = gridNew[i].ToString().ToUpper(),
						HorizontalTextAlignment = TextAlignment.Center,
						VerticalTextAlignment = TextAlignment.Center,
						TextColor = Xamarin.Forms.Color.Transparent
					};

					if(activePlatform == "iOS")
					{
						label_tap.FontFamily = "Arial";
					}
					else if(activePlatform == "Android")
					{
						label_tap.FontFamily = "Droid Sans";
					}

					label_tap.FontSize = grid1_label_tap_FontSize;

					// Blank cells get a faint yellow fill with alpha 50 out of 255. This differs
					// from the opaque yellow that marks a highlighted word, so blanks never match
					// those colour comparisons.
					if(label_tap.Text == " ")
					{
						label_tap.BackgroundColor = Color.FromRgba(255, 235, 102, 50); //Light Yellow color FFEB66
					}
					else
					{
						label_tap.BackgroundColor = Color.FromRgba(255, 245, 235, 255); //Grayish White color FFF5EB
					}

					grid1.Children.Add((label_tap), colsn, rowsn);

					// horizont_words collects the letters row by row, one line per row; it is
					// filled before the coded step below replaces the label's text with a number.
					if(i % colsnb == 0 && i > 0)
					{
						horizont_words = horizont_words + "\n";
					}
					horizont_words += label_tap.Text;
					
					//Add As Superscript the letter Id for the coded games
					if(gameTypeSelected == "CodediXWords" || gameTypeSelected == "CodedPerfects")
					{
						// Coded cells show the letter's number from the shuffled order instead of
						// the letter, small and in the top-left corner. A letter absent from that
						// order shows -1, as IndexOf returns; StyleId still holds the real letter.
						if(gridNew[i].ToString() != " ")
						{
							label_tap.Text = letters.IndexOf(gridNew[i].ToString().ToUpper(), StringComparison.Ordinal).ToString();
							label_tap.FontSize = grid1_label_tap_FontSize/2;
							
							if(activePlatform == "iOS")
							{
								label_tap.FontFamily = "TrebuchetMS";
							}
							else if(activePlatform == "Android")
							{
								label_tap.FontFamily = "OpenSans-CondensedLight#OpenSans-CondensedLight";
							}
							
							label_tap.HorizontalTextAlignment = TextAlignment.Start;
							label_tap.VerticalTextAlignment = TextAlignment.Start;
							label_tap.TextColor = Color.FromRgba(0, 125, 0, 255);
						}
					}

					// label_tap is declared inside the loop, so each handler captures its own
					// cell; blank cells ignore taps.
					label_tap.GestureRecognizers.Add(new TapGestureRecognizer
					{
						Command = new Command(() =>
						{
							if(label_tap.Text != " ")
							{
								if((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects == true) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects == true) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects == true) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects == true))
								{
									if(Audio.Manager.EffectsVolume > 0)
									{
										Audio.Manager.PlaySound("Drop.mp3");
									}
								}

								// Highlighting runs only while button3 shows the pause text and
								// the timer colour is not the yellow one; the direction flip at
								// the end of the handler runs either way.
								if(timePlayed.TextColor != Color.FromRgb(255, 235, 102) && button3.Text == Resx.AppResources.Pause)
								{
									// In coded types, tapping a cell of the current highlight
									// marks it orange and returns the earlier orange cell to
									// yellow. The flip here and the flip at the end cancel each
									// other, so the cell keeps its direction for the next tap.
									if(label_tap.BackgroundColor == Color.FromRgba(255, 235, 102, 255) && (gameTypeSelected == "CodediXWords" || gameTypeSelected == "CodedPerfects")) //Light Yellow color FFEB66
									{
										foreach (Label child in grid1.Children)
										{
											if(child.BackgroundColor == Color.FromRgba(255, 205, 0, 255))
											{
												child.BackgroundColor = Color.FromRgba(255, 235, 102, 255); //Light Yellow color FFEB66
												break;
											}
										}
									
										label_tap.BackgroundColor = Color.FromRgba(255, 205, 0, 255); //Orange Color FFCD00
										if(label_tap.StyleId.Substring(0, 1) == "H")
										{
											label_tap.StyleId = "V" + label_tap.StyleId.Substring(1);
										}
										else
										{
											label_tap.StyleId = "H" + label_tap.StyleId.Substring(1);
										}
									}
									else
									{
										// Otherwise the highlight is rebuilt. The first ClassId
										// number is the column and the second the row, so
										// target_row_1 holds the column. H highlights the tapped
										// cell's row and V its column.
										bool vertical_done = false;
										labels2Fill = string.Empty;
										labels2Not2Fill = string.Empty;
										word_picked_length = 0;
										letter_picked_length = 0;

										int target_row_1 = int.Parse(label_tap.ClassId.Substring(0, label_tap.ClassId.IndexOf(',')));
										int target_col_2 = int.Parse(label_tap.ClassId.Substring(1 + label_tap.ClassId.IndexOf(',')));
											
										// Every non-blank cell is reset to white, then cells on
										// the chosen line turn yellow until vertical_done is set.
										// Each visible one adds a line with its position and
										// element Id to labels2Fill. Cells come in row-major
										// order, so the line ends at the first blank to the right
										// of the tapped cell, or below it for V.
										foreach (Label child in grid1.Children)
										{
											int target_row_11 = int.Parse(child.ClassId.Substring(0, child.ClassId.IndexOf(',')));
											int target_col_22 = int.Parse(child.ClassId.Substring(1 + child.ClassId.IndexOf(',')));
				
											if(child.Text != " ")
											{
												child.BackgroundColor = Color.FromRgba(255, 245, 235, 255); //Grayish White color FFF5EB
				
												if(label_tap.StyleId.Substring(0, 1) == "H")
												{
													if(target_col_22 == target_col_2 && !vertical_done)
													{
														child.BackgroundColor = Color.FromRgb(255, 235, 102); //Light Yellow color FFEB66
														if(child.IsVisible)
														{
															labels2Fill += target_row_11 + "," + target_col_22 + " " + child.Id + "\n";
														}
													}
												}
												else //Vertical
												{
													if(target_row_11 == target_row_1  && !vertical_done)
													{
														child.BackgroundColor = Color.FromRgb(255, 235, 102); //Light Yellow color FFEB66
														if(child.IsVisible)
														{
															labels2Fill += target_row_11 + "," + target_col_22 + " " + child.Id + "\n";
														}
													}
												}
											}
											else
											{
												// A blank before the tapped cell on its line records
												// in labels2Not2Fill the position just after that
												// blank; a blank after the tapped cell ends the
												// word.
												if(label_tap.StyleId.Substring(0, 1) == "H")
												{
													//Horizontal at Left
													if(target_row_11 < target_row_1)
													{
														foreach (Label child2 in grid1.Children)
														{
															int target_row_11_j = int.Parse(child.ClassId.Substring(0, child.ClassId.IndexOf(',')));
															int target_col_22_j = int.Parse(child.ClassId.Substring(1 + child.ClassId.IndexOf(',')));
															
															if(target_col_22_j == target_col_2 && target_row_11_j < target_row_1 && child2.Text != " ")
															{
																child2.BackgroundColor = Color.FromRgba(255, 245, 235, 255); //Grayish White color FFF5EB
																labels2Not2Fill = (target_row_11_j + 1) + "," + target_col_22_j;
															}
															else if(target_row_11_j == target_row_1)
															{
																break;
															}
														}
													}
													else if(target_row_11 > target_row_1 && target_col_22 == target_col_2) //Horizontal at Right
													{
														vertical_done = true;
													}
												}
												else
												{
													//Vertical at upper
													if(target_col_22 < target_col_2)
													{
														foreach (Label child2 in grid1.Children)
														{
															int target_row_11_j = int.Parse(child.ClassId.Substring(0, child.ClassId.IndexOf(',')));
															int target_col_22_j = int.Parse(child.ClassId.Substring(1 + child.ClassId.IndexOf(',')));
															
															if(target_col_22_j < target_col_2 && target_row_11_j == target_row_1 && child2.Text != " ")
															{
																child2.BackgroundColor = Color.FromRgba(255, 245, 235, 255); //Grayish White color FFF5EB
																labels2Not2Fill = (target_row_11_j) + "," + (target_col_22_j + 1);
															}
															else if(target_col_22_j == target_col_2)
															{
																break;
															}
														}
													}
													else if(target_col_22 > target_col_2 && target_row_11 == target_row_1) //Vertical at lower
													{
														vertical_done = true;
													}
												}
											}								
										}
									}
									// labels2Fill is cut to start at the last occurrence of that
									// position, dropping cells before the blank ahead of the
									// tapped one. labels2Fill2 then holds one entry per remaining
									// cell, plus an empty last entry after the trailing newline.
									if(labels2Not2Fill != string.Empty)
									{
										labels2Fill = labels2Fill.Substring(labels2Fill.LastIndexOf(labels2Not2Fill, StringComparison.Ordinal));
									}
									labels2Fill2 = labels2Fill.Split('\n');
									
									// Matching-words helper for cased types: it counts the yellow
									// cells and, for words longer than one letter, turns yellow
									// each list entry of that length, skipping the strike and
									// length labels. It then scrolls to the first match; the
									// Perfects list always scrolls to half its left padding.
									if((gameTypeSelected == "CasediXWords" && casediXWordsMatchingWordsHelper == true) || (gameTypeSelected == "CasedPerfects" && casedPerfectsMatchingWordsHelper == true))
									{
										foreach (Label child in grid1.Children)
										{
											if(child.BackgroundColor == Color.FromRgb(255, 235, 102))//Light Yellow color FFEB66
											{
												word_picked_length += 1;
											}
										}
										
										if(word_picked_length > 1)
										{
											double scrollToX = 0;
											foreach (Label child in casedGamesTapableWordsList_Grid.Children)
											{
												if(child.ClassId != "label_word_strike" && child.ClassId != "label_word_length")
												{
													child.TextColor = Color.White;
												
													if(child.Text.Length == word_picked_length)
													{
														child.TextColor = Color.FromRgb(255, 235, 102);//Light Yellow color FFEB66
														// A scrollToX still at 0 means no match has been
														// seen yet, so the first matching entry sets the
														// scroll position.
														if(scrollToX.ToString() == "0")
														{
															scrollToX = child.Bounds.Left;
														}
													}
												}
											}
											
											//Scroll the ScrollView to the left scrollToX
											if(gameTypeSelected != "CasedPerfects")
											{
												casedGamesTapableWordsList_ScrollView.ScrollToAsync(scrollToX - casedGamesTapableWordsList_Grid.Padding.Left, 0, true);
											}
											else
											{
												casedGamesTapableWordsList_ScrollView.ScrollToAsync(casedGamesTapableWordsList_Grid.Padding.Left * 0.5, 0, true);
											}
										}
									}
									else if((gameTypeSelected == "CasediXWords" && casediXWordsRulesHelper == true) || (gameTypeSelected == "CasedPerfects" && casedPerfectsRulesHelper == true))
									{
										// Rules helper: the highlighted letters read from StyleId
										// in row-major order form the picked word, so C, A and T
										// give CAT, and only list entries equal to it turn yellow.
										string wordPicked = string.Empty;
										
										foreach (Label child in grid1.Children)
										{
											if(child.BackgroundColor == Color.FromRgb(255, 235, 102)) //Light Yellow color FFEB66
											{
												wordPicked = wordPicked + child.StyleId.Substring(1 + child.StyleId.IndexOf(','));
												word_picked_length += 1;
											}
										}
										
										if(word_picked_length > 1)
										{
											double scrollToX = 0;
											foreach (Label child in casedGamesTapableWordsList_Grid.Children)
											{
												if(child.ClassId != "label_word_strike" && child.ClassId != "label_word_length")
												{
													child.TextColor = Color.White;
												
													if(child.Text.Length == word_picked_length && child.Text == wordPicked)
													{
														child.TextColor = Color.FromRgb(255, 235, 102);//Light Yellow color FFEB66
														if(scrollToX.ToString() == "0")
														{
															scrollToX = child.Bounds.Left;
														}
													}
												}
											}
											
											if(gameTypeSelected != "CasedPerfects")
											{
												casedGamesTapableWordsList_ScrollView.ScrollToAsync(scrollToX - casedGamesTapableWordsList_Grid.Padding.Left, 0, true);
											}
											else
											{
												casedGamesTapableWordsList_ScrollView.ScrollToAsync(casedGamesTapableWordsList_Grid.Padding.Left * 0.5, 0, true);
											}
										}
									}
									else if((gameTypeSelected == "CodediXWords" && codediXWordsRulesHelper == true) || (gameTypeSelected == "CodedPerfects" && codedPerfectsRulesHelper == true))
									{
										// Coded rules helper: the letter labels in grid9, whose
										// ClassId is label_letter followed by a comma and a
										// letter, turn white, then yellow where their letter
										// matches a yellow or orange cell in grid1.
										foreach (Label child2 in grid9.Children)
										{
											if(child2.ClassId.Substring(0, child2.ClassId.IndexOf(',')) == "label_letter")
											{
												child2.TextColor = Color.White;
											}
										}
										foreach (Label child in grid1.Children)
										{
											if((child.BackgroundColor == Color.FromRgb(255, 235, 102)) || (child.BackgroundColor == Color.FromRgba(255, 205, 0, 255))) //Light Yellow color FFEB66 or Orange Color FFCD00
											{
												foreach (Label child2 in grid9.Children)
												{
													if(child2.ClassId.Substring(0, child2.ClassId.IndexOf(',')) == "label_letter")
													{
														if(child2.ClassId.Substring(1 + child2.ClassId.IndexOf(',')) == child.StyleId.Substring(1 + child.StyleId.IndexOf(',')))
														{
															child2.TextColor = Color.FromRgb(255, 235, 102);//Light Yellow color FFEB66
														}
													}
												}
											}
										}
									}	
								}

								//Horizontal default orientation
								if(label_tap.StyleId.Substring(0, 1) == "H")
								{
									label_tap.StyleId = "V" + label_tap.StyleId.Substring(1);
								}
								//Vertical default orientation
								else
								{
									label_tap.StyleId = "H" + label_tap.StyleId.Substring(1);
								}
							}
						})
					});
				}
				
				// The word lists are built only after every cell label exists and horizont_words
				// holds all rows.
				if(gameTypeSelected == "CodediXWords" || gameTypeSelected == "CodedPerfects")
				{
					CodedGameWords();
				}
				else
				{
					CasedGameWords();
				}
			}
		}
	}
}
