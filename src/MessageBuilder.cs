/*
 * Fills text templates taken from resource strings, using a StringTemplate parser that one
 * instance keeps across calls. A template comes from a local resource, a global resource class or
 * the caller. Build sets the template and registers a renderer that turns each Link attribute into
 * an opening anchor tag, with its href read from a static URL table filled once. It also sets
 * attributes that let templates look up resource strings by key. A separate static method composes
 * a feedback mail.
 */
using System.Collections.Specialized;
using System.Net.Mail;
using Antlr3.ST;
using GalroTia.Web.Core;
using System.Web;
using Galrotia.SYNOLIO.Site.Core.Configuration;
using Galrotia.SYNOLIO.Site.Core.Services;

namespace Galrotia.SYNOLIO.Site.Core
{
	public class MessageBuilder
	{
		/// <summary>
		/// Maps each link key to an absolute page URL; LinkRenderer reads it by Link.KeyUrl, and a
		/// key not added here yields a null href.
		/// </summary>
		static readonly NameValueCollection _urls = new NameValueCollection();

		/// <summary>
		/// Pairs a key into _urls with the global resource key of the page name shown in the
		/// anchor's title.
		/// </summary>
		class Link
		{
			public Link(string keyUrl, string keyPageName)
			{
				KeyUrl = keyUrl;
				KeyPageName = keyPageName;
			}

			// NOTE: for StringTemplating engine
			public string KeyUrl { get; set; }
			public string KeyPageName { get; set; }
		}

		class GlobalSourceBase
		{
			readonly GlobalResource source;
			readonly string className;

			public GlobalSourceBase(GlobalResource source, string className)
			{
				this.source = source;
				this.className = className;
			}

			protected string GetString(string key)
			{
				// Gives null when no resource source was supplied, rather than invoking one.
				return source == null ? null : (string)source.Invoke(className, key);
			}
		}
		class LinkRenderer : GlobalSourceBase, IAttributeRenderer
		{
			const string className = "Resource";

			public LinkRenderer(GlobalResource source)
				: base(source, className)
			{
			}

			/// <summary>
			/// Throws if asked to render anything other than a Link, since the link is dereferenced
			/// without a check.
			/// </summary>
			public string ToString(object o)
			{
				var link = o as Link;
				string tip = GetString("TextViewPage");
				// The TextViewPage resource is a format string whose {0} receives the quoted page
				// name, so a tip of View {0} and a page name of Login give View "Login".
				var subject = string.Format(tip, "\"" + GetString(link.KeyPageName) + "\"");
				return string.Format("<a href='{0}' title='{1}'>",
				        _urls[link.KeyUrl], subject);
			}
			/// <summary>
			/// The format name is ignored, so output matches ToString(o).
			/// </summary>
			public string ToString(object o, string formatName)
			{
				return ToString(o);
			}
		}
		class GlobalSource : GlobalSourceBase
		{
			public GlobalSource(GlobalResource source, string className) : base(source, className)
			{
			}

			// NOTE: for StringTemplating engine
			public string this[string key]
			{
				get { return GetString(key); }
			}
		}
		class LocalSource
		{
			readonly LocalResource source;

			public LocalSource(LocalResource source)
			{
				this.source = source;
			}

			// NOTE: for StringTemplating engine
			public string this[string key]
			{
				get { return source == null ? null : (string)source.Invoke(key); }
			}
		}

		/// <summary>
		/// Runs once for the type, before its first use, resolving every page path to a full URL.
		/// </summary>
		static MessageBuilder()
		{
			_urls.Add("Login", RedirectorBase.GetFullUrl("~/Default.aspx"));
			_urls.Add("ForgotPac", RedirectorBase.GetFullUrl("~/ForgotPAC.aspx"));
			_urls.Add("NoPac", RedirectorBase.GetFullUrl("~/NoPAC.aspx"));
			_urls.Add("Register", RedirectorBase.GetFullUrl("~/Register.aspx"));
			_urls.Add("ContactUs", RedirectorBase.GetFullUrl("~/ContactUs.aspx"));
		}

		/// <summary>
		/// Chains to the parameterless constructor so the global resource delegate and the default
		/// class key are set first.
		/// </summary>
		public MessageBuilder(LocalResource localResource) : this()
		{
			LocalResource = localResource;
		}

		readonly StringTemplate _parser = new StringTemplate();
		readonly GlobalResource _globalResource;

		public LocalResource LocalResource { get; set; }
		public string GlobalClassKey { get; set; }

		public MessageBuilder()
		{
			// Global lookups go through ASP.NET global resources, called with a class name and a
			// key.
			_globalResource = new GlobalResource(HttpContext.GetGlobalResourceObject);
			GlobalClassKey = "Resource";
		}

		public void SetAttribute(string key, object value)
		{
			// StringTemplate adds a value set again to the one before it, so the old one goes first.
			_parser.RemoveAttribute(key);
			_parser.SetAttribute(key, value);
		}
		public string BuildLocal(string key)
		{
			// LocalResource must be set, since it is invoked without a check.
			return Build((string)this.LocalResource.Invoke(key));
		}
		public string BuildGlobal(string className, string key)
		{
			return Build(GetGlobalText(className, key));
		}
		public string BuildGlobal(string key)
		{
			return Build(GetGlobalText(key));
		}

		public string Build(string template)
		{
			_parser.Template = template;

			// The renderer and the built-in attributes are set again on every call, replacing those
			// of the call before, so a template always sees the links, linkEnd, glob and loc;
			// attributes added through SetAttribute persist across calls on the same instance.
			_parser.RegisterRenderer(typeof(Link), new LinkRenderer(_globalResource));
			SetAttribute("linkLogin", new Link("Login", "PageNameLogin"));
			SetAttribute("linkForgotPac", new Link("ForgotPac", "PageNameForgotPAC"));
			SetAttribute("linkNotRegistered", new Link("Register", "PageNameRegister"));
			SetAttribute("linkNoPac", new Link("NoPac", "PageNameNoPAC"));
			SetAttribute("linkContactUs", new Link("ContactUs", "PageNameContactUs"));
			SetAttribute("linkEnd", "</a>");
			// GlobalClassKey is read at Build time, so changing it between calls changes which
			// class glob lookups use.
			SetAttribute("glob", new GlobalSource(_globalResource, GlobalClassKey));
			SetAttribute("loc", new LocalSource(LocalResource));

			return _parser.ToString();
		}
		public static MailMessage BuildFeedbackMessage(string fromEmail, string fromName, string subject, string message)
		{
			var body = string.Format("Sent by {0} ({1})\n{2}", fromName, fromEmail, message);
		    LocationElement location = InfoController.GetLocation();
            // Joins location title, configured prefix and caller subject with " : ".
            var msgSubject = string.Format("{0} : {1} : {2}", location.Title, AppSettings.ContactUs.SubjectPrefix, subject);
		    // The sender is the address the user gave, and the recipient is the configured contact
		    // email.
		    return new MailMessage(fromEmail, AppSettings.ContactUs.Email, msgSubject, body);
		}

		protected string GetGlobalText(string className, string key)
		{
			return (string)_globalResource(className, key);
		}
		protected string GetGlobalText(string key)
		{
			// Uses GlobalClassKey, which is Resource unless changed.
			return (string)_globalResource(GlobalClassKey, key);
		}
	}
}
