/*
 * Checks, for both calendar apps, that an exception escaping a click handler comes out on standard
 * error as a "throw new Error(...)" line and that the page keeps answering clicks afterwards.
 */
using System;
using System.Windows;
using Silverlight;
using Xunit;

public class ErrorReportTests
{
    [Theory]
    [InlineData("SilverlightCalendar")]
    [InlineData("MyCalendar")]
    public void ExceptionFromAHandlerIsReportedToThePageAndTheAppRunsOn(string appName)
    {
        Application app = Pages.Start(appName);
        // January of year 1, the first year DateTime holds; the click back from it is expected to
        // fail and be reported.
        app.ShowMonth(1, 0);
        string report = Pages.StandardErrorWhile(() => Plugin.Raise(app, "click:btnPrev"));
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application ", report);
        Assert.EndsWith("\");" + Environment.NewLine, report);
        Plugin.Raise(app, "click:btnNext");
        Assert.Equal("January 1", app.Header());
    }

    [Theory]
    [InlineData("SilverlightCalendar")]
    [InlineData("MyCalendar")]
    public void ReportMakesDoubleQuotesSingleAndCrlfBackslashN(string appName)
    {
        Application app = Pages.Start(appName);
        // This handler is attached after the app's own, so it throws after them, with double
        // quotes and a CRLF in the message so that the report's escaping shows.
        app.Find<UIElement>("btnNext").MouseLeftButtonUp += (sender, e) => throw new InvalidOperationException("a \"b\"\r\nc");
        string report = Pages.StandardErrorWhile(() => Plugin.Raise(app, "click:btnNext"));
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application a 'b'\\nc", report);
    }
}
