/*
 * Checks that AppResources strings follow the current UI culture, English under en-US and German
 * under de-DE.
 */
using System.Globalization;
using xwords04.Resx;
using Xunit;

public class ResourceTests
{
    [Fact]
    public void AppResourcesGiveTheEnglishTextAndTheGermanOneUnderDeDe()
    {
        // The UI culture is saved and put back in finally, so the tests that follow keep their
        // culture even when an assert fails.
        var saved = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            Assert.Equal("Cancel", AppResources.CancelButton);
            Assert.Equal("Your game will not be timed", AppResources.TimeDisabled);

            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            Assert.Equal("Annullieren", AppResources.CancelButton);
            Assert.Equal("Ein neuer gute Geschwindigkeits-Rekord, keine Zeit in diesem Spiel", AppResources.TimeDisabled);
        }
        finally
        {
            CultureInfo.CurrentUICulture = saved;
        }
    }
}
