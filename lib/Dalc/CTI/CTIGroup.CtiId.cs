namespace Dalc
{
    public partial class CTIGroup
    {
        /// <summary>
        /// Идентификатор группы в CTI (у групп, заведенных в консоли, - строка Guid)
        /// </summary>
        public string CTI_ID;
    }
}
