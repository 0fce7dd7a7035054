using System;
using System.Collections.Generic;
using Dalc.QM;
using NetUIResources;

namespace QMUI
{
    /// <summary>
    /// The task's call direction for the lists: the checked directions are combined into CallDirection (|=),
    /// the text is the localized names of all the directions it holds, separated by commas.
    /// </summary>
    public class CallDirectionWrapper
    {
        private CallDirection m_CallDirection;
        public CallDirection CallDirection
        {
            get { return m_CallDirection; }
            set { m_CallDirection = value; }
        }

        public CallDirectionWrapper()
        {
        }

        public CallDirectionWrapper(CallDirection direction)
        {
            m_CallDirection = direction;
        }

        public override string ToString()
        {
            List<string> names = new List<string>();
            foreach (CallDirection direction in Enum.GetValues(typeof(CallDirection)))
            {
                if ((m_CallDirection & direction) == direction)
                    names.Add(ResStringLoader.LoadString(string.Format("CallDirection_{0}", direction)));
            }
            return string.Join(", ", names.ToArray());
        }
    }
}
