/*
 * Maps the "DatabaseType" configuration section, which has a required Type string and a required
 * default collection of hidden pages. GetSettings returns the section from ConfigurationManager.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Web;

namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
    public class DatabaseTypeSettings : ConfigurationSection
	{
		private const string PropertyType = "Type";
		private const string PropertyHiddenPages = "HiddenPages";
        /// <summary>
        /// These are the public names for the two Type values. This class never compares Type with
        /// them.
        /// </summary>
        public const string DBTypePayAsYouGo = "PayAsYouGo";
        public const string DBTypeInvoicing = "Invoicing";
        

		[ConfigurationProperty(PropertyType, IsRequired=true)]
        public string Type
        {
            get { return (string)this[PropertyType]; }
        }

		[ConfigurationProperty(PropertyHiddenPages, IsDefaultCollection = true, IsRequired = true)]
		public HiddenPageCollection HiddenPages
		{
			get { return (HiddenPageCollection)this[PropertyHiddenPages]; }
        }

        public static DatabaseTypeSettings GetSettings()
        {
            // GetSection returns null when the section is not declared. The cast throws
            // InvalidCastException if the section belongs to another handler type.
            return (DatabaseTypeSettings)ConfigurationManager.GetSection("DatabaseType");
        }
    }
}
