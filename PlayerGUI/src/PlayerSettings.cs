/*
 * Base for player settings objects shown through a PropDispNameWrapper in a PropertyGrid. It
 * tracks whether the settings are modified and raises OnModified. Subclasses react to changes in
 * OnSettingsChanged and commit them in Apply. ProcessOnSettingsChanged decides whether
 * OnSettingsChanged set Modified; if it did, it refreshes the wrapper's type descriptor and clears
 * the flag, and if not, it restores the earlier flag.
 */
using System.ComponentModel;

using RALMEFEN.Utils;
using PlayerGUI;
using PropertyGridUtils;


namespace PlayerGUI
{
    public abstract class PlayerSettings
    {
        #region Construction    

        protected PlayerSettings(PlayerWrapper _playerWrapper)
        {
            _PlayerWrapper = _playerWrapper;
        }

        #endregion

        #region Attributes

        private bool _Modified;
        private PropDispNameWrapper _Wrapper;
        protected PlayerWrapper _PlayerWrapper;

        #endregion

        #region Properties

        [Browsable(false)]
        internal bool Modified
        {
            get { return _Modified; }
            // OnModified fires with the current flag on every assignment, including false and
            // unchanged values.
            set
            {
                if (_Modified != value)
                {
                    _Modified = value;
                }

                // Подписчики должны обработать событие в любом случае, иначе может возникнуть ошибка - 
                // подписчик пытается подписаться на событие, подписчик уже есть
                if (OnModified != null)
                {
                    OnModified(_Modified);
                }
            }
        }

        [Browsable(false)]
        public bool IsModified
        {
            get { return _Modified; }
        }

        [Browsable(false)]
        public PropDispNameWrapper Wrapper
        {
            get { return _Wrapper; }

            // Replacing the wrapper raises OnModified(true) but leaves the stored flag unchanged.
            set
            {
                _Wrapper = value;

                if (OnModified != null)
                {
                    OnModified(true);
                }
            }
        }

        #endregion

        #region Basic methods

        /// <summary>
        /// The base version only clears the flag, which raises OnModified(false).
        /// </summary>
        internal virtual void Apply()
        {
            Modified = false;
        }

        #endregion

        #region Notify processing

        public delegate void delegateOnModified(bool modified);
        public event delegateOnModified OnModified;

        protected virtual void OnSettingsChanged() { }

        /// <summary>
        /// Clearing the backing field first means Modified reads true afterwards only if
        /// OnSettingsChanged set it. In that case the descriptor is refreshed and Modified = false
        /// raises OnModified(false). Otherwise the old value is restored through the field, so no
        /// event fires.
        /// </summary>
        internal void ProcessOnSettingsChanged()
        {
            bool oldModified = Modified;

            _Modified = false;

            OnSettingsChanged();

            if (Modified)
            {
                TypeDescriptor.Refresh(Wrapper);
                Modified = false;
                return;
            }

            _Modified = oldModified;
        }

        /// <summary>
        /// Обновить параметры в PropertyGrid. Необходимо для динамического обновлени
        /// параметров, выставленных без участия PropertyGrid.
        /// </summary>
        public void Refresh()
        {
            // Unlike ProcessOnSettingsChanged, this refreshes and clears the flag whether or not
            // OnSettingsChanged changed anything.
            OnSettingsChanged();
            TypeDescriptor.Refresh(Wrapper);
            Modified = false;
        }
        #endregion
    }
}
