/*
 * Static helpers for VIP phone data: normalizing numbers, trimming them to the search pattern
 * VIPList uses, checking a VIP's phones against the VIPList cache, and turning exceptions into
 * messages for the user.
 */
namespace VIPCommon
{
    using Dalc.VIP;
    using System;
    using System.Collections.Generic;
    using System.Text;

    using RALMEFEN.Utils;
    using VIPCommon.Properties;

    public static class VipHelper
    {
        /// <summary>
        /// Keeps digits, and a '+' only at index 0: "+7 (916) 12" gives "+791612" and "8+1" gives
        /// "81".
        /// </summary>
        public static string PhoneValidate(string phone)
        {
            var cPhone = new StringBuilder(string.Empty);
            for (int i = 0; i < phone.Length; i++)
            {
                var curDgt = phone[i];
                if (char.IsDigit(curDgt) || (curDgt.Equals('+') && (i == 0)))
                {
                    cPhone.Append(curDgt);
                }
            }
            return cPhone.ToString();
        }
		/// <summary>
		/// Duplicate-phone messages are shown as they are; other exceptions are wrapped in
		/// localized templates. Null gives an empty string.
		/// </summary>
		public static string GetUserError(Exception _exception)
		{
			string userTextData = string.Empty;
			if (_exception != null)
			{
				if (_exception is DuplicatePhoneException)
				{
					userTextData = _exception.Message;
				}
				else if (_exception is ApplicationException)
				{
					userTextData = string.Format(Localization.UserTextApplicationException, _exception.Message);
				}
				else userTextData = string.Format(Localization.UserTextException, _exception.Message);
			}
			return userTextData;
		}
		/// <summary>
		/// Normalizes each number in place, drops empty ones and merges duplicates by normalized
		/// number, keeping the last. It throws if the cached VIPList holds the full number under a
		/// different Id, so the cache must be loaded for the check to find anything.
		/// </summary>
		public static void CheckAndUpdatePhones(VIPInfo vip)
		{
			var vipPhones = new Dictionary<string, VIPPhone>();
			foreach (VIPPhone vipPhone in vip.Phones)
			{
				string phone = PhoneValidate(vipPhone.Number);
				vipPhone.Number = phone;
				if (!string.IsNullOrEmpty(phone))
					vipPhones[phone] = vipPhone;
				var vipDataOld = VIPList.Instance.GetVIPByFullPhoneNumber(phone);
				if (vipDataOld != null && vipDataOld.Id != vip.Id) throw new DuplicatePhoneException(string.Format(Localization.DuplicatePhone, phone, vipDataOld.Name));
			}
			vip.Phones = new List<VIPPhone>(vipPhones.Values);
		}

		/// <summary>
		/// Returns the last _patternLength characters, or the whole string when it is no longer
		/// than that.
		/// </summary>
		public static string GetPatternPhone(string _phone, int _patternLength)
		{
			if (_phone == null) return null;
			if (_phone.Length > _patternLength) 
				_phone = _phone.Substring(_phone.Length - _patternLength);
			return _phone;
		}
    }
}
