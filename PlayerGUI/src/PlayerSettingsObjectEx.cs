/*
 * Re-declares StartTimeShift and OscillogramShowTextLabels with Browsable(false), hiding them from
 * the grid while the other player settings stay visible. The new members have their own backing
 * fields and are not virtual. As a result, inherited methods such as Apply, Save and
 * OnSettingsChanged keep reading and writing the base versions.
 */
using System.ComponentModel;
using PropertyGridUtils;

namespace PlayerGUI
{
    /// <summary>
    /// Класс скрывает из PropertyGrid свойства StartTimeShift и OscillogramShowTextLabels
    /// класса PlayerSettingsObject
    /// </summary>
    public class PlayerSettingsObjectEx : PlayerSettingsObject
    {

        /// <summary>
        /// Separate from the base class field of the same name; only this class's StartTimeShift
        /// uses it.
        /// </summary>
        private int _StartTimeShift;
        private int m_previousStartTimeShift;

        private BoolValues _OscillogramShowTextLabels = PropertyGridUtils.BoolValues.True;


        public PlayerSettingsObjectEx(PlayerWrapper playerWrapper)
            : base(playerWrapper)
        {
        }

        [Browsable(false)]
        public int StartTimeShift {
            get
            {
                return _StartTimeShift;
            }
            set
            {
                if (_StartTimeShift != value)
                {
                    m_previousStartTimeShift = _StartTimeShift;
                    _StartTimeShift = value;
                    Modified = true;
                }
            }
        }


        [Browsable(false)]
        public BoolValues OscillogramShowTextLabels
        {
            get
            {
                return _OscillogramShowTextLabels;
            }
            set
            {
                if (_OscillogramShowTextLabels != value)
                {
                    _OscillogramShowTextLabels = value;
                    Modified = true;
                }
            }
        }


    }  // class PlayerSettingsObjectEx :PlayerSettingsObject
}
