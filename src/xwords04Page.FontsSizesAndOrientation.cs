/*
 * Computes font sizes and grid dimensions for the game page from the platform, game type, device
 * idiom, orientation and screen size. FontsSizesSetter awaits two GamesConfSetter calls for the
 * chosen game type and then stores a tap-label font size in grid9_label_tap_FontSize.
 * ScreenDeviceOrientation sizes the rows of grid1 and, for the Coded game types, the columns of
 * grid9, or else resets grid9 label fonts. It then calls UtilitiesArrowsAlign and forces a layout.
 * UtilitiesArrowsAlign keeps width_1 between calls and uses it, with BootOrientation and
 * launchApp, to size the two columns of eleven rules and preferences title grids.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
  {
    #region async Task FontsSizesSetter()                                 
     /// <summary>
     /// Picks a branch first by activePlatform ("Android" or "iOS") and then by one of four
     /// gameTypeSelected strings. Any other platform or game type changes nothing and makes no
     /// GamesConfSetter call. Each branch awaits GamesConfSetter twice, first with a per-game
     /// number and then with 80 for the two XWords types or 81 for the two Perfects types, and only
     /// then sets grid9_label_tap_FontSize. The value is only stored here; nothing in this file
     /// applies it to a label.
     /// </summary>
     async Task FontsSizesSetter()                                      
      {
          //EGameType.CasediXWords))
          if ((activePlatform == "Android") && (gameTypeSelected == "CasediXWords"))
          {
              // The calls run in sequence: the second starts only after the first task has
              // completed.
              await GamesConfSetter(20);
              await GamesConfSetter(80);

              //Device Tablet
              if (Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
              {
                   // Tablets start from the laid-out height of the word list scroll view split
                   // into eight, so this reads Bounds and depends on a layout having already run.
                   grid9_label_tap_FontSize = casedGamesTapableWordsList_ScrollView.Bounds.Height / 8;

                   // The start value is kept only while it is at most a tenth of the screen width;
                   // otherwise it is replaced by a value from the gap between screen height and
                   // width. Example: width 800, height 1280 and scroll height 720 give 90, which
                   // is above 80; 1280/800 = 1.6 is below 2.15, so the last formula gives (1280 -
                   // 800 - 135) / 8, about 43.
                   if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                   {
                        if (App.ScreenHeight <= 800)
                        {
                            // Screens 800 or less in height subtract the smallest reserve in this
                            // branch, 110, before dividing by eight.
                            grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 110) / 8;
                        }
                        else
                        {
                            // The double cast keeps the ratio fractional; elongated screens at a
                            // ratio of 2.15 or more subtract 260, the largest reserve.
                            if (((double)App.ScreenHeight / App.ScreenWidth) >= 2.15)
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 260) / 8;
                            }
                            else
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 135) / 8;
                            }
                        }
                   }
              }
              else    //Device Phone
              {
                   // Phones use a fixed size in portrait unless that size is more than a tenth of
                   // the screen width.
                   if (IsPortrait(this))    //Playing in Default Portrait Layout
                   {
                       grid9_label_tap_FontSize = 30;

                       // This is true when the screen width is under 300. Example: width 280 and
                       // height 560 give (560 - 280 - 120) / 6, about 26.7.
                       if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                       {
                          grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 120) / 6;
                       }

                   }//Playing in Default Portrait Layout

                   else    //Playing in Default Landscape Layout
                    {
                        // Landscape phones always get the fixed size, with no width check.
                        grid9_label_tap_FontSize = 30;
                    }//Playing in Default Landscape Layout
              }//Device Phone
          }/////(EGameType.CasediXWords

    /////////////////////////////////////

          //EGameType.CodediXWords))
          else if ((activePlatform == "Android") && (gameTypeSelected == "CodediXWords"))
          {
              // Same flow as the CasediXWords branch, but with 45 as the phone size, 150 as the
              // tablet reserve below a 2.15 ratio and a divisor of 4 in the phone formula.
              await GamesConfSetter(21);
              await GamesConfSetter(80);

              //Device Tablet
              if (Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
              {
                   grid9_label_tap_FontSize = casedGamesTapableWordsList_ScrollView.Bounds.Height / 8;

                   if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                   {
                        if (App.ScreenHeight <= 800)
                        {
                            grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 110) / 8;
                        }
                        else
                        {
                            if (((double)App.ScreenHeight / App.ScreenWidth) >= 2.15)
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 260) / 8;
                            }
                            else
                            {
                                // For a 1280 by 800 tablet this gives (1280 - 800 - 150) / 8,
                                // about 41, slightly below the CasediXWords value.
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 150) / 8;
                            }
                        }
                   }
              }
              else    //Device Phone
              {
                   if (IsPortrait(this))    //Playing in Default Portrait Layout
                   {
                       grid9_label_tap_FontSize = 45;

                       // 45 is more than a tenth of the width when the width is under 450.
                       // Example: width 411 and height 731 give (731 - 411 - 145) / 4, about
                       // 43.75.
                       if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                       {
                          grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 145) / 4;
                       }

                   }//Playing in Default Portrait Layout

                   else    //Playing in Default Landscape Layout
                    {
                        grid9_label_tap_FontSize = 45;
                    }//Playing in Default Landscape Layout
              }//Device Phone
          }////CodediXWords

    /////////////////////////////////////

          //EGameType.CasedPerfects))
          else if ((activePlatform == "Android") && (gameTypeSelected == "CasedPerfects"))
          {
              // Perfects types divide the scroll view height by ten instead of eight on tablets,
              // so the start value is smaller than for the XWords types on the same screen.
              await GamesConfSetter(22);
              await GamesConfSetter(81);

              //Device Tablet
              if (Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
              {
                   // Example: a scroll height of 720 gives 72, which an 800-wide tablet keeps
                   // because 72 is not above 80.
                   grid9_label_tap_FontSize = casedGamesTapableWordsList_ScrollView.Bounds.Height / 10;

                   if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                   {
                        if (App.ScreenHeight <= 800)
                        {
                            // The reserves here (90, 260, 130) differ from the XWords ones, and
                            // the divisor stays ten to match the start value.
                            grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 90) / 10;
                        }
                        else
                        {
                            if (((double)App.ScreenHeight / App.ScreenWidth) >= 2.15)
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 260) / 10;
                            }
                            else
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 130) / 10;
                            }
                        }
                   }
              }
              else    //Device Phone
              {
                   if (IsPortrait(this))    //Playing in Default Portrait Layout
                   {
                       grid9_label_tap_FontSize = 30;

                       if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                       {
                          // Same phone rule as CasediXWords: 30, replaced by (ScreenHeight -
                          // ScreenWidth - 120) / 6 when the width is under 300.
                          grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 120) / 6;
                       }

                   }//Playing in Default Portrait Layout

                   else    //Playing in Default Landscape Layout
                    {
                        grid9_label_tap_FontSize = 30;
                    }//Playing in Default Landscape Layout
              }//Device Phone
          }//////CasedPerfects

    /////////////////////////////////////

          //EGameType.CodedPerfects))
          else if ((activePlatform == "Android") && (gameTypeSelected == "CodedPerfects"))
          {
              await GamesConfSetter(23);
              await GamesConfSetter(81);

              // The start value is set before the idiom test in this branch, so on phones it is
              // computed and then overwritten by the phone branch below.
              grid9_label_tap_FontSize = casedGamesTapableWordsList_ScrollView.Bounds.Height / 8;

              //Device Tablet
              if (Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
              {
                   if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                   {
                        if (App.ScreenHeight <= 800)
                        {
                            // The short-screen reserve for this type is 95; the other two tablet
                            // reserves match CasediXWords.
                            grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 95) / 8;
                        }
                        else
                        {
                            if (((double)App.ScreenHeight / App.ScreenWidth) >= 2.15)
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 260) / 8;
                            }
                            else
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 135) / 8;
                            }
                        }
                   }
              }
              else    //Device Phone
              {
                   if (IsPortrait(this))    //Playing in Default Portrait Layout
                   {
                       grid9_label_tap_FontSize = 45;

                       if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                       {
                          grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 145) / 4;
                       }

                   }//Playing in Default Portrait Layout

                   else    //Playing in Default Landscape Layout
                    {
                        grid9_label_tap_FontSize = 45;
                    }//Playing in Default Landscape Layout
              }//Device Phone
          }//////CodedPerfects


          //Platform.iOS
          else if (activePlatform == "iOS")
          {
                //EGameType.CasediXWords))
                if (gameTypeSelected == "CasediXWords")
                {
                   // The iOS branches make the same GamesConfSetter calls and use the same tablet
                   // formulas as the Android ones; only the portrait phone formulas for the two
                   // Cased types differ, reserving 160 instead of 120.
                   await GamesConfSetter(20);
                   await GamesConfSetter(80);

                    //Device Tablet
                    if (Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
                    {
                        grid9_label_tap_FontSize = casedGamesTapableWordsList_ScrollView.Bounds.Height / 8;

                        if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                        {
                            if (App.ScreenHeight <= 800)
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 110) / 8;
                            }
                            else
                            {
                                if (((double)App.ScreenHeight / App.ScreenWidth) >= 2.15)
                                {
                                    grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 260) / 8;
                                }
                                else
                                {
                                    grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 135) / 8;
                                }
                            }
                        }
                    }
                    else    //Device Phone
                    {
                        if (IsPortrait(this))    //Playing in Default Portrait Layout
                        {
                            grid9_label_tap_FontSize = 30;

                            if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                            {
                                   // Example: width 280 and height 600 give (600 - 280 - 160) / 6,
                                   // about 26.7.
                                   grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 160) / 6;
                            }
                        }//Playing in Default Portrait Layout

                        else    //Playing in Default Landscape Layout
                        {
                            grid9_label_tap_FontSize = 30;
                        }//Playing in Default Landscape Layout
                    }//Device Phone
                }/////(EGameType.CasediXWords

    /////////////////////////////////////

                //EGameType.CodediXWords))
                else if (gameTypeSelected == "CodediXWords")
                {
                   await GamesConfSetter(21);
                   await GamesConfSetter(80);

                    //Device Tablet
                    if (Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
                    {
                        grid9_label_tap_FontSize = casedGamesTapableWordsList_ScrollView.Bounds.Height / 8;

                        if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                        {
                            if (App.ScreenHeight <= 800)
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 110) / 8;
                            }
                            else
                            {
                                if (((double)App.ScreenHeight / App.ScreenWidth) >= 2.15)
                                {
                                    grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 260) / 8;
                                }
                                else
                                {
                                    grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 150) / 8;
                                }
                            }
                        }
                    }
                    else    //Device Phone
                    {
                        if (IsPortrait(this))    //Playing in Default Portrait Layout
                        {
                            grid9_label_tap_FontSize = 45;

                            if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                            {
                               // Same phone formula as on Android for the Coded types, reserving
                               // 145 and dividing by four.
                               grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 145) / 4;
                            }
                        }//Playing in Default Portrait Layout

                        else    //Playing in Default Landscape Layout
                        {
                            grid9_label_tap_FontSize = 45;
                        }//Playing in Default Landscape Layout
                    }//Device Phone
                }////CodediXWords

    /////////////////////////////////////

                //EGameType.CasedPerfects))
                else if (gameTypeSelected == "CasedPerfects")
                {
                   await GamesConfSetter(22);
                   await GamesConfSetter(81);

                    //Device Tablet
                    if (Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
                    {
                        grid9_label_tap_FontSize = casedGamesTapableWordsList_ScrollView.Bounds.Height / 10;

                        if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                        {
                            if (App.ScreenHeight <= 800)
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 90) / 10;
                            }
                            else
                            {
                                if (((double)App.ScreenHeight / App.ScreenWidth) >= 2.15)
                                {
                                    grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 260) / 10;
                                }
                                else
                                {
                                    grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 130) / 10;
                                }
                            }
                        }
                    }
                    else    //Device Phone
                    {
                        if (IsPortrait(this))    //Playing in Default Portrait Layout
                        {
                            grid9_label_tap_FontSize = 30;

                            if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                            {
                               grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 160) / 6;
                            }
                        }//Playing in Default Portrait Layout

                        else    //Playing in Default Landscape Layout
                        {
                            grid9_label_tap_FontSize = 30;
                        }//Playing in Default Landscape Layout
                    }//Device Phone
                }//////CasedPerfects

    /////////////////////////////////////

                //EGameType.CodedPerfects))
                else if (gameTypeSelected == "CodedPerfects")
                {
                   await GamesConfSetter(23);
                   await GamesConfSetter(81);

                    //Device Tablet
                    if (Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
                    {
                        grid9_label_tap_FontSize = casedGamesTapableWordsList_ScrollView.Bounds.Height / 8;

                        if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                        {
                            if (App.ScreenHeight <= 800)
                            {
                                grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 95) / 8;
                            }
                            else
                            {
                                if (((double)App.ScreenHeight / App.ScreenWidth) >= 2.15)
                                {
                                    grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 260) / 8;
                                }
                                else
                                {
                                    grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 135) / 8;
                                }
                            }
                        }
                    }
                    else    //Device Phone
                    {
                        if (IsPortrait(this))    //Playing in Default Portrait Layout
                        {
                            grid9_label_tap_FontSize = 45;

                            if (grid9_label_tap_FontSize > (App.ScreenWidth / 10))
                            {
                               grid9_label_tap_FontSize = (App.ScreenHeight - App.ScreenWidth - 145) / 4;
                            }
                        }//Playing in Default Portrait Layout

                        else    //Playing in Default Landscape Layout
                        {
                            grid9_label_tap_FontSize = 45;
                        }//Playing in Default Landscape Layout
                    }//Device Phone
                }//////CodedPerfects
          }//Platform.iOS
      }////FontsSizesSetter
    #endregion ==========================================

    #region #async Task UtilitiesArrowsAlign()                        
    /// <summary>
    /// width_1 is carried between calls. When the current orientation matches BootOrientation it is
    /// recomputed from the page width; when it differs, the previous width_1 is scaled up or down
    /// by 1.36. A portrait boot that is still portrait while launchApp is true matches no case, so
    /// width_1 keeps its value. The grids are resized only when launchApp is false.
    /// </summary>
    async Task UtilitiesArrowsAlign()                                 
    {
     if ((BootOrientation == "Portrait") && IsPortrait(this) && !launchApp) {

            // Example: a 400-wide portrait page gives width_1 = 440.
            width_1 = (this.Width * 1.1); }

      else { if ((BootOrientation == "Landscape") && !IsPortrait(this)) {

               // A landscape boot that is still landscape uses 0.9 of the page width, whatever
               // launchApp is.
               width_1 = (this.Width * 0.9); }

             else { if ((BootOrientation == "Portrait") && !IsPortrait(this)) {

                      // This scales the stored width_1 rather than this.Width, so the result
                      // depends on the value left by earlier calls, and each further call in this
                      // state multiplies it again.
                      width_1 = (width_1 * 1.36); }

                    else { if ((BootOrientation == "Landscape") && IsPortrait(this)) {

                             // Example: a landscape boot at page width 800 stores 720; turning to
                             // portrait divides that by 1.36, to about 529.
                             width_1 = (width_1 / 1.36); } } } }

     // Each of the eleven grids below gets column 0 set to width_1 and column 1 set to a tenth of
     // the page width; the doubles convert implicitly to absolute GridLength values. With the
     // 400-wide portrait example the columns are 440 and 40.
     if (!launchApp) {


        casedxwordsrules_Grid0.ColumnDefinitions[0].Width = width_1;
            casedxwordsrules_Grid0.ColumnDefinitions[1].Width = this.Width * 0.1;

        codedxwordsrules_Grid2.ColumnDefinitions[0].Width = width_1;
            codedxwordsrules_Grid2.ColumnDefinitions[1].Width = this.Width * 0.1;

        casedperfectsrules_Grid4.ColumnDefinitions[0].Width = width_1;
            casedperfectsrules_Grid4.ColumnDefinitions[1].Width = this.Width * 0.1;

        codedperfectsrules_Grid6.ColumnDefinitions[0].Width = width_1;
            codedperfectsrules_Grid6.ColumnDefinitions[1].Width = this.Width * 0.1;

                howtogetmoregamestoplay_Grid.ColumnDefinitions[0].Width = width_1;
            howtogetmoregamestoplay_Grid.ColumnDefinitions[1].Width = this.Width * 0.1;

         confidentialityrules_Grid.ColumnDefinitions[0].Width = width_1;
            confidentialityrules_Grid.ColumnDefinitions[1].Width = this.Width * 0.1;

         copyrightrules_Grid.ColumnDefinitions[0].Width = width_1;
            copyrightrules_Grid.ColumnDefinitions[1].Width = this.Width * 0.1;

        casedxwordsprefs_Title_Grid.ColumnDefinitions[0].Width = width_1;
            casedxwordsprefs_Title_Grid.ColumnDefinitions[1].Width = this.Width * 0.1;

        codedxwordsprefs_Title_Grid.ColumnDefinitions[0].Width = width_1;
            codedxwordsprefs_Title_Grid.ColumnDefinitions[1].Width = this.Width * 0.1;

        casedperfectsprefs_Title_Grid.ColumnDefinitions[0].Width = width_1;
            casedperfectsprefs_Title_Grid.ColumnDefinitions[1].Width = this.Width * 0.1;

        codedperfectsprefs_Title_Grid.ColumnDefinitions[0].Width = width_1;
            codedperfectsprefs_Title_Grid.ColumnDefinitions[1].Width = this.Width * 0.1;

        // Task.Delay(0) returns a completed task, so the method finishes without yielding.
        await Task.Delay(0); }  //end of if (!launchApp )
    }////UtilitiesArrowsAlign
    #endregion ==========================================

    #region _async Task ScreenDeviceOrientation()                      
     /// <summary>
     /// Sizes the grid1 rows from the top of the advertisements view. For the Coded types it then
     /// fits the grid9 columns to grid1, and for the others, when not launching, it resets the
     /// grid9 label fonts. Finally it realigns the utilities grids and forces a layout. It reads
     /// Bounds.Top and grid1.Width, which are results of an earlier layout pass.
     /// </summary>
     async Task ScreenDeviceOrientation()                               
      {
           foreach(var row in grid1.RowDefinitions)
           {
                // Screens 800 or less in height reserve 260 above the banner, as LoadGame does;
                // taller ones reserve 340.
                if (App.ScreenHeight <= 800)
                {
                     // Every row gets the same height: the space above the banner minus the
                     // reserve, split into six parts for the Perfects types or ten for the others.
                     // Example: Bounds.Top 900 on a tall screen gives (900 - 340) / 10 = 56, or
                     // about 93.3 for a Perfects type.
                     if ((gameTypeSelected == "CasedPerfects") || (gameTypeSelected == "CodedPerfects"))
                     {
                         row.Height = (advertisements.Bounds.Top - 260) / 6;
                     }
                     else
                     {
                         row.Height = (advertisements.Bounds.Top - 260) / 10;
                     }
                }
                else
                {
                    if ((gameTypeSelected == "CasedPerfects") || (gameTypeSelected == "CodedPerfects"))
                    {
                        row.Height = (advertisements.Bounds.Top - 340) / 6;
                    }
                    else
                    {
                        row.Height = (advertisements.Bounds.Top - 340) / 10;
                    }
                }//End of else of if (App.ScreenHeight <= 800)
           }///////End of foreach(var row in grid1.RowDefinitions)

           // For the Coded types each grid9 column takes an equal share of grid1's width less
           // twice the column spacing. Example: grid1 width 360, six columns and spacing 5 give 60
           // - 10 = 50.
           if ((gameTypeSelected == "CodediXWords") || (gameTypeSelected == "CodedPerfects"))
           {
                foreach(var column in grid9.ColumnDefinitions)
                {
                  column.Width = (grid1.Width / grid9.ColumnDefinitions.Count) - (grid9.ColumnSpacing * 2);
                }
           }

            else if (!launchApp) {

              //font
                foreach (Label label in grid9.Children){
                   // The foreach casts every grid9 child to Label, so grid9 must hold only Labels
                   // or the cast throws InvalidCastException. Coded types take the branch above,
                   // so labels reached here are set to 30.
                   if ((gameTypeSelected == "CodediXWords") || (gameTypeSelected == "CodedPerfects")){

                               label.FontSize = 45;     }
                   else {      label.FontSize = 30; }
                }
            }
           // The utilities grid widths are set before the forced layouts below, so that one pass
           // applies them along with the new grid1 and grid9 sizes.
           await UtilitiesArrowsAlign();
            // Forcing layout on relativeLayout2 and then on the page applies the new sizes now
            // rather than waiting for the next layout request.
            relativeLayout2.ForceLayout();
            base.ForceLayout();
      }////ScreenDeviceOrientation ========================
    #endregion ==========================================
  }///// of Class
}
