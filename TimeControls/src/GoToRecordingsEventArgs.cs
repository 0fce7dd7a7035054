/*
 * Carries the operator, time range and optional call of a time-line selection to a handler that
 * opens recordings. Create is the way to fill it, since the setters are private and the implicit
 * constructor leaves every property at its default.
 */
using System;
using Dalc;

namespace TimeControls
{
    public class GoToRecordingsEventArgs : EventArgs
    {
        #region Members

        public Guid OperatorId
        {
            get;
            private set;
        }

        public string OperatorName
        {
            get;
            private set;
        }

        public Guid CallId
        {
            get;
            private set;
        }

        public DateTime StartDate
        {
            get;
            private set;
        }

        public DateTime FinishDate
        {
            get;
            private set;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Requires a selection, but a null call is allowed and yields Guid.Empty for CallId.
        /// FinishDate is the selection start plus its length, so a selection starting at 10:00 with
        /// a 30-minute length finishes at 10:30.
        /// </summary>
        public static GoToRecordingsEventArgs Create(IOperatorTimeLineSelection _selection, IVideoCall _call)
        {
            if (_selection == null)
                throw new ArgumentNullException("_selection");

            return new GoToRecordingsEventArgs()
            {
                OperatorId = _selection.OperatorId,
                OperatorName = _selection.OperatorName,
                StartDate = _selection.DateStart,
                FinishDate = _selection.DateStart + _selection.Length,
                CallId = (_call != null ? _call.CallId : Guid.Empty)
            };
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Lists every property, for logging and debugging.
        /// </summary>
        public override string ToString()
        {
            return string.Format("(GoToRecordingsEventArgs) OperatorId: {0}, OperatorName: {1}, StartDate: {2}, FinishDate: {3}, CallId: {4}", OperatorId, OperatorName, StartDate, FinishDate, CallId);
        }

        #endregion
    }
}
