// Stand-in for the Silverlight 5 runtime (System.Windows and the plug-in's hosting types): only the members the app calls.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public class DependencyPropertyChangedEventArgs { }

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            Callback = propertyChangedCallback;
        }

        internal object DefaultValue { get; }
        internal PropertyChangedCallback Callback { get; }
    }

    public class DependencyProperty
    {
        internal PropertyMetadata Metadata { get; private set; }

        /// <summary>
        /// This stub ignores the name, property type and owner type and keeps only the metadata,
        /// while Silverlight ties the property to that name and owner.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            return new DependencyProperty { Metadata = typeMetadata };
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            return values.TryGetValue(dp, out object value) ? value : dp.Metadata.DefaultValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            values[dp] = value;
            // The callback gets empty arguments here, while Silverlight's carry the property and
            // its old and new values.
            if (!Equals(old, value))
                dp.Metadata.Callback?.Invoke(this, new DependencyPropertyChangedEventArgs());
        }
    }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class FrameworkElement : DependencyObject
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public string Name { get; set; }

        public object FindName(string name)
        {
            return Names.TryGetValue(name, out object element) ? element : null;
        }
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public FrameworkElement RootVisual { get; set; }

        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());

        internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);

        internal bool OnUnhandledException(Exception ex)
        {
            var e = new ApplicationUnhandledExceptionEventArgs(ex, false);
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }

        // Builds the XAML embedded at "/<assembly>;component/<path>" on the component, as the XAML step's InitializeComponent asks.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Assembly assembly = Assembly.Load(parts[0]);
            using (var xaml = assembly.GetManifestResourceStream(parts[1]))
                Build(component, XElement.Load(xaml), component as FrameworkElement, assembly);
        }

        /// <summary>
        /// Unlike Silverlight's parser, this sets only attributes that Convert.ChangeType can turn
        /// into a writable property and skips property elements; it never wires event attributes
        /// such as Click to the component's methods, as Silverlight's LoadComponent does.
        /// </summary>
        private static void Build(object element, XElement xaml, FrameworkElement scope, Assembly assembly)
        {
            foreach (XAttribute attribute in xaml.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name.NamespaceName == "http://schemas.microsoft.com/winfx/2006/xaml" && name == "Name")
                {
                    ((FrameworkElement)element).Name = attribute.Value;
                    scope.Names[attribute.Value] = element;
                }
                PropertyInfo property = element.GetType().GetProperty(name);
                if (attribute.Name.Namespace == XNamespace.None && property != null && property.CanWrite)
                    property.SetValue(element, Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
            }
            foreach (XElement childXaml in xaml.Elements())
            {
                string typeName = childXaml.Name.LocalName, ns = childXaml.Name.NamespaceName;
                if (typeName.Contains('.'))
                    continue; // property elements (Grid.RowDefinitions, Application.Resources) are layout or empty: nothing here draws
                Type type = ns.StartsWith("clr-namespace:")
                    ? assembly.GetType(ns.Substring("clr-namespace:".Length) + "." + typeName)
                    : typeof(Application).Assembly.GetType("System.Windows.Controls." + typeName);
                var child = (FrameworkElement)Activator.CreateInstance(type);
                Build(child, childXaml, scope, assembly);
                if (element is Panel panel)
                    panel.Children.Add(child);
                else if (element is UserControl userControl)
                    userControl.Content = child;
            }
        }
    }

    public class Deployment : DependencyObject
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// BeginInvoke here only queues the action until the host calls RunQueued and returns
        /// nothing, while Silverlight's returns a DispatcherOperation and runs the action on the UI
        /// thread.
        /// </summary>
        public void BeginInvoke(Action a) => queue.Enqueue(a);

        internal void RunQueued()
        {
            while (queue.Count > 0)
                queue.Dequeue()();
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    // The hosting web page: a script handed to it is written to standard error; nothing runs it.
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

// Namespaces the app's files name in using lines, and use nothing of.
namespace System.Windows.Ink { internal class Stroke { } }
namespace System.Windows.Media.Animation { internal class Storyboard { } }
namespace System.Windows.Documents { internal class Run { } }
