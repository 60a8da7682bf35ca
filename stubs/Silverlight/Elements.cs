// Stand-in of the Silverlight runtime: the elements of a page, their layout values and mouse
// events. Nothing is laid out or drawn; the plug-in stand-in raises the events.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using Portable.Xaml.Markup;

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public abstract class UIElement
    {
        public double Opacity { get; set; } = 1;
        public Transform RenderTransform { get; set; }

        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;
        public event MouseButtonEventHandler MouseLeftButtonUp;

        /// <summary>
        /// Each of these reaches only this element's own handlers; Silverlight bubbles
        /// MouseLeftButtonUp on to the parent elements until one marks it handled.
        /// </summary>
        internal void OnMouseEnter() => MouseEnter?.Invoke(this, new MouseEventArgs());
        internal void OnMouseLeave() => MouseLeave?.Invoke(this, new MouseEventArgs());
        internal void OnMouseLeftButtonUp() => MouseLeftButtonUp?.Invoke(this, new MouseButtonEventArgs());
    }

    [RuntimeNameProperty("Name")]
    public class FrameworkElement : UIElement
    {
        /// <summary>The names that the element's XAML declared, where it was loaded from XAML.</summary>
        internal INameScope names;

        public string Name { get; set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public Thickness Margin { get; set; }
        public Cursor Cursor { get; set; }

        public event RoutedEventHandler Loaded;

        internal void OnLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());

        internal virtual IEnumerable<UIElement> Elements => Array.Empty<UIElement>();

        /// <summary>
        /// Finds a name declared in this element's XAML, else an element below it that was given
        /// that name, in XAML or at run time.
        /// </summary>
        public object FindName(string name)
        {
            object found = names?.FindName(name);
            foreach (var child in Elements)
            {
                if (found == null && child is FrameworkElement element)
                {
                    found = element.Name == name ? element : element.FindName(name);
                }
            }
            return found;
        }
    }
}

namespace System.Windows.Controls
{
    /// <summary>Holds the page's storyboards, which are found by their x:Name.</summary>
    public class ResourceDictionary : List<object>
    {
    }

    [ContentProperty("Content")]
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        internal override IEnumerable<UIElement> Elements => new[] { Content };
    }

    [ContentProperty("Children")]
    public abstract class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
        public Brush Background { get; set; }

        internal override IEnumerable<UIElement> Elements => Children;
    }

    public class Canvas : Panel
    {
    }

    public class Grid : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        public FontFamily FontFamily { get; set; }
        public double FontSize { get; set; }
        public Brush Foreground { get; set; }
    }
}

namespace System.Windows.Shapes
{
    public abstract class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
    }

    public class Rectangle : Shape
    {
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
    }

    public class Polygon : Shape
    {
        public PointCollection Points { get; set; }
    }
}

namespace System.Windows.Input
{
    public class Cursor
    {
    }

    public static class Cursors
    {
        public static Cursor Hand { get; } = new Cursor();
    }

    /// <summary>
    /// The mouse arguments carry no pointer position here, unlike Silverlight's, which give it
    /// through GetPosition.
    /// </summary>
    public class MouseEventArgs : RoutedEventArgs
    {
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}
