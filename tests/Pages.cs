using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Silverlight;
using Xunit;

// The apps share Application.Current, the dispatcher and standard error.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts an app as the plug-in does and reads its page.</summary>
static class Pages
{
    /// <summary>Starts the app; a width given is set on CalendarDaysContainer before Loaded.</summary>
    public static Application Start(string appName, double daysWidth = double.NaN)
    {
        Application app = Plugin.Start(appName);
        // NaN, FrameworkElement's default width, means no width was given; the width is set before
        // Loaded so it is already in place when Loaded is raised.
        if (!double.IsNaN(daysWidth))
        {
            app.Find<Canvas>("CalendarDaysContainer").Width = daysWidth;
        }
        Plugin.Load(app);
        return app;
    }

    public static T Find<T>(this Application app, string name) => (T)((FrameworkElement)app.RootVisual).FindName(name);

    public static string Header(this Application app) => app.Find<TextBlock>("ScreenTextBlock").Text;

    public static string MonthYear(DateTime month) => month.ToString("MMMM yyyy", CultureInfo.InvariantCulture);

    /// <summary>
    /// The page colour is read as the first gradient stop of the background brush of the root
    /// control's content panel.
    /// </summary>
    public static Color Background(this Application app) =>
        ((LinearGradientBrush)((Panel)((UserControl)app.RootVisual).Content).Background).GradientStops[0].Color;

    public static Color ColourOf(Brush brush) => ((SolidColorBrush)brush).Color;

    /// <summary>Sets the shown month, held in the page's private fields, as navigation would.</summary>
    public static void ShowMonth(this Application app, int year, int zeroBasedMonth)
    {
        // Only the two fields are written; the page's elements are left as they are.
        foreach (var (field, value) in new[] { ("currentYear", year), ("selectedMonth", zeroBasedMonth) })
        {
            app.RootVisual.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app.RootVisual, value);
        }
    }

    public static string StandardErrorWhile(Action action)
    {
        TextWriter before = Console.Error;
        var written = new StringWriter();
        Console.SetError(written);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally, so a failing action cannot leave later tests writing into this
            // StringWriter.
            Console.SetError(before);
        }
        return written.ToString();
    }

    /// <summary>
    /// Weekday 0 is Sunday and 6 is Saturday, as DayOfWeek counts, and both are expected in red.
    /// </summary>
    private static Color WeekdayColour(int weekday) => weekday == 0 || weekday == 6 ? Colors.Red : Colors.White;

    private static void AssertCell(UIElement cell, string text, double left, double top, Color colour)
    {
        var block = (TextBlock)cell;
        Assert.Equal((text, left, top, colour), (block.Text, block.Margin.Left, block.Margin.Top, ColourOf(block.Foreground)));
    }

    /// <summary>One row: a weekday letter over each date, from the month's first weekday.</summary>
    public static void AssertWideMonth(Application app, DateTime month)
    {
        Assert.Equal(MonthYear(month), app.Header());
        int days = DateTime.DaysInMonth(month.Year, month.Month);
        int first = (int)month.DayOfWeek;
        var cells = app.Find<Canvas>("CalendarDaysContainer").Children;
        // The first days cells are weekday letters and the next days cells are dates; each letter
        // and its date share an x of 57 per day.
        Assert.Equal(2 * days, cells.Count);
        for (int i = 0; i < days; i++)
        {
            int weekday = (first + i) % 7;
            AssertCell(cells[i], "SMTWTFS"[weekday].ToString(), 57 * i, 5, WeekdayColour(weekday));
            // Today's date is expected in yellow in place of its weekday colour.
            AssertCell(cells[days + i], (i + 1).ToString(), 57 * i, 34, month.AddDays(i) == DateTime.Today ? Colors.Yellow : WeekdayColour(weekday));
        }
    }

    /// <summary>One Sunday-to-Saturday header, blank cells before the first weekday, rows of seven.</summary>
    public static void AssertNarrowMonth(Application app, DateTime month)
    {
        Assert.Equal(MonthYear(month), app.Header());
        int days = DateTime.DaysInMonth(month.Year, month.Month);
        int first = (int)month.DayOfWeek;
        var cells = app.Find<Canvas>("CalendarDaysContainer").Children;
        // Seven header letters, one blank per weekday before the 1st, then the dates: a 30-day
        // month starting on a Wednesday (first 3) gives 7 + 3 + 30 = 40 cells.
        Assert.Equal(7 + first + days, cells.Count);
        for (int i = 0; i < 7; i++)
        {
            AssertCell(cells[i], "SMTWTFS"[i].ToString(), 57 * i, 5, WeekdayColour(i));
        }
        for (int c = 0; c < first + days; c++)
        {
            int day = c - first + 1;
            // Cell c sits in column c % 7 and row c / 7, with rows 29 apart from y 34; with first
            // 3, c = 10 is day 8 at 171,63, and any c below first is blank.
            AssertCell(cells[7 + c], day > 0 ? day.ToString() : "", 57 * (c % 7), 34 + 29 * (c / 7),
                month.AddDays(day - 1) == DateTime.Today ? Colors.Yellow : WeekdayColour(c % 7));
        }
    }

    /// <summary>Steps back to December of last year, then on to January of this year.</summary>
    public static void AssertNavigationWraps(string appName, Action<Application, DateTime> assertMonth)
    {
        Application app = Start(appName);
        int year = DateTime.Now.Year;
        // One click back per month elapsed this year reaches last December: in March, three clicks
        // go to February, January, then December.
        for (int i = 0; i < DateTime.Now.Month; i++)
        {
            Plugin.Raise(app, "click:btnPrev");
        }
        assertMonth(app, new DateTime(year - 1, 12, 1));
        Plugin.Raise(app, "click:btnNext");
        assertMonth(app, new DateTime(year, 1, 1));
    }

    /// <summary>Hover enlarges the swatch, leave shrinks it back, a click recolours the page.</summary>
    public static void AssertSwatches(string appName, Color backgroundOnHover)
    {
        Application app = Start(appName);
        var swatches = app.Find<Canvas>("BackgroundSelectContainer").Children.Cast<FrameworkElement>().ToList();
        // Seven swatches, 22 apart, starting at 0.
        Assert.Equal(new[] { 0d, 22, 44, 66, 88, 110, 132 }, swatches.Select(s => s.Margin.Left));
        var scale = (ScaleTransform)((TransformGroup)swatches[3].RenderTransform).Children[0];
        Plugin.Raise(app, "enter:rectColorBox3");
        // Hover scales the swatch's first transform to 1.5 both ways; leaving is expected to
        // return it to 1.
        Assert.Equal((1.5, 1.5), (scale.ScaleX, scale.ScaleY));
        Assert.Equal(backgroundOnHover, app.Background());
        Plugin.Raise(app, "leave:rectColorBox3");
        Assert.Equal((1d, 1d), (scale.ScaleX, scale.ScaleY));
        Plugin.Raise(app, "click:rectColorBox2");
        // A click on swatch 2 is expected to make the page red.
        Assert.Equal(Colors.Red, app.Background());
    }
}
