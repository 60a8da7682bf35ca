/*
 * Checks MyCalendar's page, partly through the shared checks in Pages: the start state, the narrow
 * and wide day layouts, year-wrapping navigation, the colour swatches, and month navigation that
 * shows only while the pointer is over the calendar.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MyCalendar;
using Silverlight;
using Xunit;

public class MyCalendarTests
{
    [Fact]
    public void StartShowsTheCurrentMonthAndSevenSwatchesWithTheNavigationHidden()
    {
        Application app = Pages.Start("MyCalendar");
        Assert.IsType<Template2>(app.RootVisual);
        Assert.Equal(Pages.MonthYear(DateTime.Now), app.Header());
        Assert.Equal(7, app.Find<Canvas>("BackgroundSelectContainer").Children.Count);
        Assert.Equal(Colors.LightGray, app.Background());
        Assert.Equal(0, app.Find<Canvas>("MonthNavContainer").Opacity);
    }

    [Fact]
    public void NarrowViewHasOneHeaderBlanksBeforeTheFirstWeekdayAndRowsOfSeven()
    {
        Pages.AssertNarrowMonth(Pages.Start("MyCalendar"), new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
    }

    [Fact]
    public void WideContainerPutsAWeekdayLetterOverEachDate()
    {
        // 1767 equals 31 cells of 57, the spacing AssertWideMonth checks, so even a 31-day month
        // fits in one row.
        Pages.AssertWideMonth(Pages.Start("MyCalendar", 1767), new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
    }

    [Fact]
    public void NavigationWrapsTheYearBothWaysAndRebuildsTheGrid()
    {
        Pages.AssertNavigationWraps("MyCalendar", Pages.AssertNarrowMonth);
    }

    [Fact]
    public void SwatchHoverEnlargesOnlyAndClickRecolours()
    {
        // LightGray is also the start background checked above, so hovering a swatch is expected
        // to leave the page's colour unchanged in this app.
        Pages.AssertSwatches("MyCalendar", Colors.LightGray);
    }

    [Fact]
    public void EnteringTheCalendarShowsTheNavigationAndLeavingHidesIt()
    {
        Application app = Pages.Start("MyCalendar");
        Plugin.Raise(app, "enter:CalendarDetailContainer");
        Assert.Equal(1, app.Find<Canvas>("MonthNavContainer").Opacity);
        Plugin.Raise(app, "leave:CalendarDetailContainer");
        Assert.Equal(0, app.Find<Canvas>("MonthNavContainer").Opacity);
    }

    [Theory]
    [InlineData("btnPrev")]
    [InlineData("btnNext")]
    public void NavButtonTurnsGreyOnHoverAndWhiteOnLeave(string button)
    {
        Application app = Pages.Start("MyCalendar");
        Plugin.Raise(app, "enter:" + button);
        var fill = (SolidColorBrush)app.Find<Polygon>(button).Fill;
        // Hover changes only the colour; the fill keeps opacity 0.4 in both states.
        Assert.Equal((Colors.Gray, 0.4), (fill.Color, fill.Opacity));
        Plugin.Raise(app, "leave:" + button);
        fill = (SolidColorBrush)app.Find<Polygon>(button).Fill;
        Assert.Equal((Colors.White, 0.4), (fill.Color, fill.Opacity));
    }
}
