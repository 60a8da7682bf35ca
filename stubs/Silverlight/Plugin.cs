// Stand-in of the browser plug-in's part in running an app: start it, raise its events, run the
// dispatcher's queue after each step, and print the page in place of a renderer.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Silverlight
{
    public static class Plugin
    {
        /// <summary>Creates the App of the assembly named appName and raises its Startup.</summary>
        public static Application Start(string appName)
        {
            var app = (Application)Activator.CreateInstance(Assembly.Load(appName).GetType(appName + ".App"));
            Run(app, app.OnStartup);
            return app;
        }

        /// <summary>Raises Loaded on the root visual.</summary>
        public static void Load(Application app) => Run(app, ((FrameworkElement)app.RootVisual).OnLoaded);

        /// <summary>Raises "click:NAME", "enter:NAME" or "leave:NAME" on the element of that name.</summary>
        public static void Raise(Application app, string mouseEvent)
        {
            string[] parts = mouseEvent.Split(':');
            var element = ((FrameworkElement)app.RootVisual).FindName(parts[^1]) as UIElement
                ?? throw new ArgumentException("No element is named " + parts[^1]);
            Action raise = parts[0] switch
            {
                "click" => element.OnMouseLeftButtonUp,
                "enter" => element.OnMouseEnter,
                "leave" => element.OnMouseLeave,
                _ => throw new ArgumentException("Not click, enter or leave: " + mouseEvent)
            };
            Run(app, raise);
        }

        public static void Exit(Application app) => Run(app, app.OnExit);

        /// <summary>
        /// An exception that escapes a handler goes to the app's UnhandledException; only if the app
        /// leaves it unhandled does it stop the plug-in.
        /// </summary>
        private static void Run(Application app, Action step)
        {
            try
            {
                step();
            }
            catch (Exception ex)
            {
                var e = new ApplicationUnhandledExceptionEventArgs(ex, false);
                app.OnUnhandledException(e);
                if (!e.Handled)
                {
                    throw;
                }
            }
            Deployment.Current.Dispatcher.Run();
        }

        /// <summary>One line an element, indented by depth.</summary>
        public static string Print(UIElement element, int depth = 0)
        {
            var line = new StringBuilder(new string(' ', 2 * depth) + element.GetType().Name);
            var framework = (FrameworkElement)element;
            line.Append(framework.Name == null ? "" : " " + framework.Name);
            line.Append(element is TextBlock text ? $" \"{text.Text}\"" : "");
            line.Append($" at {framework.Margin.Left},{framework.Margin.Top}");
            Brush brush = element switch { Shape s => s.Fill, TextBlock t => t.Foreground, Panel p => p.Background, _ => null };
            line.Append(brush switch
            {
                SolidColorBrush solid => $" colour {solid.Color}" + (solid.Opacity == 1 ? "" : $"@{solid.Opacity}"),
                LinearGradientBrush gradient => " colour " + string.Join("/", gradient.GradientStops.Select(stop => stop.Color)),
                _ => ""
            });
            if (element.RenderTransform is TransformGroup group && group.Children[0] is ScaleTransform scale)
            {
                line.Append($" scale {scale.ScaleX},{scale.ScaleY}");
            }
            line.AppendLine($" opacity {element.Opacity}");
            foreach (var child in framework.Elements)
            {
                line.Append(Print(child, depth + 1));
            }
            return line.ToString();
        }
    }
}
