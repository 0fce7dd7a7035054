using System;

namespace Dalc
{
    /// <summary>
    /// Оператор ([dbo].[Operator])
    /// </summary>
    [Serializable]
    public partial class CTIOperator
    {
        public Guid ID;
        public string OperatorNameEx;
        public string MailAddress;
        public bool IsSupervisor;
        public bool IsActual = true;
        /// <summary>
        /// Адрес телефона оператора ([dbo].[Phone].[Address]; null, если телефона нет)
        /// </summary>
        public string PhoneAddress;
        /// <summary>
        /// Первая группа оператора (null, если он ни в одной группе)
        /// </summary>
        public CTIGroup Group;

        public override string ToString()
        {
            return OperatorNameEx;
        }
    }
}
