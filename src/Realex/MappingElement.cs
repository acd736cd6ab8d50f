/*
 * Describes one configuration entry that pairs a culture with an account name; both attributes are
 * required, and the culture is the entry's key.
 */
using System.Configuration;

namespace Galrotia.SYNOLIO.Site.Core.Realex
{
    public sealed class MappingElement : ConfigurationElement
    {
        public MappingElement()
        {
        }

        /// <summary>
        /// Sets both attributes when an entry is built in code rather than read from configuration.
        /// </summary>
        public MappingElement(string culture, string accountName)
        {
            Culture = culture;
            AccountName = accountName;
        }

        /// <summary>
        /// Marked as the key, so the owning collection identifies entries by culture rather than by
        /// account name.
        /// </summary>
        [ConfigurationProperty("culture", IsKey = true, IsRequired = true)]
        public string Culture
        {
            get
            {
                return (string)this["culture"];
            }
            set
            {
                this["culture"] = value;
            }
        }

        [ConfigurationProperty("accountName", IsRequired = true)]
        public string AccountName
        {
            get
            {
                return (string)this["accountName"];
            }
            set
            {
                this["accountName"] = value;
            }
        }
    }
}
