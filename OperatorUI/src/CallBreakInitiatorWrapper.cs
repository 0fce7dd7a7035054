/*
 * Wraps a call break initiator so list controls show its localized name, loaded from the resource
 * key "CallBreakInitiator_" followed by the value's text.
 */
using Dalc;

namespace OperatorUI
{
    public class CallBreakInitiatorWrapper
    {
        public CallBase.CallBreakInitiator Value;

        public CallBreakInitiatorWrapper(CallBase.CallBreakInitiator _value)
        {
            this.Value = _value;
        }

        public override string ToString()
        {
            return NetUIResources.ResStringLoader.LoadString("CallBreakInitiator_" + Value.ToString());
        }
    }
}
