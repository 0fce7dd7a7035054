/*
 * Builds, by reflection, a localized description of every public top-level enum in this assembly.
 * GetDescriptors walks GetEnums, wraps each type in an EnumDescriptor, and adds one
 * EnumDescriptorValue for each member returned by Enum.GetValues. Each value's constructor looks
 * up the resource key "<EnumType>_<MemberName>" in English, Russian, Spanish and Italian through
 * the shared ResourceManager. When a lookup gives nothing usable, it falls back to other text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace EnumDescriptors
{
	/// <summary>
	/// enumが持つ個別の属性値
	/// </summary>
	public class EnumDescriptorValue
	{
		public readonly long IntValue;
		public readonly string Name;
		public readonly string ValueEn;
		public readonly string ValueRu;
		public readonly string ValueEs;
		public readonly string ValueIt;
		public EnumDescriptorValue(object value)
		{
			// Convert.ToInt64 goes through the enum's IConvertible, so int-backed and long-backed
			// enums both give their numeric value; for example, EventType.Warn gives 20.
			IntValue = Convert.ToInt64(value);
			Name = value.ToString();
			// For example, EventType.Warn builds the key "EventType_Warn", and ValueEn falls back
			// to "Warn" when that entry is missing or blank.
			string key = string.Format("{0}_{1}", value.GetType().Name, Name);
			ValueEn = EnumHelper.GetResourceString(key, "en");
			if (string.IsNullOrWhiteSpace(ValueEn))
				ValueEn = Name;
			// The other languages fall back to ValueEn, not Name, so English resource text carries
			// over when a Russian, Spanish or Italian entry is missing or blank.
			ValueRu = EnumHelper.GetResourceString(key, "ru");
			if (string.IsNullOrWhiteSpace(ValueRu))
				ValueRu = ValueEn;
			ValueEs = EnumHelper.GetResourceString(key, "es");
			if (string.IsNullOrWhiteSpace(ValueEs))
				ValueEs = ValueEn;
			ValueIt = EnumHelper.GetResourceString(key, "it");
			if (string.IsNullOrWhiteSpace(ValueIt))
				ValueIt = ValueEn;
		}

	}
	public static class EnumHelper
	{
		private static readonly ResourceManager ResourceManager = new ResourceManager("EnumDescriptors.Properties.Resources", typeof(EnumDescriptorValue).Assembly);
		
		public static IEnumerable<Type> GetEnums()
		{
			// IsPublic is false for nested types, so only top-level public enums are found, and
			// only in the assembly that holds EnumHelper.
			return Assembly.GetExecutingAssembly().GetTypes().Where(t => t.IsEnum && t.IsPublic);
		}

		public static IEnumerable<EnumDescriptor> GetDescriptors()
		{
			try
			{
				List<EnumDescriptor> descriptors = new List<EnumDescriptor>();
				foreach (Type enumType in GetEnums())
				{
					EnumDescriptor descriptor = new EnumDescriptor(enumType);
					foreach (object enumValue in Enum.GetValues(enumType))
					{
						EnumDescriptorValue enumDescriptorValue = new EnumDescriptorValue(enumValue);
						descriptor.Values.Add(enumDescriptorValue);
					}
					descriptors.Add(descriptor);
				}
				return descriptors;
			}
			catch (Exception exception)
			{
				((RALMEFEN.Utils.IExceptionLogger)RALMEFEN.Utils.Log.Instance).Exception(exception).Error("EnumDescriptorsHelper>GetDescriptors - error!");
				// A bare throw rethrows after logging and keeps the original stack trace.
				throw;
			}
		}

		private static string _GetResourceString(string key, CultureInfo cultureInfo)
		{
			try
			{
				// GetString returns null for a key found in neither the culture nor its fallbacks;
				// a missing resource set throws instead, is logged as a warning, and also ends in
				// null.
				return ResourceManager.GetString(key, cultureInfo);
			}
			catch (MissingManifestResourceException)
			{
				string message = string.Format("EnumHelper>GetString - missing [{0}] resource [{1}]!", cultureInfo.Name, key);
				((RALMEFEN.Utils.IMessageLogger)RALMEFEN.Utils.Log.Instance).Warning(message);
			}
			return null;
		}

		public static string GetResourceString(string key)
		{
			return GetResourceString(key, CultureInfo.CurrentUICulture);
		}
		public static string GetResourceString(string key,string cultureInfoName)
		{
			// CultureInfo.GetCultureInfo throws CultureNotFoundException for an unrecognised name
			// before any lookup is made.
			return _GetResourceString(key, CultureInfo.GetCultureInfo(cultureInfoName));
		}
		public static string GetResourceString(string key,CultureInfo cultureInfo)
		{
			// Reduces the culture to its two-letter language, so "es-MX" is looked up as "es".
			return GetResourceString(key, cultureInfo.TwoLetterISOLanguageName);
		}

	}
}
