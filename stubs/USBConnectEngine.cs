// Stand-in for the printer SDK's USB engine, which can't be had here: a folder stands for the USB
// bus, and each file in it is a printer plugged in.
namespace IXVEVO.ConnectManager.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.ConnectManager.CSI;

    /// <summary>
    /// Watches a folder for printers plugged in and makes a USB port, its end point, for each.
    /// </summary>
    public class USBConnectEngine : IUSBConnectEngine
    {
        private readonly string m_busFolder;
        private readonly object m_lock = new object();
        private readonly Dictionary<string, string> m_endPoints = new Dictionary<string, string>();
        private HashSet<string> m_pluggedIn = new HashSet<string>();
        private Thread m_watchThread;
        private bool m_pnpSuppressed;
        private int m_portsMade;
        private int m_threadTimeoutSeconds;
        private int m_numberOfSteps = 3;
        private string m_currentPrinterPortName;

        #region Public Properties

        /// <summary>
        /// Accessor for the name of the USB port of the printer last connected.
        /// </summary>
        public string CurrentPrinterPortName
        {
            get { return m_currentPrinterPortName; }
            set { m_currentPrinterPortName = value; }
        }

        /// <summary>
        /// Accessor for how long the plug and play watch runs, in seconds.
        /// </summary>
        public int ThreadTimeoutSeconds
        {
            get { return m_threadTimeoutSeconds; }
            set { m_threadTimeoutSeconds = value; }
        }

        /// <summary>
        /// Accessor for the number of steps that making an end point reports; three unless set.
        /// </summary>
        public int NumberOfSteps
        {
            get { return m_numberOfSteps; }
            set { m_numberOfSteps = value; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Tells whether a printer is plugged in: the folder holds a file.
        /// </summary>
        /// <returns>True if supported device is connected, false if not.</returns>
        public bool IsSupportedDeviceConnectedOnUSB()
        {
            return Directory.GetFiles(m_busFolder).Length > 0;
        }

        /// <summary>
        /// Holds off the system's plug and play; Error when it is already held off.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType SuppressPnP()
        {
            if (m_pnpSuppressed)
            {
                return ReturnStatusType.Error;
            }

            m_pnpSuppressed = true;
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Gives plug and play back to the system; Error when it is not held off.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType UnsuppressPnP()
        {
            if (!m_pnpSuppressed)
            {
                return ReturnStatusType.Error;
            }

            m_pnpSuppressed = false;
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Starts a background watch of the folder; Error when already listening.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType ListenForPnPEvents()
        {
            lock (m_lock)
            {
                if (m_watchThread != null)
                {
                    return ReturnStatusType.Error;
                }

                m_pluggedIn = new HashSet<string>(Directory.GetFiles(m_busFolder));
                m_watchThread = new Thread(Watch);
                m_watchThread.IsBackground = true;
                m_watchThread.Start();
            }

            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Stops the watch; Error when not listening.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType StopListeningForPnPEvents()
        {
            lock (m_lock)
            {
                if (m_watchThread == null)
                {
                    return ReturnStatusType.Error;
                }

                m_watchThread = null;
            }

            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Drops all the end points made.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType RemoveAllUSBEndPoints()
        {
            lock (m_lock)
            {
                m_endPoints.Clear();
                m_currentPrinterPortName = null;
            }

            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Drops the end points whose printer has left the folder.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType RemovePrintEndPointsForSmartInstall()
        {
            lock (m_lock)
            {
                foreach (string port in new List<string>(m_endPoints.Keys))
                {
                    if (!File.Exists(m_endPoints[port]))
                    {
                        m_endPoints.Remove(port);
                    }
                }
            }

            return ReturnStatusType.Success;
        }

        /// <summary>
        /// The stand-in has no SOWIO stack of its own to drop.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType RemoveUsbSowIo()
        {
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Stops the watch.
        /// </summary>
        public void Cancel()
        {
            lock (m_lock)
            {
                m_watchThread = null;
            }
        }

        /// <summary>
        /// Raised with a CompletionEventData when a printer is plugged in.
        /// </summary>
        public event EventHandler PnPConnectStart;

        /// <summary>
        /// Raised with a StatusEventData for each step of making the end point.
        /// </summary>
        public event EventHandler StatusEvent;

        /// <summary>
        /// Raised with a CompletionEventData when the connect ends, or the watch times out.
        /// </summary>
        public event EventHandler PnPConnectComplete;

        /// <summary>
        /// Raised with a CompletionEventData when a printer is unplugged.
        /// </summary>
        public event EventHandler PnPDisconnect;
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Looks at the folder every tenth of a second until the watch is stopped or times out.
        /// </summary>
        private void Watch()
        {
            Stopwatch elapsed = Stopwatch.StartNew();
            bool connected = false;

            while (true)
            {
                Thread.Sleep(100);

                lock (m_lock)
                {
                    if (m_watchThread != Thread.CurrentThread)
                    {
                        return;
                    }

                    HashSet<string> files = new HashSet<string>(Directory.GetFiles(m_busFolder));

                    foreach (string file in files)
                    {
                        if (m_pluggedIn.Add(file))
                        {
                            connected = true;
                            Connect(file);
                        }
                    }

                    foreach (string file in new List<string>(m_pluggedIn))
                    {
                        if (!files.Contains(file))
                        {
                            m_pluggedIn.Remove(file);
                            Raise(PnPDisconnect, new CompletionEventData(StatusEventType.STATUS_EVENT_TYPE_WORK_COMPLETE, Path.GetFileName(file)));
                        }
                    }

                    if (elapsed.Elapsed.TotalSeconds >= m_threadTimeoutSeconds)
                    {
                        m_watchThread = null;

                        if (!connected)
                        {
                            Raise(PnPConnectComplete, new CompletionEventData(StatusEventType.STATUS_EVENT_TYPE_WORK_REMAINING, "No printer was plugged in."));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the end point of a printer plugged in, raising the events of the connect.
        /// </summary>
        /// <param name="file">The file that stands for the printer.</param>
        private void Connect(string file)
        {
            string deviceName = Path.GetFileName(file);
            Raise(PnPConnectStart, new CompletionEventData(StatusEventType.STATUS_EVENT_TYPE_WORK_REMAINING, deviceName));

            for (int step = 1; step <= m_numberOfSteps; step++)
            {
                Raise(StatusEvent, new StatusEventData(StatusEventType.STATUS_EVENT_TYPE_WORK_COMPLETE, "Making the end point.", ReturnStatusType.Success, true, deviceName, string.Empty, 1, step, m_numberOfSteps));
            }

            m_portsMade++;
            m_currentPrinterPortName = "USB" + m_portsMade.ToString("000");
            m_endPoints[m_currentPrinterPortName] = file;
            Raise(PnPConnectComplete, new CompletionEventData(StatusEventType.STATUS_EVENT_TYPE_WORK_COMPLETE, m_currentPrinterPortName));
        }

        /// <summary>
        /// Raises an event with the engine as its sender.
        /// </summary>
        /// <param name="handler">The event's handlers.</param>
        /// <param name="eventData">The event data.</param>
        private void Raise(EventHandler handler, EventArgs eventData)
        {
            if (handler != null)
            {
                handler(this, eventData);
            }
        }
        #endregion Private Methods

        #region Constructor

        /// <summary>
        /// Constructs the engine on the folder that stands for the USB bus.
        /// </summary>
        /// <param name="busFolder">The folder whose files are the printers plugged in.</param>
        public USBConnectEngine(string busFolder)
        {
            m_busFolder = busFolder;
        }
        #endregion
    }
}
