/*
 * Holds one enum type's name and the list of member descriptions that EnumHelper.GetDescriptors
 * adds one by one.
 */
using System;
using System.Collections.Generic;

namespace EnumDescriptors
{
    public class EnumDescriptor
    {
        public readonly string Name;
        public readonly List<EnumDescriptorValue> Values=new List<EnumDescriptorValue>();
        public EnumDescriptor(Type @enum)
        {
            Name = @enum.Name;
        }
    }
}
