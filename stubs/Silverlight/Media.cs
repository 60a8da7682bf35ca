// Stand-in of the Silverlight runtime: colours, brushes, fonts, transforms and animations. There is
// no clock: a storyboard sets each animation's end value at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Portable.Xaml.Markup;

namespace System.Windows.Media
{
    [TypeConverter(typeof(ColorConverter))]
    public struct Color
    {
        private byte a, r, g, b;

        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { a = a, r = r, g = g, b = b };

        public override string ToString() => $"#{a:X2}{r:X2}{g:X2}{b:X2}";
    }

    /// <summary>Reads a colour's name in XAML.</summary>
    public class ColorConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);

        /// <summary>
        /// Only the names of the ten colours listed below convert; a "#AARRGGBB" value, which
        /// Silverlight XAML accepts, finds no property here and throws NullReferenceException.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) =>
            typeof(Colors).GetProperty((string)value).GetValue(null);
    }

    public static class Colors
    {
        public static Color Black => Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
        public static Color Blue => Color.FromArgb(0xFF, 0x00, 0x00, 0xFF);
        public static Color Cyan => Color.FromArgb(0xFF, 0x00, 0xFF, 0xFF);
        public static Color Gray => Color.FromArgb(0xFF, 0x80, 0x80, 0x80);
        public static Color LightGray => Color.FromArgb(0xFF, 0xD3, 0xD3, 0xD3);
        public static Color Magenta => Color.FromArgb(0xFF, 0xFF, 0x00, 0xFF);
        public static Color Orange => Color.FromArgb(0xFF, 0xFF, 0xA5, 0x00);
        public static Color Red => Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
        public static Color White => Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
        public static Color Yellow => Color.FromArgb(0xFF, 0xFF, 0xFF, 0x00);
    }

    public abstract class Brush
    {
        public double Opacity { get; set; } = 1;
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush()
        {
        }

        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    [ContentProperty("GradientStops")]
    public class LinearGradientBrush : Brush
    {
        public List<GradientStop> GradientStops { get; } = new List<GradientStop>();
    }

    public class GradientStop
    {
        public Color Color { get; set; }
    }

    public class FontFamily
    {
        /// <summary>
        /// The family name is dropped; Silverlight's FontFamily keeps it in its Source property.
        /// </summary>
        public FontFamily(string familyName)
        {
        }
    }

    public abstract class Transform
    {
    }

    [ContentProperty("Children")]
    public class TransformGroup : Transform
    {
        public List<Transform> Children { get; } = new List<Transform>();
    }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    /// <summary>Points read in XAML as "x,y x,y ...".</summary>
    [TypeConverter(typeof(PointCollectionConverter))]
    public class PointCollection : List<Point>
    {
    }

    public class PointCollectionConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var points = new PointCollection();
            foreach (string pair in ((string)value).Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                // Each space-separated item must be one "x,y" pair: "0,0 10,10" gives two points,
                // while "0 0 10 10", which Silverlight also reads, fails on xy[1] with
                // IndexOutOfRangeException.
                double[] xy = pair.Split(',').Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                points.Add(new Point(xy[0], xy[1]));
            }
            return points;
        }
    }
}

namespace System.Windows.Media.Animation
{
    public abstract class Timeline
    {
        internal string targetName;
        internal string targetProperty;

        internal virtual object EndValue => null;
    }

    public class ColorAnimation : Timeline
    {
        public Color? To { get; set; }

        internal override object EndValue => To;
    }

    public class DoubleAnimation : Timeline
    {
        public double? To { get; set; }

        internal override object EndValue => To;
    }

    [ContentProperty("Children")]
    public class Storyboard : Timeline
    {
        /// <summary>The page whose XAML holds the storyboard; targets are found by name in it.</summary>
        internal FrameworkElement owner;

        public List<Timeline> Children { get; } = new List<Timeline>();

        public static void SetTargetName(Timeline element, string name) => element.targetName = name;
        public static void SetTargetProperty(Timeline element, string path) => element.targetProperty = path;

        /// <summary>
        /// Sets each animation's end value on its target, named by the animation or else by the
        /// storyboard, along a path such as
        /// "(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)".
        /// </summary>
        public void Begin()
        {
            // Values set here stay after Stop, whereas Silverlight's Stop returns each animated
            // property to its value from before Begin.
            foreach (var animation in Children.Where(a => a.EndValue != null))
            {
                object target = owner.FindName(animation.targetName ?? targetName);
                var steps = Regex.Matches(animation.targetProperty, @"(?:\(\w+\.)?(\w+)\)?(?:\[(\d+)\])?");
                for (int i = 0; i < steps.Count; i++)
                {
                    var property = target.GetType().GetProperty(steps[i].Groups[1].Value);
                    if (i == steps.Count - 1)
                    {
                        property.SetValue(target, animation.EndValue);
                        break;
                    }
                    target = property.GetValue(target);
                    if (steps[i].Groups[2].Success)
                    {
                        target = ((IList)target)[int.Parse(steps[i].Groups[2].Value)];
                    }
                }
            }
        }

        /// <summary>Nothing runs between Begin and Stop, so there is nothing to stop.</summary>
        public void Stop()
        {
        }
    }
}
