/*
 * Binds one typed source to an optional operator and a screen state, so callers can treat every
 * channel kind through IActiveChannel. SetState stores the screen, and GetScreen later fills in
 * whatever it still lacks from this channel. Equality and hashing use only the source Id, so
 * channels built around the same source count as the same channel.
 */
using System;
using DomainModel;

namespace ChannelManager
{
    public abstract class ActiveChannel<T> : IActiveChannel
        where T : Source
    {
        #region Fields

        /// <summary>
        /// Stays null until SetState is called, and GetScreen returns that null unchanged.
        /// </summary>
        private ScreenChannel m_innerState;

        #endregion

        #region Properties

        DomainModel.Source IActiveChannel.Source
        {
            // To be able to treat all ActiveChannel types simply as IAciveChannel
            get { return Source; }
        }

        public T Source { get; private set; }

        public DomainModel.Operator Operator { get; set; }

        protected ScreenChannel InnerState
        {
            get { return m_innerState; }
            set { m_innerState = value; }
        }

        #endregion

        #region .ctor

        /// <summary>
        /// A null source throws ArgumentNullException, so every constructed channel has a Source,
        /// which GetHashCode and Equals rely on.
        /// </summary>
        public ActiveChannel(T _source)
        {
            Source = _source;

            if (null == _source)
            {
                throw new ArgumentNullException("_source");
            }
        }

        #endregion

        #region Public

        public void SetState(ScreenChannel _state)
        {
            InnerState = _state;
        }

        /// <summary>
        /// The operator is copied in only while the screen has none. After the first call fills it,
        /// later changes to Operator do not reach the screen. The source type is stamped on every
        /// call.
        /// </summary>
        public ScreenChannel GetScreen()
        {
            if (null != InnerState)
            {
                if (null == InnerState.Operator)
                {
                    if (null != Operator)
                    {
                        InnerState.Operator = new ScreenOperator(Operator);
                    }
                    else
                    {
                        // With no operator assigned, the screen gets ScreenOperator.Void instead
                        // of staying null.
                        InnerState.Operator = ScreenOperator.Void;
                    }
                }

                InnerState.SetType(Source.Type);
            }

            return InnerState;
        }

        public override int GetHashCode()
        {
            return Source.Id.GetHashCode();
        }

        /// <summary>
        /// Compares against any IActiveChannel, not just this generic type, so two kinds of channel
        /// whose sources share an Id are equal. This matches GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as IActiveChannel;
            var equal = null != other;

            if (equal)
            {
                equal = other.Source.Id == Source.Id;
            }

            return equal;
        }

        #endregion
    }
}
