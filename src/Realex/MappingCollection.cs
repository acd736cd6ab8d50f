/*
 * Holds the "mapping" entries of a configuration section as a basic map keyed by each element's
 * Culture, so that an entry can be looked up by culture name or by position.
 */
namespace Galrotia.SYNOLIO.Site.Core.Realex
{
  using System.Configuration;

  public class MappingCollection : ConfigurationElementCollection
  {
    #region Protected Methods

    protected override ConfigurationElement CreateNewElement()
    {
      return new MappingElement();
    }

    /// <summary>
    /// The Culture value is the key used by GetByKey and by the collection when it matches up
    /// entries.
    /// </summary>
    protected override object GetElementKey(ConfigurationElement element)
    {
      return ((MappingElement)element).Culture;
    }

    #endregion

    #region Public Properties

    public override ConfigurationElementCollectionType CollectionType
    {
      get
      {
        return ConfigurationElementCollectionType.BasicMap;
      }
    }

    protected override string ElementName
    {
      get
      {
        return "mapping";
      }
    }

    #endregion

    #region Public Indexers

    public MappingElement this[int index]
    {
      get
      {
        return (MappingElement)BaseGet(index);
      }
      set
      {
        // Setting an index that already holds an element replaces it; an index equal to Count
        // appends a new element.
        if (index < Count)
        {
          BaseRemoveAt(index);
        }
        BaseAdd(index, value);
      }
    }

    #endregion

    #region Public Methods

    public MappingElement GetByKey(string culture)
    {
      // Gives null when no mapping has this culture as its key.
      return (MappingElement)BaseGet(culture);
    }

    public void Add(MappingElement element)
    {
      BaseAdd(element);
    }
    #endregion
  }
}
