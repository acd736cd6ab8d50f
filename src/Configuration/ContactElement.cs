/*
 * Reads one contact channel of a location from configuration and exposes it as typed properties.
 * The required infoType says which channel applies, and the address, phone, fax, email, url and
 * description-resource attributes are all optional. Each property reads and writes through the
 * base indexer under its attribute name. Value uses infoType to pick one of those attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Web;

namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
	public class ContactElement : ConfigurationElement
	{

		#region Configuration Property Names

		private const string PropertyInfoType = "infoType";
		private const string PropertyAddress = "address";
		private const string PropertyPhone = "phone";
		private const string PropertyFax = "fax";
		private const string PropertyEmail = "email";
		private const string PropertyUrl = "url";
		private const string PropertyTypeDescriptionResource = "typeDescriptionResource";

		#endregion

		#region Configuration Properties

		[ConfigurationProperty(PropertyInfoType, IsRequired = true)]
		public string InfoType
		{
			get { return (string)this[PropertyInfoType]; }
			set { this[PropertyInfoType] = value; }
		}

		[ConfigurationProperty(PropertyAddress)]
		public string Address
		{
			get { return (string)this[PropertyAddress]; }
			set { this[PropertyAddress] = value; }
		}

		[ConfigurationProperty(PropertyPhone)]
		public string Phone
		{
			get { return (string)this[PropertyPhone]; }
			set { this[PropertyPhone] = value; }
		}

		[ConfigurationProperty(PropertyFax)]
		public string Fax
		{
			get { return (string)this[PropertyFax]; }
			set { this[PropertyFax] = value; }
		}

		[ConfigurationProperty(PropertyEmail)]
		public string Email
		{
			get { return (string)this[PropertyEmail]; }
			set { this[PropertyEmail] = value; }
		}

		[ConfigurationProperty(PropertyUrl)]
		public string Url
		{
			get { return (string)this[PropertyUrl]; }
			set { this[PropertyUrl] = value; }
		}

		public string Value
		{
			get
			{
				// The == operator compares strings ordinally and case-sensitively against the enum
				// member names. So an infoType of "ByEmail" returns Email, while "byemail" matches
				// no branch.
				if (InfoType == InfoTypes.ByPost.ToString())
					return Address;
				else if (InfoType == InfoTypes.ByPhone.ToString())
					return Phone;
				else if (InfoType == InfoTypes.ByFax.ToString())
					return Fax;
				else if (InfoType == InfoTypes.ByEmail.ToString())
					return Email;
				// None of the four branches returns Url. An empty or unrecognised infoType lands
				// here, and the exception text includes the value it received.
				throw new ApplicationException("Unexpected InfoType [" + InfoType + "]");
			}
		}

		[ConfigurationProperty(PropertyTypeDescriptionResource)]
		public string TypeDescriptionResource
		{
			get { return (string)this[PropertyTypeDescriptionResource]; }
			set { this[PropertyTypeDescriptionResource] = value; }
		}

		#endregion

		/// <summary>
		/// Value compares only the member names, through ToString(), so configuration must spell
		/// infoType with these names, and the numeric values play no part in it.
		/// </summary>
		public enum InfoTypes
		{
			ByPost = 0,
			ByPhone,
			ByFax,
			ByEmail
		}

	}
}
