/*
 * Gives each distinct codec a stable, zero-based index in insertion order. Callers can map that
 * index back to the codec, or look the index up from the codec's Value or DisplayValue text.
 * AddCodec is the only way entries are added; GetValues runs it over an array and returns the
 * indices boxed as objects.
 */
using System.Collections;

namespace GatewayGUI
{
    public class DefinedCodecIndexedList
    {
        Hashtable m_Table = new Hashtable();
        Hashtable m_TableDisplay = new Hashtable();
        ArrayList m_List = new ArrayList();

        public DefinedCodecIndexedList()
        {
        }

        public DefinedCodec this[int index]
        {
            get
            {
                if (index >= 0 && index < m_List.Count)
                    return (DefinedCodec)m_List[index];
                // Out-of-range indices, including the -1 returned by the lookups below, yield
                // DefinedCodec.Empty instead of throwing.
                return DefinedCodec.Empty;
            }
        }

        public int AddCodec(DefinedCodec codec)
        {
            object objResult = m_Table[codec.Value];
            if (objResult != null)
                return (int)objResult;

            int index = m_List.Count;
            // Deduplication is by Value only. A new Value whose DisplayValue is already present
            // makes this Add throw before either of the other collections changes.
            m_TableDisplay.Add(codec.DisplayValue, index);
            m_Table.Add(codec.Value, index);
            m_List.Add(codec);

            return index;
        }

        public object[] GetValues(DefinedCodec[] codecs)
        {
            object[] result = new object[codecs.Length];
            for (int i = 0; i < codecs.Length; ++i)
            {
                result[i] = AddCodec(codecs[i]);
            }
            return result;
        }

        public int IndexOfValue(string text)
        {
            if (m_Table.ContainsKey(text))
                return (int)m_Table[text];

            return -1;
        }

        public int IndexOfDisplayValue(string text)
        {
            if (m_TableDisplay.ContainsKey(text))
                return (int)m_TableDisplay[text];

            return -1;
        }
    }
}
