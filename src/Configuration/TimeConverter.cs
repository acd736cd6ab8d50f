/*
 * Turns config strings into Time values and back so that configuration properties can hold a time
 * of day. Reading parses the text as a TimeSpan and keeps only its hours and minutes, while
 * writing defers to Time's own ToString.
 */
namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
  using System;
  using System.Configuration;
  using System.ComponentModel;
  using System.Globalization;
  using Galrotia.SYNOLIO.Service.Data;

  /// <summary>
  /// Reads config strings in TimeSpan format as a time of day, keeping hours and minutes: "08:30:15"
  /// gives Time(8, 30), and the seconds are dropped.
  /// </summary>
  public class TimeConverter : ConfigurationConverterBase
  {
    #region Private methods

    /// <summary>
    /// Gives true when the value is null or its runtime type is exactly the expected type; a
    /// subclass gives false.
    /// </summary>
    internal bool ValidateType(object value, Type expected)
    {
      return value == null || value.GetType() == expected;
    }

    #endregion

    #region Public methods

    public override bool CanConvertTo(ITypeDescriptorContext ctx, Type type)
    {
      return type == typeof(string);
    }

    public override bool CanConvertFrom(ITypeDescriptorContext ctx, Type type)
    {
      return type == typeof(string);
    }

    public override object ConvertTo(ITypeDescriptorContext ctx, CultureInfo ci, object value, Type type)
    {
      ValidateType(value, typeof(Time));
      return ((Time)value).ToString();
    }

    public override object ConvertFrom(ITypeDescriptorContext ctx, CultureInfo ci, object data)
    {
      // Parsing uses the invariant culture, so the text does not depend on the server's locale;
      // Hours leaves out any day part, so "1.02:00" gives Time(2, 0).
      var time = TimeSpan.Parse((string)data, CultureInfo.InvariantCulture);
      return new Time(time.Hours, time.Minutes);
    }

    #endregion
  }
}
