// Stand-in for the Silverlight runtime, its browser plug-in (Start, Deliver) and the page (Eval writes to standard error).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Dispatcher
    {
        internal readonly Queue<Action> Queued = new Queue<Action>();

        /// <summary>
        /// This only queues the action. It runs when Application.Deliver empties the queue after
        /// the delivered action, whereas Silverlight's dispatcher runs it later on the UI thread by
        /// itself.
        /// </summary>
        public void BeginInvoke(Action action) { Queued.Enqueue(action); }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class UIElement { }

    public class FrameworkElement : UIElement
    {
        public object Tag { get; set; }
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public UIElement RootVisual { get; set; }

        protected void InitializeComponent() { Xaml.Load(this); }

        public void Start() { Startup(this, new StartupEventArgs()); }

        public void Deliver(Action action)
        {
            try { action(); }
            catch (Exception error)
            {
                var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = error };
                UnhandledException(this, args);
                if (!args.Handled) throw;
            }
            var queued = Deployment.Current.Dispatcher.Queued;
            while (queued.Count > 0) queued.Dequeue()();
        }
    }

    static class Xaml
    {
        internal static void Load(object page)
        {
            var type = page.GetType();
            Fill(page, XElement.Load(type.Assembly.GetManifestResourceStream(type.Name + ".xaml")), page);
        }

        static void Fill(object target, XElement element, object page)
        {
            var type = target.GetType();
            foreach (var attribute in element.Attributes())
            {
                var name = attribute.Name.LocalName;
                var property = type.GetProperty(name);
                var eventInfo = type.GetEvent(name);
                // An attribute that matches no property or event is skipped here without error,
                // where Silverlight's XAML parser raises a parse error. Values are converted only
                // with Convert.ChangeType, not through type converters.
                if (name == "Name")
                    page.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, target);
                else if (eventInfo != null)
                    eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, page, attribute.Value));
                else
                    property?.SetValue(target, Convert.ChangeType(attribute.Value, property.PropertyType));
            }
            foreach (var child in element.Elements())
            {
                var names = child.Name.LocalName.Split('.');
                if (names.Length == 1)
                    Add(target, type.GetProperty("Content") ?? type.GetProperty("Children") ?? type.GetProperty("Items"), Create(child, page));
                else
                    foreach (var value in child.Elements().Select(e => Create(e, page)))
                        if (type.GetProperty(names[1]) is PropertyInfo property)
                            Add(target, property, value);
                        else
                            TypeOf(child, names[0]).GetMethod("Set" + names[1]).Invoke(null, new[] { target, value });
            }
        }

        static void Add(object target, PropertyInfo property, object value)
        {
            if (property.CanWrite)
                property.SetValue(target, value);
            else
                ((IList)property.GetValue(target)).Add(value);
        }

        static object Create(XElement element, object page)
        {
            var target = Activator.CreateInstance(TypeOf(element, element.Name.LocalName));
            Fill(target, element, page);
            return target;
        }

        static Type TypeOf(XElement element, string name)
        {
            return typeof(Xaml).Assembly.GetType((element.Name.NamespaceName.Contains("telerik") ? "Telerik" : "System") + ".Windows.Controls." + name);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }

        protected void InitializeComponent() { Xaml.Load(this); }
    }

    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class TextBlock : FrameworkElement { }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public void Eval(string script) { Console.Error.WriteLine(script); }
    }
}
