// Stand-in for StringTemplate's C# API, namespace Antlr3.ST (the package Antlr3.StringTemplate is
// not served): the members MessageBuilder calls, rendering $name$ and $name.key$; an attribute set
// twice holds both values, as StringTemplate's own does.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Antlr3.ST
{
    public interface IAttributeRenderer
    {
        string ToString(object o);
        string ToString(object o, string formatName);
    }

    public class StringTemplate
    {
        private static readonly Regex Expression = new Regex(@"\$(\w+)(?:\.(\w+))?\$");
        private readonly Dictionary<string, object> attributes = new Dictionary<string, object>();
        private readonly Dictionary<Type, IAttributeRenderer> renderers = new Dictionary<Type, IAttributeRenderer>();

        public string Template { get; set; }

        /// <summary>
        /// Sets an attribute; setting it again adds the value, making the attribute a list.
        /// </summary>
        public void SetAttribute(string name, object value)
        {
            object old;
            if (attributes.TryGetValue(name, out old))
            {
                var values = old as List<object> ?? new List<object> { old };
                values.Add(value);
                value = values;
            }
            attributes[name] = value;
        }

        public void RemoveAttribute(string name)
        {
            attributes.Remove(name);
        }

        public void RegisterRenderer(Type type, IAttributeRenderer renderer)
        {
            renderers[type] = renderer;
        }

        /// <summary>
        /// $name$ is the attribute, written through the renderer registered for its type, else
        /// its ToString(), and a list as its values one after another; $name.key$ is a property
        /// of the attribute or its string indexer. An attribute never set renders as nothing.
        /// </summary>
        public override string ToString()
        {
            return Template == null ? null : Expression.Replace(Template, match =>
            {
                object value;
                attributes.TryGetValue(match.Groups[1].Value, out value);
                if (value != null && match.Groups[2].Success)
                {
                    value = GetMember(value, match.Groups[2].Value);
                }
                return Render(value);
            });
        }

        private static object GetMember(object value, string key)
        {
            var property = value.GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                return property.GetValue(value, null);
            }
            var indexer = value.GetType().GetProperty("Item", new[] { typeof(string) });
            return indexer == null ? null : indexer.GetValue(value, new object[] { key });
        }

        private string Render(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var values = value as List<object>;
            if (values != null)
            {
                return string.Concat(values.ConvertAll(Render));
            }
            IAttributeRenderer renderer;
            return renderers.TryGetValue(value.GetType(), out renderer) ? renderer.ToString(value) : value.ToString();
        }
    }
}
