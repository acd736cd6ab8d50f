/*
 * Reads the "realex" section of the application configuration: merchant identity, shared secret,
 * amount limits, a verbosity switch, a default account name and a collection that maps cultures to
 * account names. Callers get the section through GetSettings and resolve the account for a culture
 * through GetAccountName, which falls back to the default account. Each property is stored in the
 * base section's keyed property bag under the name constants declared at the top.
 */
using System.Configuration;

namespace Galrotia.SYNOLIO.Site.Core.Realex
{
    public class RealexSettings : ConfigurationSection
    {
        private const string PropertyNameMerchantId = "merchantId";
        private const string PropertyNameSharedSecret = "sharedSecret";
        private const string PropertyDefaultAccountName = "defaultAccountName";
        private const string PropertyNameVerbose = "verbose";
        private const string PropertyAccountNameMapping = "accountNameMapping";
        private const string PropertyMaxAmount = "maxAmount";
        private const string PropertyMinAmount = "minAmount";

        [ConfigurationProperty(PropertyNameMerchantId, IsRequired = true)]
        public string MerchantId
        {
            get
            {
                return (string)this[PropertyNameMerchantId];
            }
            set
            {
                this[PropertyNameMerchantId] = value;
            }
        }

        [ConfigurationProperty(PropertyMaxAmount, IsRequired = true)]
        public int MaxAmount
        {
            get
            {
                return (int)this[PropertyMaxAmount];
            }
            set
            {
                // Accepts only 1 through 999999, so 1000000 and 0 both throw; the check runs only
                // when a value is assigned through this setter.
                if (value >= 1000000)
                    throw new ConfigurationErrorsException("MaxAmount must be less 1000000");

                if (value <= 0)
                    throw new ConfigurationErrorsException("MaxAmount must be greater 0");

                this[PropertyMaxAmount] = value;
            }
        }

        [ConfigurationProperty(PropertyMinAmount, IsRequired = true)]
        public int MinAmount
        {
            get
            {
                return (int)this[PropertyMinAmount];
            }
            set
            {
                // Stored as given, with no range check on this value here.
                this[PropertyMinAmount] = value;
            }
        }

        [ConfigurationProperty(PropertyNameVerbose, IsRequired = true)]
        public bool Verbose
        {
            get
            {
                return (bool)this[PropertyNameVerbose];
            }
            set
            {
                this[PropertyNameVerbose] = value;
            }
        }

        [ConfigurationProperty(PropertyNameSharedSecret, IsRequired = true)]
        public string SharedSecret
        {
            get
            {
                return (string)this[PropertyNameSharedSecret];
            }
            set
            {
                this[PropertyNameSharedSecret] = value;
            }
        }

        [ConfigurationProperty(PropertyDefaultAccountName, IsRequired = true)]
        public string DefaultAccountName
        {
            get
            {
                return (string)this[PropertyDefaultAccountName];
            }
            set
            {
                this[PropertyDefaultAccountName] = value;
            }
        }

        /// <summary>
        /// Because this is the default collection, entries written directly inside the section fill
        /// it; the property has no setter.
        /// </summary>
        [ConfigurationProperty(PropertyAccountNameMapping, IsDefaultCollection = true, IsRequired = true)]
        public MappingCollection AccountNameMapping
        {
            get
            {
                return (MappingCollection)this[PropertyAccountNameMapping];
            }
        }

        public static RealexSettings GetSettings()
        {
            // Returns null when no section named realex is present, since GetSection yields null
            // then and the cast passes the null through.
            return (RealexSettings)ConfigurationManager.GetSection("realex");
        }

        /// <summary>
        /// A mapped culture yields its account name. An unmapped culture, a null element from the
        /// lookup, or any exception it raises yields DefaultAccountName. For example, with only
        /// en-GB mapped, "fr-FR" returns the default account.
        /// </summary>
        public string GetAccountName(string culture)
        {
            try
            {
                var mappingElement = AccountNameMapping.GetByKey(culture);
                return mappingElement == null ? DefaultAccountName : mappingElement.AccountName;
            }
            catch
            {
                return DefaultAccountName;
            }
        }
    }
}
