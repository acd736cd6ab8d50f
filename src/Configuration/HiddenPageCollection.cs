using System.Configuration;

namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
	#region HiddenPageCollection

	/// <summary>
	/// Maps HiddenPage config elements, keyed by SiteMapNodeUrl, so two entries with the same URL
	/// count as the same key.
	/// </summary>
	public class HiddenPageCollection : ConfigurationElementCollection
	{
		#region Public/Protected/Private/Friend Methods

		/// <summary>
		/// Creates the new element.
		/// </summary>
		protected override ConfigurationElement CreateNewElement()
		{
			return new HiddenPageElement();
		}

		/// <summary>
		/// Gets the key.
		/// </summary>
		/// <param name="element">The element.</param>
		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((HiddenPageElement)element).SiteMapNodeUrl;
		}

		#endregion

		#region Public/Protected/Private/Friend Properties

		/// <summary>
		/// Gets the type of the collection.
		/// </summary>
		/// <value>The type of the collection.</value>
		public override ConfigurationElementCollectionType CollectionType
		{
			get
			{
				// A BasicMap is written as bare <HiddenPage> elements, with no add, remove or
				// clear directives.
				return ConfigurationElementCollectionType.BasicMap;
			}
		}

		/// <summary>
		/// Gets the name of the element.
		/// </summary>
		/// <value>The name of the element.</value>
		protected override string ElementName
		{
			get
			{
				return "HiddenPage";
			}
		}

		/// <summary>
		/// Gets the <see cref="HiddenPageElement"/> at the specified index.
		/// </summary>
		public HiddenPageElement this[int index]
		{
			get
			{
				return (HiddenPageElement)BaseGet(index);
			}
			set
			{
				// Replaces the element when the index already exists. Otherwise it inserts at that
				// index, so index == Count appends.
				if (index < Count)
				{
					BaseRemoveAt(index);
				}
				BaseAdd(index, value);
			}
		}

		#endregion

		#region HiddenPageElement By Key

		public HiddenPageElement GetByKey(string siteMapNodeUrl)
		{
			// Returns null when no element has this URL.
			return (HiddenPageElement)BaseGet(siteMapNodeUrl);
		}

		#endregion

		#region Add

		public void Add(HiddenPageElement element)
		{
			BaseAdd(element);
		}
		#endregion
	}
	#endregion
}
