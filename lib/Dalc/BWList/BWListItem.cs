namespace Dalc
{
    /// <summary>
    /// Which list a phone mask belongs to
    /// </summary>
    public enum PhoneNumList
    {
        White = 0,
        Black = 1
    }

    /// <summary>
    /// A phone mask of a black/white list: digits, '?' for one digit, any other sign for any character
    /// </summary>
    public class BWListItem
    {
        public BWListItem()
        {
        }

        public BWListItem(string _phoneMask, PhoneNumList _listType)
        {
            PhoneMask = _phoneMask;
            ListType = _listType;
        }

        public string PhoneMask { get; set; }

        public PhoneNumList ListType { get; set; }
    }
}
