/*
 * Places the page's views into nested RelativeLayouts through constraint lambdas, choosing offsets
 * by the platform string, by whether screen height over width reaches 2.15, and by device idiom.
 * One async method runs three passes in order. The first fills relativeLayout1 with
 * timeAndScoreButtons_Grid, grid1 and the word-list scroll view. The second fills relativeLayout2
 * to relativeLayout6 with a background image or an inset scroll view each, and the third attaches
 * image3, topMenu_Grid, advertisements, those six layouts and the dialog views to relativeLayout0.
 * Positions come from lambdas the layout re-runs on every pass, so the measured sizes of grid1 and
 * advertisements feed into their neighbours' boxes.
 */
using System;
using System.Threading.Tasks;
using System.IO.Compression;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

using PCLStorage;
using Plugin.DeviceInfo;
using Plugin.Connectivity;
using Plugin.InAppBilling;
using PCLCrypto;

namespace xwords04
{
	public partial class xwords04Page : ContentPage
	{   
		/// <summary>
		/// Adds every child through RelativeLayout.Children.Add(view, x, y, width, height), where
		/// each argument is a Constraint evaluated during layout, not at the call; a null width or
		/// height lets the view keep its own measured size. Only the exact, case-sensitive strings
		/// "iOS" and "Android" in activePlatform select a branch. Any other value skips all three
		/// passes, and only the dialog frame content and label_movable are set at the end.
		/// </summary>
		private async Task ViewsElementsScreenScaling()
		{
			// First pass: relativeLayout1 gets timeAndScoreButtons_Grid at the top, grid1 near the
			// bottom, and casedGamesTapableWordsList_ScrollView stretched between them.
			if (activePlatform == "iOS")
			{
				// The cast makes the ratio a floating-point division even if both sizes are
				// integers. Worked: 812 / 375 ≈ 2.165 reaches 2.15 and takes this branch, while
				// 667 / 375 ≈ 1.778 falls through to the idiom checks. This branch does not look
				// at Device.Idiom at all. A zero width with a positive height divides to infinity
				// and also lands here.
				if ((double)App.ScreenHeight / App.ScreenWidth >= 2.15) //iPhoneX
				{
					// Pins the bar to the top-left corner at full parent width; the null height
					// leaves it at its natural height, and its bottom edge becomes the anchor for
					// the scroll view's y further down.
					relativeLayout1.Children.Add(timeAndScoreButtons_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);
					// Returns grid1's requested height when measured against relativeLayout1's
					// current size. The parent argument is ignored and relativeLayout1 is read
					// directly, which is the same object here because grid1 is its child. It runs
					// inside the y constraint on every layout, so a grid that grows taller moves
					// up.
					Func<RelativeLayout, double> getGridHeight1 = (parent) => { return grid1.Measure(relativeLayout1.Width, relativeLayout1.Height).Request.Height; };
					// grid1 gets no height constraint, so its measured height and the y offset
					// agree. Worked: parent height 600 and measured height 200 give y = 600 - 15 -
					// 200 = 385, so the grid's bottom sits 15 units above the parent's bottom.
					relativeLayout1.Children.Add(grid1,
						Constraint.RelativeToParent(parent => { return 0; }),
						Constraint.RelativeToParent(rl => { return rl.Height - 15 - getGridHeight1(rl); }),
						Constraint.RelativeToParent(parent => { return parent.Width; })
					);
					// The list starts 10 below the bar and takes grid1's Bounds.Top minus 55 as
					// its height, which is a length, not an end position. Worked: bar bottom 50
					// and grid top 385 give y = 60 and height 330, so the list spans 60 to 390.
					// Both views named in RelativeToView are children of relativeLayout1, added
					// just above.
					relativeLayout1.Children.Add(casedGamesTapableWordsList_ScrollView, 
						Constraint.RelativeToParent(parent => { return 0; }), 
						Constraint.RelativeToView(timeAndScoreButtons_Grid, (parent, sibling) => { return sibling.Bounds.Bottom + 10; }), 
						Constraint.RelativeToParent(parent => { return parent.Width; }), 
						Constraint.RelativeToView(grid1, (parent, sibling) => { return sibling.Bounds.Top - 55; })
					);
				}
				else
				{
					// Below the ratio threshold the layout splits on idiom: Phone takes the next
					// branch, and every other idiom, tablet or not, takes the else.
					if (Device.Idiom == TargetIdiom.Phone)
					{
						relativeLayout1.Children.Add(timeAndScoreButtons_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);
						Func<RelativeLayout, double> getGridHeight1 = (parent) => { return grid1.Measure(relativeLayout1.Width, relativeLayout1.Height).Request.Height; };
						// The same as the tall branch except for a 30-unit bottom margin instead
						// of 15. Worked with parent 600 and grid 200: y = 600 - 30 - 200 = 370.
						relativeLayout1.Children.Add(grid1,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToParent(rl => { return rl.Height - 30 - getGridHeight1(rl); }),
							Constraint.RelativeToParent(parent => { return parent.Width; })
						);
						// Same list constraints as the tall branch; with grid1's top at 370
						// instead of 385, the list comes out 15 units shorter.
						relativeLayout1.Children.Add(casedGamesTapableWordsList_ScrollView,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(timeAndScoreButtons_Grid, (parent, sibling) => { return sibling.Bounds.Bottom + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(grid1, (parent, sibling) => { return sibling.Bounds.Top - 55; })
						);
					}
					else
					{
						// For non-phone idioms the bar starts at y = -5, so its top 5 units lie
						// above relativeLayout1's upper edge.
						relativeLayout1.Children.Add(timeAndScoreButtons_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return -5; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);
						Func<RelativeLayout, double> getGridHeight1 = (parent) => { return grid1.Measure(relativeLayout1.Width, relativeLayout1.Height).Request.Height; };
						// grid1 sits 10 above the bottom, but here it also gets an explicit height
						// of parent.Height - 5, while its y still uses the measured request
						// height. Worked: parent 800 and measured 200 give y = 590 and a laid-out
						// height of 795. The list below reads only its Bounds.Top, 590.
						relativeLayout1.Children.Add(grid1,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToParent(rl => { return rl.Height - 10 - getGridHeight1(rl); }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToParent(parent => { return parent.Height - 5; })
						);
						// The gap above grid1 widens to 65. Worked: a 50-high bar at y = -5 ends
						// at 45, so the list starts at 55; with grid1's top at 590 its height is
						// 590 - 65 = 525.
						relativeLayout1.Children.Add(casedGamesTapableWordsList_ScrollView,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(timeAndScoreButtons_Grid, (parent, sibling) => { return sibling.Bounds.Bottom + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(grid1, (parent, sibling) => { return sibling.Bounds.Top - 65; })
						);
					}

				}

				// LowerChild moves the list to the back of relativeLayout1's drawing order.
				// Wherever its box overlaps the bar or grid1, those views are drawn over it, as in
				// the 60 to 390 trace above, which passes grid1's top at 385.
				relativeLayout1.LowerChild(casedGamesTapableWordsList_ScrollView);


			}
			else if (activePlatform == "Android")
			{
				// Android repeats the iOS constraints for relativeLayout1 value for value in all
				// three branches, so offsets changed for one platform stay as they were on the
				// other unless copied.
				if ((double)App.ScreenHeight / App.ScreenWidth >= 2.15)
				{
					relativeLayout1.Children.Add(timeAndScoreButtons_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);
					Func<RelativeLayout, double> getGridHeight1 = (parent) => { return grid1.Measure(relativeLayout1.Width, relativeLayout1.Height).Request.Height; };
					relativeLayout1.Children.Add(grid1,
						Constraint.RelativeToParent(parent => { return 0; }),
						Constraint.RelativeToParent(rl => { return rl.Height - 15 - getGridHeight1(rl); }),
						Constraint.RelativeToParent(parent => { return parent.Width; })
					);
					relativeLayout1.Children.Add(casedGamesTapableWordsList_ScrollView,
						Constraint.RelativeToParent(parent => { return 0; }),
						Constraint.RelativeToView(timeAndScoreButtons_Grid, (parent, sibling) => { return sibling.Bounds.Bottom + 10; }),
						Constraint.RelativeToParent(parent => { return parent.Width; }),
						Constraint.RelativeToView(grid1, (parent, sibling) => { return sibling.Bounds.Top - 55; })
					);
				}
				else
				{
					if (Device.Idiom == TargetIdiom.Phone)
					{
						relativeLayout1.Children.Add(timeAndScoreButtons_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);
						Func<RelativeLayout, double> getGridHeight1 = (parent) => { return grid1.Measure(relativeLayout1.Width, relativeLayout1.Height).Request.Height; };
						relativeLayout1.Children.Add(grid1,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToParent(rl => { return rl.Height - 30 - getGridHeight1(rl); }),
							Constraint.RelativeToParent(parent => { return parent.Width; })
						);
						relativeLayout1.Children.Add(casedGamesTapableWordsList_ScrollView,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(timeAndScoreButtons_Grid, (parent, sibling) => { return sibling.Bounds.Bottom + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(grid1, (parent, sibling) => { return sibling.Bounds.Top - 55; })
						);
					}
					else
					{
						// Non-phone Android idioms reuse the -5 bar offset, grid1's explicit
						// parent.Height - 5 height and the 65 gap from the matching iOS branch.
						relativeLayout1.Children.Add(timeAndScoreButtons_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return -5; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);
						Func<RelativeLayout, double> getGridHeight1 = (parent) => { return grid1.Measure(relativeLayout1.Width, relativeLayout1.Height).Request.Height; };
						relativeLayout1.Children.Add(grid1,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToParent(rl => { return rl.Height - 10 - getGridHeight1(rl); }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToParent(parent => { return parent.Height - 5; })
						);
						relativeLayout1.Children.Add(casedGamesTapableWordsList_ScrollView,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(timeAndScoreButtons_Grid, (parent, sibling) => { return sibling.Bounds.Bottom + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(grid1, (parent, sibling) => { return sibling.Bounds.Top - 65; })
						);
					}

				}

				// Same reordering as on iOS. Without it the list, added last, would be drawn over
				// grid1 and the bar.
				relativeLayout1.LowerChild(casedGamesTapableWordsList_ScrollView);
			}





			// Second pass: relativeLayout2 gets image7, and relativeLayout3 to relativeLayout6 get
			// one scroll view each. These layouts are attached to relativeLayout0 only in the
			// third pass, so their constraints resolve against the box that pass gives them.
			if (activePlatform == "iOS")
			{
				// In this branch each scroll view loses 15 units at the bottom; the idiom branches
				// below trim 30 for phones and 5 for tablets.
				if ((double)App.ScreenHeight / App.ScreenWidth >= 2.15) //iPhoneX
				{
					// image7 fills relativeLayout2 exactly, with all four constraints tied to the
					// parent's origin and size.
					relativeLayout2.Children.Add(image7, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));

					// Each scroll view is inset 10 on both sides: for a 375-wide parent, x = 10
					// and width = 355, ending at 365. Worked height: a parent of 592 gives 592 -
					// 15 = 577.
					relativeLayout3.Children.Add(grids_6_8_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 15; }));
					// relativeLayout4, relativeLayout5 and relativeLayout6 hold
					// grid_10_scrollView, grid_15_scrollView and grids_11_14_scrollView with the
					// same inset and trim as relativeLayout3.
					relativeLayout4.Children.Add(grid_10_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 15; }));
					relativeLayout5.Children.Add(grid_15_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 15; }));
					relativeLayout6.Children.Add(grids_11_14_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 15; }));
				}
				else
				{
					// Unlike the first pass, this check names Phone and Tablet explicitly. Any
					// other idiom matches neither, and relativeLayout2 to relativeLayout6 then
					// stay empty.
					if (Device.Idiom == TargetIdiom.Phone)
					{
						relativeLayout2.Children.Add(image7, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));

						// Phones trim 30 from the bottom: a 577-high parent leaves a 547-high
						// scroll view.
						relativeLayout3.Children.Add(grids_6_8_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 30; }));
						relativeLayout4.Children.Add(grid_10_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 30; }));
						relativeLayout5.Children.Add(grid_15_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 30; }));
						relativeLayout6.Children.Add(grids_11_14_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 30; }));
					}
					else if (Device.Idiom == TargetIdiom.Tablet)
					{
						relativeLayout2.Children.Add(image7, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));

						// Tablets shift each scroll view to y = -5 and trim only 5. With a
						// 700-high parent it spans -5 to 690, with its top 5 units outside the
						// parent.
						relativeLayout3.Children.Add(grids_6_8_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return -5; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 5; }));
						relativeLayout4.Children.Add(grid_10_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return -5; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 5; }));
						relativeLayout5.Children.Add(grid_15_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return -5; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 5; }));
						relativeLayout6.Children.Add(grids_11_14_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return -5; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 5; }));
					}

				}
			}
			else if (activePlatform == "Android")
			{
				// Android mirrors the iOS values for this pass, including the Phone-or-Tablet-only
				// idiom check.
				if ((double)App.ScreenHeight / App.ScreenWidth >= 2.15)
				{
					relativeLayout2.Children.Add(image7, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));

					// Tall Android uses x 10, width parent - 20 and height parent - 15, exactly as
					// in the iOS tall branch.
					relativeLayout3.Children.Add(grids_6_8_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 15; }));
					relativeLayout4.Children.Add(grid_10_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 15; }));
					relativeLayout5.Children.Add(grid_15_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 15; }));
					relativeLayout6.Children.Add(grids_11_14_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 15; }));
				}
				else
				{
					if (Device.Idiom == TargetIdiom.Phone)
					{
						relativeLayout2.Children.Add(image7, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));

						relativeLayout3.Children.Add(grids_6_8_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 30; }));
						relativeLayout4.Children.Add(grid_10_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 30; }));
						relativeLayout5.Children.Add(grid_15_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 30; }));
						relativeLayout6.Children.Add(grids_11_14_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 30; }));
					}
					else if (Device.Idiom == TargetIdiom.Tablet)
					{
						relativeLayout2.Children.Add(image7, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));

						relativeLayout3.Children.Add(grids_6_8_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return -5; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 5; }));
						relativeLayout4.Children.Add(grid_10_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return -5; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 5; }));
						relativeLayout5.Children.Add(grid_15_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return -5; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 5; }));
						relativeLayout6.Children.Add(grids_11_14_scrollView, Constraint.RelativeToParent(parent => { return 10; }), Constraint.RelativeToParent(parent => { return -5; }), Constraint.RelativeToParent(parent => { return parent.Width - 20; }), Constraint.RelativeToParent(parent => { return parent.Height - 5; }));
					}

				}
			}


			// Third pass: relativeLayout0 is built from back to front: the full-size image3,
			// topMenu_Grid, advertisements, the six layouts filled above, then the dialog views.
			// The panels' y and height constraints read topMenu_Grid and advertisements, which are
			// added before them.
			if (activePlatform == "iOS")
			{
				// This branch moves the top menu down to y = 65 and lifts the advertisements 50
				// units off the bottom.
				if ((double)App.ScreenHeight / App.ScreenWidth >= 2.15) //iPhoneX
				{
					// image3 covers all of relativeLayout0 and, added first, is drawn behind every
					// later child.
					relativeLayout0.Children.Add(image3, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));
					// topMenu_Grid keeps its natural height (null) at full width and starts 65
					// below the top.
					relativeLayout0.Children.Add(topMenu_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 65; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);

					// Measures advertisements against App.ScreenWidth and App.ScreenHeight rather
					// than against relativeLayout0, so its requested height does not follow the
					// layout's current size. The parent argument is unused.
					Func<RelativeLayout, double> getGridHeight = (parent) => { return advertisements.Measure(App.ScreenWidth, App.ScreenHeight).Request.Height; };
					// Worked: parent height 812 and measured height 50 give y = -50 + 812 - 50 =
					// 712, so the bar ends 50 units above the bottom.
					relativeLayout0.Children.Add(advertisements,
						Constraint.RelativeToParent(parent => { return 0; }),
						Constraint.RelativeToParent(rl => { return -50 + rl.Height - getGridHeight(rl); }),
						Constraint.RelativeToParent(parent => { return parent.Width; })
					);
					// All six panel layouts get this exact box and overlap fully. y uses
					// topMenu_Grid's Height, not its Bottom, so the menu's 65 offset is folded
					// into the 75: a 60-high menu spans 65 to 125 and the panels start at 135.
					// Height is the ad's top minus 70 minus the ad's own height: 712 - 70 - 50 =
					// 592, so a panel spans 135 to 727.
					relativeLayout0.Children.Add(relativeLayout1, 
						Constraint.RelativeToParent(parent => { return 0; }), 
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }), 
						Constraint.RelativeToParent(parent => { return parent.Width; }), 
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //game
					// relativeLayout2 to relativeLayout6 repeat relativeLayout1's constraints, so
					// a margin changed on one panel must be changed on all six to keep them
					// aligned.
					relativeLayout0.Children.Add(relativeLayout2, 
						Constraint.RelativeToParent(parent => { return 0; }), 
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }), 
						Constraint.RelativeToParent(parent => { return parent.Width; }), 
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //topMenuButtons
					relativeLayout0.Children.Add(relativeLayout3, 
						Constraint.RelativeToParent(parent => { return 0; }), 
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }), 
						Constraint.RelativeToParent(parent => { return parent.Width; }), 
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //sizes
					relativeLayout0.Children.Add(relativeLayout4, 
						Constraint.RelativeToParent(parent => { return 0; }), 
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }), 
						Constraint.RelativeToParent(parent => { return parent.Width; }), 
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //items
					relativeLayout0.Children.Add(relativeLayout5, 
						Constraint.RelativeToParent(parent => { return 0; }), 
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }), 
						Constraint.RelativeToParent(parent => { return parent.Width; }), 
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //objectives
					relativeLayout0.Children.Add(relativeLayout6, 
						Constraint.RelativeToParent(parent => { return 0; }), 
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }), 
						Constraint.RelativeToParent(parent => { return parent.Width; }),
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //empty
					// The dialog frame is centred horizontally: a 5% left margin plus 90% width
					// leaves 5% on the right, so a 375-wide parent gives x = 18.75 and width
					// 337.5. Its top sits at 42% of the parent height, 341.04 for 812, and its
					// height is natural.
					relativeLayout0.Children.Add(dialogBox_Frame, Constraint.RelativeToParent(parent => { return parent.Width * 0.05; }), Constraint.RelativeToParent(parent => { return parent.Height * 0.42; }), Constraint.RelativeToParent(parent => { return parent.Width * 0.9; }), null);
					// The stack layout copies the frame's Left, Top and Width by reading the
					// frame's Bounds through RelativeToView, so while both are in relativeLayout0
					// it follows the frame's box.
					relativeLayout0.Children.Add(dialogBox_StackLayout, Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Left; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Top; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Width; }), null);
				}
				else
				{
					// Below the ratio threshold, phones get the menu at y = 0 and an ad flush with
					// the bottom; every non-phone idiom takes the else branch.
					if (Device.Idiom == TargetIdiom.Phone)
					{
						relativeLayout0.Children.Add(image3, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));
						relativeLayout0.Children.Add(topMenu_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);


						Func<RelativeLayout, double> getGridHeight = (parent) => { return advertisements.Measure(App.ScreenWidth, App.ScreenHeight).Request.Height; };
						// With no -50 lift, parent 667 and a 50-high ad give y = 617, so the ad
						// ends exactly at the bottom.
						relativeLayout0.Children.Add(advertisements,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToParent(rl => { return rl.Height - getGridHeight(rl); }),
							Constraint.RelativeToParent(parent => { return parent.Width; })
						);

						// Phone panels start 10 below the menu's height and take the ad's top + 10
						// - ad height as their height. Worked: a 60-high menu gives y = 70; an ad
						// top of 617 and height of 50 give 577, so the panel spans 70 to 647.
						relativeLayout0.Children.Add(relativeLayout1,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //game
						relativeLayout0.Children.Add(relativeLayout2,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //topMenuButtons
						relativeLayout0.Children.Add(relativeLayout3,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //sizes
						relativeLayout0.Children.Add(relativeLayout4, 
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //items
						relativeLayout0.Children.Add(relativeLayout5, 
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //objectives
						relativeLayout0.Children.Add(relativeLayout6, 
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //empty
						// On phones the dialog sits higher, at 38% of the parent height: 253.46
						// for 667.
						relativeLayout0.Children.Add(dialogBox_Frame, Constraint.RelativeToParent(parent => { return parent.Width * 0.05; }), Constraint.RelativeToParent(parent => { return parent.Height * 0.38; }), Constraint.RelativeToParent(parent => { return parent.Width * 0.9; }), null);
						relativeLayout0.Children.Add(dialogBox_StackLayout, Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Left; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Top; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Width; }), null);

					}
					else
					{
						// The iOS non-phone branch uses 15 both as the gap under the menu and as
						// the reduction of the panel height, with no extra ad lift.
						relativeLayout0.Children.Add(image3, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));
						relativeLayout0.Children.Add(topMenu_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);

						Func<RelativeLayout, double> getGridHeight = (parent) => { return advertisements.Measure(App.ScreenWidth, App.ScreenHeight).Request.Height; };
						relativeLayout0.Children.Add(advertisements,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToParent(rl => { return rl.Height - getGridHeight(rl); }),
							Constraint.RelativeToParent(parent => { return parent.Width; })
						);
						// Worked: a 60-high menu gives y = 75. A 1024-high parent with a 90-high
						// ad puts the ad at 934, so the panel height is 934 - 15 - 90 = 829 and it
						// spans 75 to 904.
						relativeLayout0.Children.Add(relativeLayout1,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 15 - sibling.Bounds.Height; })
						); //game
						relativeLayout0.Children.Add(relativeLayout2,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 15 - sibling.Bounds.Height; })
						); //topMenuButtons
						relativeLayout0.Children.Add(relativeLayout3,
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 15 - sibling.Bounds.Height; })
						); //sizes
						relativeLayout0.Children.Add(relativeLayout4, 
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 15 - sibling.Bounds.Height; })
						); //items
						relativeLayout0.Children.Add(relativeLayout5, 
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 15 - sibling.Bounds.Height; })
						); //objectives
						relativeLayout0.Children.Add(relativeLayout6, 
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 15 - sibling.Bounds.Height; })
						); //empty
						relativeLayout0.Children.Add(dialogBox_Frame, Constraint.RelativeToParent(parent => { return parent.Width * 0.05; }), Constraint.RelativeToParent(parent => { return parent.Height * 0.42; }), Constraint.RelativeToParent(parent => { return parent.Width * 0.9; }), null);
						relativeLayout0.Children.Add(dialogBox_StackLayout, Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Left; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Top; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Width; }), null);

					}
				}
			}
			else if (activePlatform == "Android")
			{
				// Android's tall branch repeats the iOS tall values: menu at 65, ad lifted 50,
				// panels at menu height + 75 with height ad top - 70 - ad height, and dialog at
				// 42%.
				if ((double)App.ScreenHeight / App.ScreenWidth >= 2.15)
				{
					relativeLayout0.Children.Add(image3, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));
					relativeLayout0.Children.Add(topMenu_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 65; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);

					Func<RelativeLayout, double> getGridHeight = (parent) => { return advertisements.Measure(App.ScreenWidth, App.ScreenHeight).Request.Height; };
					// Same -50 lift as on iOS: the ad's bottom edge ends 50 units above
					// relativeLayout0's bottom.
					relativeLayout0.Children.Add(advertisements,
						Constraint.RelativeToParent(parent => { return 0; }),
						Constraint.RelativeToParent(rl => { return -50 + rl.Height - getGridHeight(rl); }),
						Constraint.RelativeToParent(parent => { return parent.Width; })
					);
					// With a 60-high menu at y = 65, the panel starts at 135; with the ad at 712
					// and 50 high, its height is 592.
					relativeLayout0.Children.Add(relativeLayout1,
						Constraint.RelativeToParent(parent => { return 0; }),
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }),
						Constraint.RelativeToParent(parent => { return parent.Width; }),
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //game
					relativeLayout0.Children.Add(relativeLayout2,
						Constraint.RelativeToParent(parent => { return 0; }),
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }),
						Constraint.RelativeToParent(parent => { return parent.Width; }), 
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //topMenuButtons
					relativeLayout0.Children.Add(relativeLayout3,
						Constraint.RelativeToParent(parent => { return 0; }),
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }),
						Constraint.RelativeToParent(parent => { return parent.Width; }), 
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //sizes
					relativeLayout0.Children.Add(relativeLayout4, 
						Constraint.RelativeToParent(parent => { return 0; }), 
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }), 
						Constraint.RelativeToParent(parent => { return parent.Width; }), 
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //items
					relativeLayout0.Children.Add(relativeLayout5, 
						Constraint.RelativeToParent(parent => { return 0; }), 
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }), 
						Constraint.RelativeToParent(parent => { return parent.Width; }), 
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //objectives
					relativeLayout0.Children.Add(relativeLayout6, 
						Constraint.RelativeToParent(parent => { return 0; }), 
						Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 75; }), 
						Constraint.RelativeToParent(parent => { return parent.Width; }),
						Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top - 70 - sibling.Bounds.Height; })
					); //empty
					relativeLayout0.Children.Add(dialogBox_Frame, Constraint.RelativeToParent(parent => { return parent.Width * 0.05; }), Constraint.RelativeToParent(parent => { return parent.Height * 0.42; }), Constraint.RelativeToParent(parent => { return parent.Width * 0.9; }), null);
					relativeLayout0.Children.Add(dialogBox_StackLayout, Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Left; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Top; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Width; }), null);
				}
				else
				{
					// Android phones likewise repeat the iOS phone values, including the 38%
					// dialog position.
					if (Device.Idiom == TargetIdiom.Phone)
					{
						relativeLayout0.Children.Add(image3, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));
						relativeLayout0.Children.Add(topMenu_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);

						Func<RelativeLayout, double> getGridHeight = (parent) => { return advertisements.Measure(App.ScreenWidth, App.ScreenHeight).Request.Height; };
						relativeLayout0.Children.Add(advertisements,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToParent(rl => { return rl.Height - getGridHeight(rl); }),
							Constraint.RelativeToParent(parent => { return parent.Width; })
						);
						// As on iOS phones, panel y is the menu height + 10 and panel height is
						// the ad's top + 10 - the ad's height.
						relativeLayout0.Children.Add(relativeLayout1,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //game
						relativeLayout0.Children.Add(relativeLayout2,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //topMenuButtons
						relativeLayout0.Children.Add(relativeLayout3,
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //sizes
						relativeLayout0.Children.Add(relativeLayout4,
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //items
						relativeLayout0.Children.Add(relativeLayout5,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //objectives
						relativeLayout0.Children.Add(relativeLayout6, 
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 10; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 10 - sibling.Bounds.Height; })
						); //empty
						relativeLayout0.Children.Add(dialogBox_Frame, Constraint.RelativeToParent(parent => { return parent.Width * 0.05; }), Constraint.RelativeToParent(parent => { return parent.Height * 0.38; }), Constraint.RelativeToParent(parent => { return parent.Width * 0.9; }), null);
						relativeLayout0.Children.Add(dialogBox_StackLayout, Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Left; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Top; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Width; }), null);

					}
					else
					{
						// Only the Android non-phone branch sets a requested height, 100, on
						// advertisements. It is set before the Adds so the Measure call in
						// getGridHeight works from it, and the property stays on the view
						// afterwards.
						advertisements.HeightRequest = 100;
						relativeLayout0.Children.Add(image3, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), Constraint.RelativeToParent(parent => { return parent.Height; }));
						relativeLayout0.Children.Add(topMenu_Grid, Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return 0; }), Constraint.RelativeToParent(parent => { return parent.Width; }), null);

						Func<RelativeLayout, double> getGridHeight = (parent) => { return advertisements.Measure(App.ScreenWidth, App.ScreenHeight).Request.Height; };
						// Worked: a 1280-high parent and a 100-high ad give y = 1180.
						relativeLayout0.Children.Add(advertisements,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToParent(rl => { return rl.Height - getGridHeight(rl); }),
							Constraint.RelativeToParent(parent => { return parent.Width; })
						);
						// Unlike iOS, the panel height here adds 25 before subtracting the ad
						// height. With the ad at 1180 and 100 high, the height is 1180 + 25 - 100
						// = 1105; with a 60-high menu the panel starts at 75 and spans to 1180,
						// meeting the ad's top.
						relativeLayout0.Children.Add(relativeLayout1,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }),
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 25 - sibling.Bounds.Height; })
						); //game
						relativeLayout0.Children.Add(relativeLayout2,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }),
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 25 - sibling.Bounds.Height; })
						); //topMenuButtons
						relativeLayout0.Children.Add(relativeLayout3,
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 25 - sibling.Bounds.Height; })
						); //sizes
						relativeLayout0.Children.Add(relativeLayout4,
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 25 - sibling.Bounds.Height; })
						); //items
						relativeLayout0.Children.Add(relativeLayout5, 
							Constraint.RelativeToParent(parent => { return 0; }), 
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 25 - sibling.Bounds.Height; })
						); //objectives
						relativeLayout0.Children.Add(relativeLayout6,
							Constraint.RelativeToParent(parent => { return 0; }),
							Constraint.RelativeToView(topMenu_Grid, (parent, sibling) => { return sibling.Height + 15; }), 
							Constraint.RelativeToParent(parent => { return parent.Width; }), 
							Constraint.RelativeToView(advertisements, (parent, sibling) => { return sibling.Bounds.Top + 25 - sibling.Bounds.Height; })
						); //empty
						// Dialog placement matches the other non-phone branches: 5% margins and
						// 42% down.
						relativeLayout0.Children.Add(dialogBox_Frame, Constraint.RelativeToParent(parent => { return parent.Width * 0.05; }), Constraint.RelativeToParent(parent => { return parent.Height * 0.42; }), Constraint.RelativeToParent(parent => { return parent.Width * 0.9; }), null);
						relativeLayout0.Children.Add(dialogBox_StackLayout, Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Left; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Bounds.Top; }), Constraint.RelativeToView(dialogBox_Frame, (parent, sibling) => { return sibling.Width; }), null);

					}
				}
			}
			// This runs after every platform branch has added dialogBox_StackLayout to
			// relativeLayout0. As the frame's content it leaves relativeLayout0 (a layout takes
			// the view out of its former layout parent), so only the frame holds it.
			dialogBox_Frame.Content = dialogBox_StackLayout;
			// label_movable goes to the top-left corner at a constant 0, 0 with its natural size.
			// As the last child added, it is drawn above every other view in relativeLayout0. It
			// sits outside the platform checks, so it is added even when activePlatform matches
			// neither string.
			relativeLayout0.Children.Add(label_movable,
				Constraint.Constant(0),
				Constraint.Constant(0),
				null, null
			);
					
			// Task.Delay(0) returns an already completed task, so this await continues at once
			// without yielding, and the caller receives a task that has already finished.
			await Task.Delay(0);
		}
	}
}
