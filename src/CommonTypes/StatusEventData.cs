namespace IXVEVO.CommonTypes.CSI
{
    using System;

    /// <summary>
    /// The data of a status event: how a piece of work is going, step by step.
    /// </summary>
    public class StatusEventData : EventArgs
    {
        private readonly StatusEventType m_eventType;
        private readonly string m_statusMessage;
        private readonly ReturnStatusType m_currentStatus;
        private readonly bool m_isStepEvent;
        private readonly string m_deviceName;
        private readonly string m_portName;
        private readonly int m_stepIncrement;
        private readonly int m_currentStep;
        private readonly int m_numberOfSteps;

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
        public string StatusMessage
        {
            get { return m_statusMessage; }
        }

        /// <summary>
        /// Accessor for the status of the work.
        /// </summary>
        public ReturnStatusType CurrentStatus
        {
            get { return m_currentStatus; }
        }

        /// <summary>
        /// Accessor telling whether the event is a step of the work rather than a progress tick.
        /// </summary>
        public bool IsStepEvent
        {
            get { return m_isStepEvent; }
        }

        /// <summary>
        /// Accessor for the name of the device the work is for.
        /// </summary>
        public string DeviceName
        {
            get { return m_deviceName; }
        }

        /// <summary>
        /// Accessor for the name of the port the work is for.
        /// </summary>
        public string PortName
        {
            get { return m_portName; }
        }

        /// <summary>
        /// Accessor for how many steps the event moves the work on.
        /// </summary>
        public int StepIncrement
        {
            get { return m_stepIncrement; }
        }

        /// <summary>
        /// Accessor for the step the work is on.
        /// </summary>
        public int CurrentStep
        {
            get { return m_currentStep; }
        }

        /// <summary>
        /// Accessor for the number of steps of the work.
        /// </summary>
        public int NumberOfSteps
        {
            get { return m_numberOfSteps; }
        }
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructs the event data.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="statusMessage">The message that goes with the event.</param>
        /// <param name="currentStatus">The status of the work.</param>
        /// <param name="isStepEvent">True for a step of the work, false for a progress tick.</param>
        /// <param name="deviceName">The name of the device the work is for.</param>
        /// <param name="portName">The name of the port the work is for.</param>
        /// <param name="stepIncrement">How many steps the event moves the work on.</param>
        /// <param name="currentStep">The step the work is on.</param>
        /// <param name="numberOfSteps">The number of steps of the work.</param>
        public StatusEventData(StatusEventType eventType, string statusMessage, ReturnStatusType currentStatus, bool isStepEvent, string deviceName, string portName, int stepIncrement, int currentStep, int numberOfSteps)
        {
            m_eventType = eventType;
            m_statusMessage = statusMessage;
            m_currentStatus = currentStatus;
            m_isStepEvent = isStepEvent;
            m_deviceName = deviceName;
            m_portName = portName;
            m_stepIncrement = stepIncrement;
            m_currentStep = currentStep;
            m_numberOfSteps = numberOfSteps;
        }
        #endregion
    }
}
