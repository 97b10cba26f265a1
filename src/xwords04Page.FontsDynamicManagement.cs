using System;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.InAppBilling;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;

using PCLStorage;

using PCLCrypto;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {
        /// <summary>
        /// Every statement dereferences a page view field, so the views must already exist when
        /// this runs; the first null field throws and leaves all later assignments undone. Each
        /// assignment overwrites rather than adds, so calling the method again with the same
        /// platform, idiom and culture gives the same result. The texts are read from the resource
        /// class at call time, so they reflect the culture current at that moment.
        /// </summary>
        private async Task FontsDynamicManagement()
        {

            // Specific for each device model (even iOS)
            // Cause different Font Family && dynamic Font Size featured
            //
            if(activePlatform == "iOS")
            {
                //----------------------------
                // Rules Tabs
                //
                //-----
                // 1
                casedxwordsrules1_Label.Text = xwords04.Resx.AppResources.CasediXWordsRules1Txt
                    + "\n\n" + xwords04.Resx.AppResources.CasediXWordsRules1Txt1
                    + "\n\n" + xwords04.Resx.AppResources.CasediXWordsRules1Txt2
                    + "\n\n" + xwords04.Resx.AppResources.CasediXWordsRules1Txt3
                    + "\n\n" + xwords04.Resx.AppResources.CasediXWordsRules1Txt4
                    + "\n\n" + xwords04.Resx.AppResources.CasediXWordsRules1Txt5
                    + "\n\n" + xwords04.Resx.AppResources.CasediXWordsRules1Txt6
                    + "\n\n" + xwords04.Resx.AppResources.CasediXWordsRules1Txt7
                    + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockPlusApple
                    + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockMinus
                    ;
                // Same pattern as the label above: eight rule paragraphs followed by the two
                // shared timer paragraphs make ten parts, so nine "\n\n" separators are inserted
                // and the label shows ten paragraphs, each divided from the next by one empty
                // line. String concatenation treats a null part as empty, so a missing resource
                // leaves an extra empty gap instead of throwing.
                codedxwordsrules1_Label.Text = xwords04.Resx.AppResources.CodediXWordsRules1Txt
                    + "\n\n" + xwords04.Resx.AppResources.CodediXWordsRules1Txt1
                    + "\n\n" + xwords04.Resx.AppResources.CodediXWordsRules1Txt2
                    + "\n\n" + xwords04.Resx.AppResources.CodediXWordsRules1Txt3
                    + "\n\n" + xwords04.Resx.AppResources.CodediXWordsRules1Txt4
                    + "\n\n" + xwords04.Resx.AppResources.CodediXWordsRules1Txt5
                    + "\n\n" + xwords04.Resx.AppResources.CodediXWordsRules1Txt6
                    + "\n\n" + xwords04.Resx.AppResources.CodediXWordsRules1Txt7
                    + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockPlusApple
                    + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockMinus
                    ;
                // This group has one fewer rule paragraph than the others: seven rule parts plus
                // the two timer parts give nine paragraphs joined by eight separators. A new rule
                // paragraph must be added here and to the matching resource entries, not only to
                // the sibling labels.
                casedperfectsrules1_Label.Text = xwords04.Resx.AppResources.CasedPerfectRules1Txt
                    + "\n\n" + xwords04.Resx.AppResources.CasedPerfectRules1Txt1
                    + "\n\n" + xwords04.Resx.AppResources.CasedPerfectRules1Txt2
                    + "\n\n" + xwords04.Resx.AppResources.CasedPerfectRules1Txt3
                    + "\n\n" + xwords04.Resx.AppResources.CasedPerfectRules1Txt4
                    + "\n\n" + xwords04.Resx.AppResources.CasedPerfectRules1Txt5
                    + "\n\n" + xwords04.Resx.AppResources.CasedPerfectRules1Txt6
                    + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockPlusApple
                    + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockMinus
                    ;
                // Ten parts, as with the coded crossword label; the two closing timer paragraphs
                // are the same resource entries shared by all four rules labels, so editing them
                // changes every rules tab.
                codedperfectsrules1_Label.Text = xwords04.Resx.AppResources.CodedPerfectRules1Txt
                    + "\n\n" + xwords04.Resx.AppResources.CodedPerfectRules1Txt1
                    + "\n\n" + xwords04.Resx.AppResources.CodedPerfectRules1Txt2
                    + "\n\n" + xwords04.Resx.AppResources.CodedPerfectRules1Txt3
                    + "\n\n" + xwords04.Resx.AppResources.CodedPerfectRules1Txt4
                    + "\n\n" + xwords04.Resx.AppResources.CodedPerfectRules1Txt5
                    + "\n\n" + xwords04.Resx.AppResources.CodedPerfectRules1Txt6
                    + "\n\n" + xwords04.Resx.AppResources.CodedPerfectRules1Txt7
                    + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockPlusApple
                    + "\n\n" + xwords04.Resx.AppResources.AgainstTheClockMinus
                    ;

                //-----
                // 2
                confidentialityrules1_Label.Text =
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple1 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple2 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple3 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple4 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple5 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple6 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple7 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple8 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple9 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple10 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple11 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1TxtApple12
                    ;
                // Second body label of the confidentiality tab, paired with
                // confidentialityrules1_Label above; it mixes shared resource entries with one
                // Apple-suffixed entry, so the Android side gets its text for this label
                // elsewhere, not from this method.
                confidentialityrules3_Label.Text = xwords04.Resx.AppResources.Confidentialityrules1Txt6 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1Txt7 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1Txt8 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1Txt9 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1Txt10Apple + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1Txt11 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1Txt13 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1Txt14 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1Txt15 + "\n\n" +
                    xwords04.Resx.AppResources.Confidentialityrules1Txt16
                    ;

                //-----
                // 3
                copyrightrules3_Label.Text =
                    xwords04.Resx.AppResources.Copyrightrules1ThanksMicrosoft + "\n\n" +
                    xwords04.Resx.AppResources.Copyrightrules1Txt4 + "\n\n" +
                    xwords04.Resx.AppResources.Copyrightrules1Txt5 + "\n\n" +
                    xwords04.Resx.AppResources.Copyrightrules1Txt1iOS + "\n\n" +
                    xwords04.Resx.AppResources.Copyrightrules1Txt2

                    ;

                //----------------------------
                // GameSettings Page
                // 
                // Title / Bold / Headline
                timePlayed.FontFamily = "Lobster-Regular";
                // On iOS a bare font name is given, which has to match a font the app actually
                // bundles for iOS. The Android branch below uses a different string for the same
                // views, so adding a view here means adding it there too.
                playScore.FontFamily = "Lobster-Regular";
                // Section headings on the game settings page use the condensed bold face; the iOS
                // name is "OpenSans-CondensedBold" while Android refers to the file
                // "OpenSans-CondBold.ttf", so the two strings are not interchangeable.
                gamesTypesLabel.FontFamily = "OpenSans-CondensedBold";
                gamesLanguagesLabel.FontFamily = "OpenSans-CondensedBold";
                gamesSizesLabel.FontFamily = "OpenSans-CondensedBold";
                inAppPurchasesDoneLabel.FontFamily = "OpenSans-CondensedBold";


                //----------------------------
                // Rules Tabs
                //

                // Titles, Subject Bar
                casedxwordsrules_Label.FontFamily = "OpenSans-CondensedBold";
                // Each rules tab has four labels: the unsuffixed one and those ending 0 and 2 take
                // the heading face, while the one ending 1 takes the body face. The body label is
                // the one whose text was built at the start of this branch.
                casedxwordsrules0_Label.FontFamily = "OpenSans-CondensedBold";
                // Body text uses Arial on iOS, paired with Droid Sans in the Android branch.
                casedxwordsrules1_Label.FontFamily = "Arial";
                casedxwordsrules2_Label.FontFamily = "OpenSans-CondensedBold";

                // Same heading, heading, body, heading layout as the group above.
                codedxwordsrules_Label.FontFamily = "OpenSans-CondensedBold";
                codedxwordsrules0_Label.FontFamily = "OpenSans-CondensedBold";
                codedxwordsrules1_Label.FontFamily = "Arial";
                codedxwordsrules2_Label.FontFamily = "OpenSans-CondensedBold";

                // Same four-label layout for the next rules tab.
                casedperfectsrules_Label.FontFamily = "OpenSans-CondensedBold";
                casedperfectsrules0_Label.FontFamily = "OpenSans-CondensedBold";
                casedperfectsrules1_Label.FontFamily = "Arial";
                casedperfectsrules2_Label.FontFamily = "OpenSans-CondensedBold";

                // Same four-label layout for the last rules tab.
                codedperfectsrules_Label.FontFamily = "OpenSans-CondensedBold";
                codedperfectsrules0_Label.FontFamily = "OpenSans-CondensedBold";
                codedperfectsrules1_Label.FontFamily = "Arial";
                codedperfectsrules2_Label.FontFamily = "OpenSans-CondensedBold";

                //-----
                // 1
                howtogetmoregamestoplay_Label.FontFamily = "OpenSans-CondensedBold";
                // The same split applies here: 0 is a heading and 1 is body text.
                howtogetmoregamestoplay0_Label.FontFamily = "OpenSans-CondensedBold";
                howtogetmoregamestoplay1_Label.FontFamily = "Arial";
                // For hyperlink format texts
                howtogetmoregamestoplay2_Label.FontFamily = "OpenSans-CondensedBold";
                // For hyperlink format texts
                howtogetmoregamestoplay3_Label.FontFamily = "Arial";

                // The confidentiality tab has two body labels, 1 and 3, matching the two texts
                // assembled above; 0 and 2 are headings.
                confidentialityrules_Label.FontFamily = "OpenSans-CondensedBold";
                confidentialityrules0_Label.FontFamily = "OpenSans-CondensedBold";
                // Receives the long text built from the Apple-specific entries above.
                confidentialityrules1_Label.FontFamily = "Arial";
                confidentialityrules2_Label.FontFamily = "OpenSans-CondensedBold";
                // Receives the ten-part text built above.
                confidentialityrules3_Label.FontFamily = "Arial";

                //-----
                // 3
                copyrightrules_Label.FontFamily = "OpenSans-CondensedBold";
                copyrightrules0_Label.FontFamily = "OpenSans-CondensedBold";
                copyrightrules1_Label.FontFamily = "Arial";
                copyrightrules2_Label.FontFamily = "OpenSans-CondensedBold";
                copyrightrules3_Label.FontFamily = "Arial";
                // For hyperlink format texts
                ixwords_portal_Label.FontFamily = "OpenSans-CondensedBold";
                // The link text itself uses the body face, while the portal label above it uses
                // the heading face.
                ixwords_portal_url_Label.FontFamily = "Arial";

                //----------------------------
                // Scores Tab
                //
                //-----
                // 1
                scores0_Label.FontFamily = "OpenSans-CondensedBold";
                // All four score labels use the heading face; none of them gets body text.
                scores1_Label.FontFamily = "OpenSans-CondensedBold";
                scores2_Label.FontFamily = "OpenSans-CondensedBold";
                scores3_Label.FontFamily = "OpenSans-CondensedBold";


                //----------------------------
                // PreferencesSettings Page
                //

                casedxwordsprefs_Label.FontFamily = "OpenSans-CondensedBold";
                // Only section title labels on the preferences page are restyled here; the
                // remaining controls on that page keep their XAML fonts.
                casedxwordsmoreprefs_Label.FontFamily = "OpenSans-CondensedBold";

                // The coded variants have an extra keyboard section title, so they list three
                // labels where the cased variants list two.
                codedxwordsprefs_Label.FontFamily = "OpenSans-CondensedBold";
                codedxwordskeyboardprefs_Label.FontFamily = "OpenSans-CondensedBold";
                codedxwordsmoreprefs_Label.FontFamily = "OpenSans-CondensedBold";

                // Same title labels for the two remaining game variants.
                casedperfectsprefs_Label.FontFamily = "OpenSans-CondensedBold";
                casedperfectsmoreprefs_Label.FontFamily = "OpenSans-CondensedBold";
                codedperfectsprefs_Label.FontFamily = "OpenSans-CondensedBold";
                codedperfectskeyboardprefs_Label.FontFamily = "OpenSans-CondensedBold";
                codedperfectsmoreprefs_Label.FontFamily = "OpenSans-CondensedBold";

                //----------------------------
                // Buttons
                //
                button1.FontFamily = "OpenSans-CondensedBold";
                // Button.FontFamily affects the button caption; these five buttons share the
                // heading face.
                button2.FontFamily = "OpenSans-CondensedBold";
                button3.FontFamily = "OpenSans-CondensedBold";
                button4.FontFamily = "OpenSans-CondensedBold";
                button5.FontFamily = "OpenSans-CondensedBold";
            }
            else if (activePlatform == "Android")
            {
                //----------------------------
                // GameSettings Page
                // 
                // Title / Bold / Headline
                timePlayed.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
                playScore.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
                // Heading labels of the game settings page, same set as in the iOS branch.
                gamesTypesLabel.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                gamesLanguagesLabel.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                gamesSizesLabel.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                inAppPurchasesDoneLabel.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";

                //----------------------------
                // Rules Tabs
                //
                //-----
                // 1
                //
                casedxwordsrules_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                // Rules tabs on Android follow the same four-label layout as on iOS: only the
                // label ending 1 gets the body face.
                casedxwordsrules0_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                // "Droid Sans" is given as a bare family name with no file part, unlike the
                // bundled fonts used for headings.
                casedxwordsrules1_Label.FontFamily = "Droid Sans";
                casedxwordsrules2_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";

                // Same layout for the next rules tab.
                codedxwordsrules_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                codedxwordsrules0_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                codedxwordsrules1_Label.FontFamily = "Droid Sans";
                codedxwordsrules2_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                casedperfectsrules_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                casedperfectsrules0_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                casedperfectsrules1_Label.FontFamily = "Droid Sans";
                casedperfectsrules2_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";

                // Same layout for the last rules tab.
                codedperfectsrules_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                codedperfectsrules0_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                codedperfectsrules1_Label.FontFamily = "Droid Sans";
                codedperfectsrules2_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";

                //-----
                // 1
                howtogetmoregamestoplay_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                // Heading face for the title labels of this tab.
                howtogetmoregamestoplay0_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                // Body face for the descriptive text of this tab.
                howtogetmoregamestoplay1_Label.FontFamily = "Droid Sans";
                // For hyperlink format texts
                howtogetmoregamestoplay2_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                // The link text uses the body face, as on iOS.
                howtogetmoregamestoplay3_Label.FontFamily = "Droid Sans";

                //-----
                // 2
                confidentialityrules_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                // Labels 1 and 3 are the two body texts, mirroring the iOS branch.
                confidentialityrules0_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                confidentialityrules1_Label.FontFamily = "Droid Sans";
                confidentialityrules2_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                confidentialityrules3_Label.FontFamily = "Droid Sans";

                //-----
                // 3
                copyrightrules_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                copyrightrules0_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                copyrightrules1_Label.FontFamily = "Droid Sans";
                copyrightrules2_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                copyrightrules3_Label.FontFamily = "Droid Sans";
                // For hyperlink format texts
                ixwords_portal_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                // Link text in the body face, beneath the portal heading above.
                ixwords_portal_url_Label.FontFamily = "Droid Sans";

                //----------------------------
                // Scores Tab
                //
                //-----
                // 1
                scores0_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                // All score labels use the heading face, as on iOS.
                scores1_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                scores2_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                scores3_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";


                //----------------------------
                // PreferencesSettings Page
                //

                casedxwordsprefs_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                // Preferences page section titles only, the same ten labels as in the iOS list.
                casedxwordsmoreprefs_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";

                // Coded variants include the keyboard section title.
                codedxwordsprefs_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                codedxwordskeyboardprefs_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                codedxwordsmoreprefs_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";

                // Remaining variant titles, kept in the same order as the iOS list for easier
                // comparison.
                casedperfectsprefs_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                casedperfectsmoreprefs_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                codedperfectsprefs_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                codedperfectskeyboardprefs_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                codedperfectsmoreprefs_Label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                
                //----------------------------
                // Buttons
                //
                button1.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                // Same five buttons as on iOS, with the Android file#family form.
                button2.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                button3.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                button4.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                button5.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";

            }

            // This test is independent of activePlatform: it runs for any platform string,
            // including ones that got no font families above. On phones and other idioms nothing
            // below runs, so sizes and grid rows keep their XAML values. Font family and font size
            // are separate properties, so the order of the two steps does not matter.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                //
                // Tablet
                //
                
                //----------------------------
                // GameSettings Page
                //

                timePlayed.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // GetNamedSize returns a platform-specific number of device units for Large, so
                // the same statement yields a different size on iOS and on Android. The call is
                // repeated per view but returns the same value for the same arguments.
                playScore.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                //----------------------------
                // Rules Tabs
                //
                casedxwordsrules_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // All four labels of each rules tab, body label included, get the same Large size
                // on tablets, so headings and body text are no longer distinguished by size, only
                // by face.
                casedxwordsrules0_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                casedxwordsrules1_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                casedxwordsrules2_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                codedxwordsrules_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                codedxwordsrules0_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                codedxwordsrules1_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                codedxwordsrules2_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                casedperfectsrules_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                casedperfectsrules0_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                casedperfectsrules1_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                casedperfectsrules2_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                codedperfectsrules_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                codedperfectsrules0_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                codedperfectsrules1_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                codedperfectsrules2_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                //-----
                // 1
                howtogetmoregamestoplay_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                howtogetmoregamestoplay0_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // The body text of this tab gets the same size as its headings.
                howtogetmoregamestoplay1_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // For hyperlink format texts
                howtogetmoregamestoplay2_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // The link labels are resized with the rest so the link does not look smaller than
                // the text around it.
                howtogetmoregamestoplay3_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                //-----
                // 2
                confidentialityrules_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // Both confidentiality body labels, 1 and 3, are resized along with the headings.
                confidentialityrules0_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                confidentialityrules1_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                confidentialityrules2_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                confidentialityrules3_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                //-----
                // 3
                copyrightrules_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                copyrightrules0_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                copyrightrules1_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                copyrightrules2_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                copyrightrules3_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // For hyperlink format texts
                ixwords_portal_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // The link label follows the same size as the portal label above it.
                ixwords_portal_url_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                //----------------------------
                // Scores Tab
                //
                scores0_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // All four score labels share the same tablet size.
                scores1_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                scores2_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                scores3_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                //----------------------------
                // Buttons
                //
                button1.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));
                // For buttons the named size is queried with typeof(Button), which a platform may
                // answer with a different number than for a Label.
                button2.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));
                button3.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));
                button4.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));
                button5.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));

                //----------------------------
                // Dialog Box
                // 
                dialogBox_Message.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // The dialog controls are resized on tablets but were given no font family above,
                // so they keep their XAML face. The entry is sized with the Label lookup, not a
                // type of its own.
                dialogBox_Entry.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // The dialog buttons use the Button lookup, like the five page buttons above.
                dialogBox_Cancel_Button.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));
                dialogBox_OK_Button.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));
                dialogBox_InAppUpdate_Cancel_Button.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));
                dialogBox_InAppUpdate_OK_Button.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));
                dialogBox_ResetScores_Cancel_Button.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));
                dialogBox_ResetScores_OK_Button.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));


                //----------------------------
                // GameSettings Page
                //
                gamesTypesLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // The count labels for each game type come in three rows, local, credit and
                // remote, four labels each; none of them had a family set above, so only their
                // size changes.
                localNumLabel_CasediXWords.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_CodediXWords.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_CasedPerfect.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_CodedPerfect.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                // Credit row for the four game types.
                creditNumLabel_CasediXWords.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_CodediXWords.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_CasedPerfect.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_CodedPerfect.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                // Remote row for the four game types.
                remoteNumLabel_CasediXWords.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_CodediXWords.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_CasedPerfect.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_CodedPerfect.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                gamesLanguagesLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // The language section repeats the three-row pattern with eight language labels
                // per row; adding a language means adding one label to each of the three rows
                // here.
                localNumLabel_Deutsch.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_English.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_French.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_Italian.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_Spanish.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_Portuguese.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_Dutch.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_Latin.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                // Credit row for the eight languages.
                creditNumLabel_Deutsch.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_English.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_French.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_Italian.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_Spanish.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_Portuguese.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_Dutch.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_Latin.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                // Remote row for the eight languages.
                remoteNumLabel_Deutsch.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_English.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_French.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_Italian.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_Spanish.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_Portuguese.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_Dutch.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_Latin.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                gamesSizesLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // This heading is sized with the grid size section, though its family was set with
                // the other section headings.
                inAppPurchasesDoneLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // The two grid sizes, each with local, credit and remote labels, six in all.
                localNumLabel_10x10.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                localNumLabel_6x6.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_10x10.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                creditNumLabel_6x6.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_10x10.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                remoteNumLabel_6x6.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));


                //----------------------------
                // PreferencesSettings Page
                //
                casedxwordsprefs_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                // Preferences titles are resized on tablets just as they were restyled above.
                casedxwordsmoreprefs_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                // Coded variants again include the keyboard title.
                codedxwordsprefs_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                codedxwordskeyboardprefs_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                codedxwordsmoreprefs_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                // Titles of the cased variant.
                casedperfectsprefs_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                casedperfectsmoreprefs_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                // Coded variant titles, keyboard title included.
                codedperfectsprefs_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                codedperfectskeyboardprefs_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                codedperfectsmoreprefs_Label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));



                // adapt Grids' Rows' Heights
                casedxwordsrules_Grid0.RowDefinitions[0].Height = 50; // to favorize translatation
                // RowDefinitions[0] must exist or the indexer throws, stopping the remaining
                // assignments. Assigning 50 converts implicitly to an absolute GridLength of 50
                // units, so the row stops sizing by content or proportion and stays at that height
                // whatever the text length.
                codedxwordsrules_Grid2.RowDefinitions[0].Height = 50; // to favorize translatation
                casedperfectsrules_Grid4.RowDefinitions[0].Height = 50; // to favorize translatation
                codedperfectsrules_Grid6.RowDefinitions[0].Height = 50; // to favorize translatation

                // Same fixed first-row height for the preference title grids of the four variants.
                casedxwordsprefs_Title_Grid.RowDefinitions[0].Height = 50; // to favorize translatation
                codedxwordsprefs_Title_Grid.RowDefinitions[0].Height = 50; // to favorize translatation
                casedperfectsprefs_Title_Grid.RowDefinitions[0].Height = 50; // to favorize translatation
                codedperfectsprefs_Title_Grid.RowDefinitions[0].Height = 50; // to favorize translatation
                // The keyboard title grids exist only for the coded variants.
                codedxwordskeyboardprefs_Label_Grid.RowDefinitions[0].Height = 50; // to favorize translatation
                codedperfectskeyboardprefs_Label_Grid.RowDefinitions[0].Height = 50; // to favorize translatation

                // The three information tabs get the same fixed title-row height.
                howtogetmoregamestoplay_Grid.RowDefinitions[0].Height = 50; // to favorize translatation
                confidentialityrules_Grid.RowDefinitions[0].Height = 50; // to favorize translatation
                copyrightrules_Grid.RowDefinitions[0].Height = 50; // to favorize translatation

            }

            // Task.Delay(0) returns an already completed task, so this await continues straight
            // away on the same thread without yielding; it is the only await here, and the
            // method's task is complete by the time it returns to the caller.
            await Task.Delay(0);
        }

    }

}
