/*
 * Lets a TypeConverter consumer render a Call as a multi-line text card with labels loaded from
 * resources; other values or target types fall back to the base converter.
 */
using Dalc;
using NetUIResources;
using System;
using System.ComponentModel;
using System.Globalization;

namespace OperatorUI
{
	public class CallConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context,
		                                  Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		
		public override object ConvertTo(ITypeDescriptorContext context,
		                                 CultureInfo culture, object value,
		                                 Type destinationType)
		{
			// Each section is a localized label followed by its value, each on its own line, and
			// the text ends with a newline after the keywords.
			if (destinationType == typeof(string) && value is Call)
			{
				Call call = (Call)value;
				string desription = call.CallLID;
				// The first line joins the record identifier and channel with a slash, such as the
				// label, a space, then "ID/3".
				desription = "" + ResStringLoader.LoadString("LabelRecord") + " " + desription+"/"+
					call.ChannelID+"\n";
				// Long date and time formats come from the current thread culture rather than the
				// culture argument.
				desription += ResStringLoader.LoadString("LabelDateTime") + " "
					+ call.m_StartTime.ToLongDateString() + " "
					+ call.m_StartTime.ToLongTimeString() + "\n";
				desription += ResStringLoader.LoadString("LabelDuration") + " "
					+ call.Duration + "\n";
				// The direction enum's name is itself the resource key, so each direction value
				// needs a matching resource string.
				desription += ResStringLoader.LoadString("LabelDirection") + " "
					+ ResStringLoader.LoadString(call.m_CallDirection.ToString()) + "\n";
				desription += ResStringLoader.LoadString("LabelNumber1") + "\n";
				desription += call.ObjectName + "\n";
				// Name parts are joined with single spaces, so a missing part still leaves its
				// space.
				desription += call.FirstName1 + " " + call.MiddleName1 + " "
					+ call.LastName1 + "\n";
				desription += ResStringLoader.LoadString("LabelNumber2") + "\n";
				desription += call.RemotePhoneNumber + "\n";
				desription += call.FirstName2 + " " + call.MiddleName2 + " "
					+ call.LastName2 + "\n";
				desription += ResStringLoader.LoadString("LabelComments") + "\n";
				desription += call.Comments + "\n";
				desription += ResStringLoader.LoadString("LabelKeywords") + "\n";
				desription += call.Keywords + "\n";
				return desription;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
