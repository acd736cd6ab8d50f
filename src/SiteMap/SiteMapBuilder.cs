/*
 * Serves an XML sitemap in the sitemaps.org format for the host named in SERVER_NAME. It first
 * writes fixed entries for "/" and "/Default.aspx", then one entry for each distinct URL among the
 * site map nodes below ~/Default.aspx. Node URLs containing "/Account/" get priority 1.0 and
 * weekly; others get 0.5 and monthly. The response is ended once the document is written.
 */
using System.Web;
using System.Xml;
using System.Collections.Generic;

namespace Galrotia.SYNOLIO.Site.Core.SiteMap
{

    public class SiteMapBuilder : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {

            context.Response.Clear();
            context.Response.ContentType = "text/xml";

            XmlTextWriter output = new XmlTextWriter(context.Response.OutputStream, System.Text.Encoding.UTF8);
            output.WriteStartDocument();

            output.WriteStartElement("urlset");
            output.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            output.WriteAttributeString("xsi:schemaLocation", "http://www.sitemaps.org/schemas/sitemap/0.9 http://www.sitemaps.org/schemas/sitemap/0.9/sitemap.xsd");
            output.WriteAttributeString("xmlns", "http://www.sitemaps.org/schemas/sitemap/0.9");
            string[] defaultUrlAddresses = new string[] { "/", "/Default.aspx" };
            foreach (var defaultPage in defaultUrlAddresses)
            {
                output.WriteStartElement("url");
                // The scheme is always http, whatever scheme the request came in on.
                output.WriteElementString("loc", "http://" + context.Request.ServerVariables["SERVER_NAME"] + defaultPage);
                output.WriteElementString("priority", "0.5");
                output.WriteElementString("changefreq", "daily");
                output.WriteEndElement();
            }

            // The fixed entries never go into this list, so the check only compares site map nodes
            // with each other. Contains is a linear scan, so the total cost grows with the square
            // of the node count.
            List<string> addedUrls = new List<string>();
            // GetAllNodes returns the descendants of the start node but not the node itself.
            foreach (SiteMapNode node in System.Web.SiteMap.Provider.FindSiteMapNode("~/Default.aspx").GetAllNodes())
            {
                if (!addedUrls.Contains(node.Url))
                {
                    output.WriteStartElement("url");
                    output.WriteElementString("loc", "http://" + context.Request.ServerVariables["SERVER_NAME"] + node.Url);

					// The match is case-sensitive and can occur anywhere in the URL.
					if (node.Url.Contains("/Account/"))
					{
						output.WriteElementString("priority", "1.0");
						output.WriteElementString("changefreq", "weekly");
					}
					else
					{
						output.WriteElementString("priority", "0.5");
						output.WriteElementString("changefreq", "monthly");
					}
                    output.WriteEndElement();
                    addedUrls.Add(node.Url);
                }
            }

            output.WriteEndElement();
            output.WriteEndDocument();
            output.Flush();
            output.Close();

            // Response.End stops the request with a ThreadAbortException, so nothing runs after
            // this line.
            context.Response.End();
        }
        public bool IsReusable
        {
            // The handler keeps no fields, so one instance can serve many requests.
            get { return true; }
        }
    }
}
