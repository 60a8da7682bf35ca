// Stand-in of the Silverlight runtime: the hosting page. Its script engine is not rebuilt; a script
// handed to it is written to standard error, as the page's error console would show it.
using System;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

// Namespaces that the apps name in a using directive and take nothing from.
namespace System.Windows.Automation
{
    public class Placeholder
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    public class Placeholder
    {
    }
}

namespace System.Windows.Ink
{
    public class Placeholder
    {
    }
}

namespace System.Windows.Interop
{
    public class Placeholder
    {
    }
}
