/*
 * Holds one channel's call state and parses it from a packed text record. Parse reads the fields
 * in the declaration order of StateField. Each field is an 8-digit hex length, one delimiter, the
 * value and another delimiter. Numeric fields are hex too, while RemoteNumber and StationName are
 * taken as text. TryParse wraps Parse and turns any exception into false with a null result.
 * Equals and GetHashCode compare all six properties, so callers can tell when a state has not
 * changed.
 */
using System;
using System.Globalization;
using DomainModel;

namespace ChannelManager
{
    public class SbChannelState
    {
        public static readonly int MinLevel = 0;
        /// <summary>
        /// Level is kept in 0..96 inclusive; a parsed value outside that range is dropped and the
        /// previous value, MinLevel by default, stays.
        /// </summary>
        public static readonly int MaxLevel = 96;
        private int m_level = MinLevel;
        public SbChannelState()
        {
            
        }

        public int Level
        {
            get
            {
                return m_level;
            }

            private set
            {
                if (MinLevel <= value && value <= MaxLevel)
                {
                    m_level = value;
                }
            }
        }

        public bool IsRecording { get; private set; }

        public CallEvent CallEvent { get; private set; }

        public int Duration { get; private set; }

        public string RemoteNumber { get; private set; }

        public string StationName { get; private set; }

        /// <summary>
        /// Null or empty input, a record too short for all six fields, or a non-hex digit all end
        /// in false with _state set to null.
        /// </summary>
        public static bool TryParse(string _value, out SbChannelState _state)
        {
            bool res = true;

            try
            {
                _state = Parse(_value);
            }
            catch
            {
                res = false;
                _state = null;
            }

            return res;
        }

        public static SbChannelState Parse(string _value)
        {
            SbChannelState res = null;

            if (!string.IsNullOrEmpty(_value))
            {
                int pos = 0, length = 0;
                string stringValue = string.Empty;

                res = new SbChannelState();

                // Enum.GetValues returns the members in value order, so the record must list
                // IsRecording, Level, Direction, Duration, RemoteNumber and StationName in that
                // order.
                var states = Enum.GetValues(typeof(StateField));

                foreach (StateField state in states)
                {
                    stringValue = _value.Substring(pos, 8);
                    // Example: the header "0000000C" gives length 12, and the value starts 9
                    // characters later, after the header and one delimiter, whatever character
                    // that delimiter is.
                    length = Int32.Parse(stringValue, NumberStyles.HexNumber);
                    if (length>0)
                    {
                        stringValue = _value.Substring(pos + 9, length);

                        // Note: "+ 9" - 8 symbols representing length + 1 delimeter. 
                        // "+ length" - length of current value
                        // "+ 1" - 1 delimeter 
                        pos += 9 + length + 1;
                    }
                    else
                    {
                        // An empty field still has both delimiters, so the header "00000000" moves
                        // pos by 8 + 2 = 10 and the property keeps its default.
                        stringValue = string.Empty;
                        pos += 10;
                    }
                    
                    if (!string.IsNullOrEmpty(stringValue))
                    {
                        switch (state)
                        {
                            case StateField.Direction:
                                // Direction is stored as a CallEvent from its hex number; the
                                // value is not checked against the enum's members.
                                res.CallEvent = (CallEvent)Int32.Parse(stringValue, NumberStyles.HexNumber);
                                break;

                            case StateField.Duration:
                                res.Duration = Int32.Parse(stringValue, NumberStyles.HexNumber);
                                break;

                            case StateField.IsRecording:
                                // Only exactly 1 counts as recording; "0", "2" or any other number
                                // gives false.
                                res.IsRecording = Int32.Parse(stringValue, NumberStyles.HexNumber) == 1;
                                break;

                            case StateField.Level:
                                // Example: "60" is hex 96, the top of the range, and is kept; "61"
                                // (97) is ignored by the setter.
                                res.Level = Int32.Parse(stringValue, NumberStyles.HexNumber);
                                break;

                            case StateField.RemoteNumber:
                                res.RemoteNumber = stringValue;
                                break;

                            case StateField.StationName:
                                res.StationName = stringValue;
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            else
            {
                // Null and empty input are both rejected here; TryParse turns this into false.
                throw new ArgumentNullException("_value");
            }

            return res;
        }

        public override bool Equals(object obj)
        {
            SbChannelState other = obj as SbChannelState;

            bool res = obj is SbChannelState;
            if (res)
            {
                // Strings are compared with ==, so by value; null and empty count as different.
                res = IsRecording == other.IsRecording
                      && Level == other.Level
                      && CallEvent == other.CallEvent
                      && Duration == other.Duration
                      && RemoteNumber == other.RemoteNumber
                      && StationName == other.StationName;
            }

            return res;
        }

        public override int GetHashCode()
        {
            // Null strings hash like empty ones; equal objects still get equal hashes, so this
            // stays consistent with Equals.
            return IsRecording.GetHashCode()
                   ^ Level.GetHashCode()
                   ^ CallEvent.GetHashCode()
                   ^ Duration.GetHashCode()
                   ^ (RemoteNumber ?? string.Empty).GetHashCode()
                   ^ (StationName ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("SbChannelState: IsRecording - {0}, Level - {1}, CallEvent - {2}, Duration - {3}, RemoteNumber - '{4}', StationName - '{5}'",
                IsRecording, Level, CallEvent, Duration, RemoteNumber, StationName);
        }

        private enum StateField
        {
            IsRecording,
            Level,
            Direction,
            Duration,
            RemoteNumber,
            StationName
        }
    }
}
