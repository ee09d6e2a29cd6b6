namespace IXVEVO.CommonTypes.CSI
{
    using System;

    /// <summary>
    /// The data of an event that starts or ends a piece of work.
    /// </summary>
    public class CompletionEventData : EventArgs
    {
        private readonly StatusEventType m_eventType;
        private readonly string m_completionEventMessage;

        #region Public Properties

        /// <summary>
        /// Accessor for the event type.
        /// </summary>
        public StatusEventType EventType
        {
            get { return m_eventType; }
        }

        /// <summary>
        /// Accessor for the message that goes with the event.
        /// </summary>
        public string CompletionEventMessage
        {
            get { return m_completionEventMessage; }
        }
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructs the event data.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="completionEventMessage">The message that goes with the event.</param>
        public CompletionEventData(StatusEventType eventType, string completionEventMessage)
        {
            m_eventType = eventType;
            m_completionEventMessage = completionEventMessage;
        }
        #endregion
    }
}
