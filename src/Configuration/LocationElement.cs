/*
 * Maps one location entry from configuration. Title and description are required. Latitude,
 * longitude and an image file are optional. The location's contacts are a required collection.
 * Each property reads or writes the base indexer under its attribute name.
 */
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Web;

namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
	public class LocationElement : ConfigurationElement
	{

		#region Configuration Property Names

		private const string PropertyNameTitle = "title";
		private const string PropertyDescription = "description";
		private const string PropertyLatitude = "latitude";
		private const string PropertyLongitude = "longitude";
		private const string PropertyPropertyImageFile = "imageFile";
		private const string PropertyContacts = "contacts";

		#endregion

		#region Configuration Properties

		[ConfigurationProperty(PropertyNameTitle, IsRequired = true)]
		public string Title
		{
			get { return (string)this[PropertyNameTitle]; }
			set { this[PropertyNameTitle] = value; }
		}

		[ConfigurationProperty(PropertyDescription, IsRequired = true)]
		public string Description
		{
			get { return (string)this[PropertyDescription]; }
			set { this[PropertyDescription] = value; }
		}

		[ConfigurationProperty(PropertyLatitude)]
		public double Latitude
		{
			// The value is unboxed straight to double, so the stored value must already be a
			// double and not a string.
			get { return (double)this[PropertyLatitude]; }
			set { this[PropertyLatitude] = value; }
		}

		[ConfigurationProperty(PropertyLongitude)]
		public double Longitude
		{
			get { return (double)this[PropertyLongitude]; }
			set { this[PropertyLongitude] = value; }
		}

		[ConfigurationProperty(PropertyPropertyImageFile)]
		public string ImageFile
		{
			get { return (string)this[PropertyPropertyImageFile]; }
			set { this[PropertyPropertyImageFile] = value; }
		}

        /// <summary>
        /// Because this is the default collection, the contact child elements sit directly inside
        /// the location element.
        /// </summary>
        [ConfigurationProperty(PropertyContacts, IsDefaultCollection = true, IsRequired = true)]
		public ContactCollection Contacts
		{
			get { return (ContactCollection)this[PropertyContacts]; }
		}

		#endregion

	}
}
