/*
 * Subclasses Xamarin.Forms controls, mostly without added behavior; the button gains a text
 * alignment property, and the ad view holds an empty stack layout sized at least 320 by 50.
 */
using Xamarin.Forms;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {
    }

    public class CustomLabel : Label
    {
        public CustomLabel()
        {
        }
    }


    public class CustomButton : Button
    {
        public TextAlignment HorizontalTextAlignment { get; internal set; }
    }


    public class CustomSlider : Slider
    {
    }


    public class AdMobView : ContentView
    {
        public AdMobView()
        {
            Content = new StackLayout { MinimumWidthRequest = 320, MinimumHeightRequest = 50 };
        }
    }
}
