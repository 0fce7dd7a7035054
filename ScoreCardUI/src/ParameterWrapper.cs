/*
 * Presents a block parameter as flat, editable properties: the type and weight read and write
 * straight through to the wrapped object, while the values are joined into one display string.
 */
using System.Text;

namespace ScoreCardUI
{
    class ParameterWrapper
    {
        /// <summary>
        /// Browsable(false) keeps the wrapped object itself out of property grids, so only the flat
        /// properties below are shown.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Dalc.Score.BlockParameter BlockParameter { get; set; }

        public ParameterWrapper(Dalc.Score.BlockParameter blockParameter)
        {
            BlockParameter = blockParameter;
        }

        public Dalc.Score.BlockParameterType ParameterType
        {
            get { return BlockParameter.ParameterType; }
            set { BlockParameter.ParameterType = value; }
        }

        public int Weight
        {
            get { return BlockParameter.Weight; }
            set { BlockParameter.Weight = value; }
        }

        public string ParameterValues
        {
            get
            {
                // A null list gives an empty string, the same result an empty list gives.
                if (BlockParameter.ParameterValues == null)
                {
                    return "";
                }

                StringBuilder builder = new StringBuilder();
                foreach (Dalc.Score.BlockParameterValue bpv in BlockParameter.ParameterValues)
                {
                    // Only the first entry gets no leading separator, so two values give "A (1), B
                    // (2)".
                    if (builder.Length == 0)
                    {
                        builder.AppendFormat("{0} ({1})", bpv, bpv.Value);
                    }
                    else
                    {
                        builder.AppendFormat(", {0} ({1})", bpv, bpv.Value);
                    }
                }
                return builder.ToString();
            }
            set
            {
                
            }
        }
    }
}
