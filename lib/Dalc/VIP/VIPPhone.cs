using System;

namespace Dalc.VIP
{
    /// <summary>
    /// Телефон VIP-клиента ([VIP].[VIPPhone])
    /// </summary>
    public class VIPPhone : ICloneable
    {
        public VIPPhone()
            : this(string.Empty, string.Empty)
        {
        }

        public VIPPhone(string _number, string _description)
        {
            Number = _number;
            Description = _description;
        }

        public string Number { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Последние PatternLength символов номера, по которым ищется клиент; заполняется при загрузке из БД
        /// </summary>
        public string NumberCutSearchPattern { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return Number;
        }
    }
}
