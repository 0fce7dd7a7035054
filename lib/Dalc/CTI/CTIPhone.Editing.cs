using System;

namespace Dalc
{
    public partial class CTIPhone
    {
        /// <summary>
        /// Компьютер оператора, работающего с этим телефоном
        /// </summary>
        public string OperatorAddress { get; set; }
        /// <summary>
        /// Телефон можно удалить: он не назначен ни одному оператору
        /// </summary>
        public bool bCanDelete = true;

        public CTIPhone()
        {
        }

        public CTIPhone(string _phoneNumber, string _phoneAddress, string _operatorAddress)
            : this(Guid.NewGuid(), _phoneNumber, _phoneAddress, _operatorAddress)
        {
        }

        public CTIPhone(Guid _id, string _phoneNumber, string _phoneAddress, string _operatorAddress)
        {
            ID = _id;
            PhoneNumber = _phoneNumber;
            PhoneAddress = _phoneAddress;
            OperatorAddress = _operatorAddress;
        }
    }
}
