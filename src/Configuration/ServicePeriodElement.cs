/*
 * Maps one service period from configuration: a range of weekdays from DayOfWeekFrom to
 * DayOfWeekTo and a range of times from TimeFrom to TimeTo. All four attributes are required. The
 * configuration system parses weekdays as DayOfWeek names, and times go through TimeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Web;
using Galrotia.SYNOLIO.Service.Data;

namespace Galrotia.SYNOLIO.Site.Core.Configuration
{
	public class ServicePeriodElement : ConfigurationElement
	{
        #region Configuration Property Names

		private const string PropertyDayOfWeekFrom = "dayOfWeekFrom";
		private const string PropertyDayOfWeekTo = "dayOfWeekTo";
		private const string PropertyTimeFrom = "timeFrom";
		private const string PropertyTimeTo = "timeTo";

        #endregion

        #region Configuration Properties

		/// <summary>
		/// Nothing here checks From against To, so a range such as Friday to Monday is kept exactly
		/// as configured.
		/// </summary>
		[ConfigurationProperty(PropertyDayOfWeekFrom, IsRequired = true)]
		public DayOfWeek DayOfWeekFrom
		{
			get { return (DayOfWeek)this[PropertyDayOfWeekFrom]; }
			set { this[PropertyDayOfWeekFrom] = value; }
		}

		[ConfigurationProperty(PropertyDayOfWeekTo, IsRequired = true)]
		public DayOfWeek DayOfWeekTo
		{
			get { return (DayOfWeek)this[PropertyDayOfWeekTo]; }
			set { this[PropertyDayOfWeekTo] = value; }
		}

		/// <summary>
		/// TimeConverter converts between the attribute text and Time. Its format rules decide
		/// which strings are accepted.
		/// </summary>
		[ConfigurationProperty(PropertyTimeFrom, IsRequired = true), TypeConverter(typeof(TimeConverter))]
		public Time TimeFrom
		{
			get { return (Time)this[PropertyTimeFrom]; }
			set { this[PropertyTimeFrom] = value; }
		}

		[ConfigurationProperty(PropertyTimeTo, IsRequired = true), TypeConverter(typeof(TimeConverter))]
		public Time TimeTo
		{
			get { return (Time)this[PropertyTimeTo]; }
			set { this[PropertyTimeTo] = value; }
		}

		#endregion
	}
}
