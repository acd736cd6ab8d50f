/*
 * Defines a configuration collection of ContactElement items read from "contact" child elements as
 * a basic map, keyed by each element's InfoType so entries can be fetched by position or by key.
 */
using System;
using System.Configuration;

namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
    public class ContactCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ContactElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ContactElement)element).InfoType;
        }

        public override ConfigurationElementCollectionType CollectionType { get { return ConfigurationElementCollectionType.BasicMap; } }
        protected override String ElementName { get { return "contact"; } }

        public ContactElement this[int index]
        {
            get
            {
                return (ContactElement) BaseGet(index);
            }
            set
            {
                // Only an existing slot is removed first, so setting an index equal to Count
                // appends instead of replacing.
                if (index < Count)
                    BaseRemoveAt(index);

                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// The argument is matched against the InfoType key, whatever the parameter name suggests.
        /// </summary>
        public ContactElement GetByKey(string culture)
        {
            return (ContactElement)BaseGet(culture);
        }

        public void Add(ContactElement element)
        {
            BaseAdd(element);
        }
    }
}
