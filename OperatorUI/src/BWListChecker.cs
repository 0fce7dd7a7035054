/*
 * Converts each BWListItem's phone mask into a regular expression and pairs it with that item's
 * list type, at the same index as a copy of the original items.
 */
using System;
using System.Text.RegularExpressions;
using RALMEFEN.Utils;
using Dalc;

namespace OperatorUI
{
	public struct BWListRegexItem
	{
		public readonly PhoneNumList ListType;
		
		public readonly Regex PhoneRegex;
		public BWListRegexItem(Regex _phoneRegex, PhoneNumList _list)
		{
			ListType = _list;
			PhoneRegex = _phoneRegex;
		}
	}
	public class BWListChecker
	{
		private BWListRegexItem[] m_subscriberRegexList;
		private BWListItem[] m_subscriberMaskList;
	
		/// <summary>
		/// The list must not be null; an empty list gives empty arrays.
		/// </summary>
		public BWListChecker(BWListItem[] _subscriberList)
		{
			m_subscriberRegexList = new BWListRegexItem[_subscriberList.Length];
			m_subscriberMaskList = new BWListItem[_subscriberList.Length];
			_subscriberList.CopyTo(m_subscriberMaskList, 0);
			for (int i = 0; i < _subscriberList.Length; i++)
			{
				m_subscriberRegexList[i] = new BWListRegexItem(MaskToRegex(_subscriberList[i].PhoneMask), _subscriberList[i].ListType);
			}
		}
		
		/// <summary>
		/// Digits stay literal, '?' matches exactly one digit and any other character matches any
		/// single character, so "12?*" becomes "12[0-9]{1}.".
		/// </summary>
		private Regex MaskToRegex(string _mask)
		{
			System.Text.StringBuilder sbr = new System.Text.StringBuilder(20);
			foreach (char _letter in _mask.ToCharArray())
			{
				if (Char.IsDigit(_letter))
				{
					sbr.Append(_letter);
				}
				else if (_letter == '?')
				{
					sbr.Append("[0-9]{1}");
				}
				else
				{
					sbr.Append('.');
				}
			}
			return new Regex(sbr.ToString());
		}
	}
}
