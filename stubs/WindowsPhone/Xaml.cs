// Stand-in of the Silverlight XAML loader behind Application.LoadComponent: it reads a .xaml that the app's build
// embedded, creates the stand-in element of each tag, sets its plain attributes, names it, and joins each event
// attribute to the component's handler of that name. Attributes it has no use for (styles, margins) are passed over.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        public static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The embedded .xaml of that path ("Page.xaml")
        public static XElement Read(Assembly assembly, string path)
        {
            using (var stream = assembly.GetManifestResourceStream(path))
            {
                return XElement.Load(stream);
            }
        }

        public static void Load(object component, XElement root)
        {
            Fill(component, root, component);
        }

        private static void Fill(object target, XElement element, object component)
        {
            Type type = target.GetType();
            foreach (var attribute in element.Attributes().Where(a => a.Name.Namespace == XNamespace.None || a.Name == X + "Name"))
            {
                string value = attribute.Value;
                EventInfo handler = type.GetEvent(attribute.Name.LocalName);
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)component).names[value] = target;
                }
                else if (handler != null)
                {
                    MethodInfo method = component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, method));
                }
                else if (property != null && property.CanWrite && !value.StartsWith("{"))
                {
                    property.SetValue(target, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value) : Convert.ChangeType(value, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
                }
            }

            foreach (var child in element.Elements())
            {
                int dot = child.Name.LocalName.IndexOf('.');
                if (dot >= 0)
                {
                    // A property element: its elements are added to the property's list, or become its value
                    PropertyInfo property = type.GetProperty(child.Name.LocalName.Substring(dot + 1));
                    if (property == null)
                    {
                        continue;
                    }
                    foreach (var item in child.Elements().Select(e => Create(e, component)).Where(o => o != null))
                    {
                        var list = property.GetValue(target) as IList;
                        if (list != null)
                        {
                            list.Add(item);
                        }
                        else
                        {
                            property.SetValue(target, item);
                        }
                    }
                }
                else
                {
                    // Content: kept where the element has a list for it (a map's children, an app bar's buttons)
                    object item = Create(child, component);
                    var list = (type.GetProperty("Children") ?? type.GetProperty("Buttons"))?.GetValue(target) as IList;
                    if (item != null && list != null)
                    {
                        list.Add(item);
                    }
                }
            }
        }

        // The stand-in of a tag: clr-namespace tags by their namespace, the others from the controls and shapes
        private static object Create(XElement element, object component)
        {
            string space = element.Name.NamespaceName;
            string[] names = space.StartsWith("clr-namespace:")
                ? new[] { space.Substring(14).Split(';')[0] }
                : new[] { "System.Windows.Controls", "System.Windows.Shapes" };
            Type type = names
                .SelectMany(name => new[] { typeof(Xaml).Assembly, component.GetType().Assembly }.Select(a => a.GetType(name + "." + element.Name.LocalName)))
                .FirstOrDefault(t => t != null);
            if (type == null)
            {
                return null;
            }
            object target = Activator.CreateInstance(type);
            Fill(target, element, component);
            return target;
        }
    }
}
