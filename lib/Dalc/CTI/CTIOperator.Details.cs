using System;

namespace Dalc
{
    public partial class CTIOperator
    {
        /// <summary>
        /// Идентификатор оператора в CTI (у операторов, заведенных в консоли, - строка Guid)
        /// </summary>
        public string CTI_ID;
        public string FirstName;
        public string LastName;
        public DateTime DateHire;
        /// <summary>
        /// Телефон оператора (Guid.Empty, если телефона нет)
        /// </summary>
        public Guid PhoneID;
        /// <summary>
        /// Логин оператора (адрес его рабочего места)
        /// </summary>
        public string OperatorAddress;
        /// <summary>
        /// Номер телефона оператора ([dbo].[Phone].[Number])
        /// </summary>
        public string PhoneNumber;
        /// <summary>
        /// Адрес рабочего места оператора: компьютер его телефона, иначе его логин
        /// </summary>
        public string ResolvedOperatorAddress;

        public string OperatorName
        {
            get { return OperatorNameEx; }
            set { OperatorNameEx = value; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as CTIOperator;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
