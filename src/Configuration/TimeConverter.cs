namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
  using System;
  using System.Configuration;
  using System.ComponentModel;
  using System.Globalization;
  using Galrotia.SYNOLIO.Service.Data;

  /// <summary>
  /// Reads config strings in TimeSpan format, keeping only days and hours: "1.06:30:00" gives
  /// Time(1, 6), and the minutes and seconds are dropped.
  /// </summary>
  public class TimeConverter : ConfigurationConverterBase
  {
    #region Private methods

    /// <summary>
    /// Null passes, and the type must match exactly, so subclasses fail.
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
      ValidateType(value, typeof(Galrotia.SYNOLIO.Service.Data.Time));
      return ((Galrotia.SYNOLIO.Service.Data.Time)value).ToString();
    }

    public override object ConvertFrom(ITypeDescriptorContext ctx, CultureInfo ci, object data)
    {
      // Parsed with the invariant culture so the config value reads the same on any server
      // culture.
      var time = TimeSpan.Parse((string)data, CultureInfo.InvariantCulture);
      return new Time(time.Days, time.Hours);
    }

    #endregion
  }
}
