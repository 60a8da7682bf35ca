// Stand-in of the browser plug-in: starts one app, raises the mouse events named on the command
// line, and prints the page.
using System;
using System.Linq;
using System.Windows;
using Silverlight;

if (args.Length == 0)
{
    Console.Error.WriteLine("usage: SilverlightHost SilverlightCalendar|MyCalendar [click:NAME|enter:NAME|leave:NAME]...");
    return 2;
}
Application app = Plugin.Start(args[0]);
Plugin.Load(app);
foreach (string mouseEvent in args.Skip(1))
{
    Plugin.Raise(app, mouseEvent);
}
Plugin.Exit(app);
Console.Write(Plugin.Print(app.RootVisual));
return 0;
