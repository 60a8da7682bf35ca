/*
 * xUnit tests that start the SilverlightCalendar app through the Pages helpers and check the
 * MainPage root visual, the current month header, seven background swatches and a light gray
 * background, the wide and narrow month layouts, month navigation, swatch hover and hex colour
 * parsing. Each test starts its own app instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SilverlightCalendar;
using Xunit;

public class SilverlightCalendarTests
{
    [Fact]
    public void StartShowsTheCurrentMonthAndSevenSwatchesOnLightGray()
    {
        Application app = Pages.Start("SilverlightCalendar");
        Assert.IsType<MainPage>(app.RootVisual);
        Assert.Equal(Pages.MonthYear(DateTime.Now), app.Header());
        Assert.Equal(7, app.Find<Canvas>("BackgroundSelectContainer").Children.Count);
        Assert.Equal(Colors.LightGray, app.Background());
    }

    [Fact]
    public void WideViewPutsAWeekdayLetterOverEachDate()
    {
        Pages.AssertWideMonth(Pages.Start("SilverlightCalendar"), new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
    }

    [Fact]
    public void NarrowContainerGetsOneHeaderAndRowsOfSeven()
    {
        // Start gets 399 as a second argument, which is the case this test names a narrow
        // container.
        Pages.AssertNarrowMonth(Pages.Start("SilverlightCalendar", 399), new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
    }

    [Fact]
    public void NavigationWrapsTheYearBothWaysAndRebuildsTheGrid()
    {
        // AssertWideMonth is passed in as the layout check for each month reached by navigation.
        Pages.AssertNavigationWraps("SilverlightCalendar", Pages.AssertWideMonth);
    }

    [Fact]
    public void SwatchHoverEnlargesAndRecolours()
    {
        Pages.AssertSwatches("SilverlightCalendar", Colors.Cyan);
    }

    [Fact]
    public void HexStringIsReadAsAlphaRedGreenBlue()
    {
        var page = (MainPage)Pages.Start("SilverlightCalendar").RootVisual;
        // Pairs are read in order as alpha, red, green, blue, so FF00FF00 is opaque green and
        // 80FF0000 is red at alpha 0x80.
        Assert.Equal(Color.FromArgb(0xFF, 0x00, 0xFF, 0x00), page.getColorFromHexString("FF00FF00"));
        Assert.Equal(Color.FromArgb(0x80, 0xFF, 0x00, 0x00), page.getColorFromHexString("80FF0000"));
        // A six-digit string with no alpha pair throws instead of defaulting the alpha, and a
        // non-hex pair such as GG gives FormatException.
        Assert.Throws<ArgumentOutOfRangeException>(() => page.getColorFromHexString("FF00FF"));
        Assert.Throws<FormatException>(() => page.getColorFromHexString("FF00GG00"));
    }
}
