/*
 * Exception raised when a phone number already belongs to another VIP client.
 */
namespace VIPCommon
{
    using System;

    public class DuplicatePhoneException : Exception
    {
		public DuplicatePhoneException()
		{
		}

		public DuplicatePhoneException(string message)
			: base(message)
		{
		}
    }
}
