using System.Configuration;
namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
    /// <summary>
    /// Represents contactUs settings section of web.config
    /// </summary>
    public class ContactUsSettings : ConfigurationSection
    {
        /// <summary>
        /// Attribute names used both as ConfigurationProperty keys and as indexer keys; both uses
        /// must stay identical.
        /// </summary>
        private const string PropertyLocation = "location";
        private const string PropertyEmail = "email";
        private const string PropertySubjectPrefix = "subjectPrefix";
        private const string PropertyShowLocationDetails = "showLocationDetails";
        private const string PropertyShowFeedbackForm = "showFeedbackForm";
        private const string PropertyLayoutType = "layoutType";

        /// <summary>
        /// Indicated whether at least one part of ContactUsPage should be shown.
        /// </summary>
        public bool ShowContactUs
        {
            // Callers use this single check to decide whether the Contact Us page appears at all,
            // so it is false only when both parts are switched off.
            get { return this.ShowFeedbackForm || this.ShowLocationDetails; }
        }

        /// <summary>
        /// Indicates whether Feedback fomr should be shown or not.
        /// </summary>
        [ConfigurationProperty(PropertyShowFeedbackForm, IsRequired = true)]
        public bool ShowFeedbackForm
        {
            get { return (bool)this[PropertyShowFeedbackForm]; }
            // Setting a value changes only the in-memory section; nothing in this class saves it
            // back to web.config.
            set { this[PropertyShowFeedbackForm] = value; }
        }

        /// <summary>
        /// Indicates whether Location details should be shown or not.
        /// </summary>
        [ConfigurationProperty(PropertyShowLocationDetails, IsRequired = true)]
        public bool ShowLocationDetails
        {
            get { return (bool)this[PropertyShowLocationDetails]; }
            set { this[PropertyShowLocationDetails] = value; }
        }

        /// <summary>
        /// Location details of some company.
        /// </summary>
        [ConfigurationProperty(PropertyLocation)]
        public LocationElement Location
        {
            get { return (LocationElement)this[PropertyLocation]; }
            set { this[PropertyLocation] = value; }
        }

        /// <summary>
        /// E-mail, used to send feedback emails to.
        /// </summary>
        [ConfigurationProperty(PropertyEmail)]
        public string Email
        {
            get { return (string)this[PropertyEmail]; }
            set { this[PropertyEmail] = value; }
        }

        /// <summary>
        /// Prefix which should be added to each Feedback form message subject.
        /// </summary>
        [ConfigurationProperty(PropertySubjectPrefix)]
        public string SubjectPrefix
        {
            get { return (string)this[PropertySubjectPrefix]; }
            set { this[PropertySubjectPrefix] = value; }
        }

        /// <summary>
        /// ContactUs layout type: LayoutType. Can be "Table" or "Simple"
        /// </summary>
        [ConfigurationProperty(PropertyLayoutType)]
        public string LayoutType
        {
            get { return (string)this[PropertyLayoutType]; }
            set { this[PropertyLayoutType] = value; }
        }

        /// <summary>
        /// Returns null when the "contactUs" section is not registered, and ShowContactUs would
        /// then throw on first use.
        /// </summary>
        public static ContactUsSettings GetSettings()
        {
            return (ContactUsSettings)ConfigurationManager.GetSection("contactUs");
        }

        /// <summary>
        /// Possible types of contactus page layout
        /// </summary>
        public enum LayoutTypes
        {
            /// <summary>
            /// The LayoutType string is not parsed into this enum here, so its values must match
            /// these member names exactly.
            /// </summary>
            Table,
            Simple
        }
    }
}
