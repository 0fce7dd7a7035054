namespace Dalc
{
    /// <summary>
    /// A condition of the per-channel black/white filter (UCBWFilter): a phone mask, its direction and list
    /// </summary>
    public class BWItem
    {
        public string PhoneNumber { get; set; }

        public bool TypeIncoming { get; set; }

        public string PhoneAddress { get; set; }

        public bool TypeWhite { get; set; }

        /// <summary>
        /// The condition is on a phone number
        /// </summary>
        public bool TypePhone { get; set; }
    }
}
