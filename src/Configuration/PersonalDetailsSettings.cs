using System.Configuration;
namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
    /// <summary>
    /// Represents personal details settings section of web.config
    /// </summary>
    public class PersonalDetailsSettings : ConfigurationSection
    {
        /// <summary>
        /// These names must match the attribute names of the personalDetails section in web.config;
        /// a mismatch makes the required-property check fail when the section loads.
        /// </summary>
        private const string PropertyIsMobilePhoneMandatory = "isMobilePhoneMandatory";
        private const string PropertyReceiveCorrespondanceByEmail = "receiveCorrespondanceByEmail";
        private const string PropertyReceiveMarketingByEmail = "receiveMarketingByEmail";
        private const string PropertyReceiveTextService = "receiveTextService";
        private const string PropertyReceiveMarketingByText = "receiveMarketingByText";
        /// <summary>
        /// Gets a value indicating whether is mobile phone mandatory.
        /// </summary>
        /// <value>
        ///   <c>true</c> if is mobile phone mandatory; otherwise, <c>false</c>.
        /// </value>
        [ConfigurationProperty(PropertyIsMobilePhoneMandatory, IsRequired = true)]
        public bool IsMobilePhoneMandatory
        {
            get
            {
                // The cast cannot fail for a present attribute because the property is declared
                // bool and marked required; a missing attribute throws a configuration error on
                // load instead.
                return (bool)this[PropertyIsMobilePhoneMandatory];
            }
        }
        /// <summary>
        /// Gets a value indicating whether receive correspondance by email.
        /// </summary>
        /// <value>
        /// <c>true</c> if receive correspondance by email; otherwise, <c>false</c>.
        /// </value>
        [ConfigurationProperty(PropertyReceiveCorrespondanceByEmail, IsRequired = true)]
        public bool ReceiveCorrespondanceByEmail
        {
            get
            {
                return (bool)this[PropertyReceiveCorrespondanceByEmail];
            }
        }
        /// <summary>
        /// Gets a value indicating whether receive marketing by email.
        /// </summary>
        /// <value>
        /// <c>true</c> if receive marketing by email; otherwise, <c>false</c>.
        /// </value>
        [ConfigurationProperty(PropertyReceiveMarketingByEmail, IsRequired = true)]
        public bool ReceiveMarketingByEmail
        {
            get
            {
                return (bool)this[PropertyReceiveMarketingByEmail];
            }
        }
        /// <summary>
        /// Gets a value indicating whether receive text service.
        /// </summary>
        /// <value>
        /// <c>true</c> if receive text service; otherwise, <c>false</c>.
        /// </value>
        [ConfigurationProperty(PropertyReceiveTextService, IsRequired = true)]
        public bool ReceiveTextService
        {
            get
            {
                return (bool)this[PropertyReceiveTextService];
            }
        }
        /// <summary>
        /// Gets a value indicating whether receive marketing by text.
        /// </summary>
        /// <value>
        /// <c>true</c> if receive marketing by text; otherwise, <c>false</c>.
        /// </value>
        [ConfigurationProperty(PropertyReceiveMarketingByText, IsRequired = true)]
        public bool ReceiveMarketingByText
        {
            get
            {
                return (bool)this[PropertyReceiveMarketingByText];
            }
        }
        /// <summary>
        /// Returns null when no section named "personalDetails" is registered in web.config, so
        /// callers such as the AppSettings constructor receive null rather than an exception.
        /// </summary>
        public static PersonalDetailsSettings GetSettings()
        {
            // The section name here must match the element name registered under configSections,
            // not the class name.
            return (PersonalDetailsSettings)ConfigurationManager.GetSection("personalDetails");
        }
    }
}
