using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalc.VIP
{
    /// <summary>
    /// VIP-клиент ([VIP].[VIP]) и его телефоны
    /// </summary>
    public class VIPInfo : ICloneable
    {
        public VIPInfo()
        {
            IsActual = true;
            Phones = new List<VIPPhone>();
        }

        /// <summary>
        /// Guid.Empty - клиент еще не сохранен
        /// </summary>
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Company { get; set; }
        public string Position { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// false - клиент удален
        /// </summary>
        public bool IsActual { get; set; }
        public List<VIPPhone> Phones { get; set; }

        /// <summary>
        /// Первый телефон клиента (колонка списка)
        /// </summary>
        public string FirstPhone
        {
            get
            {
                var phone = Phones == null ? null : Phones.FirstOrDefault();
                return phone == null ? string.Empty : phone.Number;
            }
        }

        public bool HasComments
        {
            get { return !string.IsNullOrWhiteSpace(Comments); }
        }

        /// <summary>
        /// Копия клиента вместе с копиями его телефонов
        /// </summary>
        public object Clone()
        {
            var clone = (VIPInfo)MemberwiseClone();
            clone.Phones = Phones == null ? null : Phones.Select(x => (VIPPhone)x.Clone()).ToList();
            return clone;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
