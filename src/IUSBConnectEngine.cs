namespace IXVEVO.ConnectManager.CSI
{
    using System;
    using IXVEVO.CommonTypes.CSI;

    /// <summary>
    /// The printer SDK's USB engine: watches for a printer plugged in on USB and makes its end
    /// point.
    /// </summary>
    public interface IUSBConnectEngine
    {
        #region Properties

        /// <summary>
        /// The name of the USB port of the printer last connected.
        /// </summary>
        string CurrentPrinterPortName
        {
            get;
            set;
        }

        /// <summary>
        /// How long the plug and play watch runs, in seconds.
        /// </summary>
        int ThreadTimeoutSeconds
        {
            get;
            set;
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Determines if a supported device is connected on USB.
        /// </summary>
        /// <returns>True if supported device is connected, false if not.</returns>
        bool IsSupportedDeviceConnectedOnUSB();

        /// <summary>
        /// Holds off the system's own plug and play.
        /// </summary>
        /// <returns>Status of the function.</returns>
        ReturnStatusType SuppressPnP();

        /// <summary>
        /// Gives plug and play back to the system.
        /// </summary>
        /// <returns>Status of the function.</returns>
        ReturnStatusType UnsuppressPnP();

        /// <summary>
        /// Starts watching for plug and play events.
        /// </summary>
        /// <returns>Status of the function.</returns>
        ReturnStatusType ListenForPnPEvents();

        /// <summary>
        /// Stops watching for plug and play events.
        /// </summary>
        /// <returns>Status of the function.</returns>
        ReturnStatusType StopListeningForPnPEvents();

        /// <summary>
        /// Removes all the USB end points.
        /// </summary>
        /// <returns>Status of the function.</returns>
        ReturnStatusType RemoveAllUSBEndPoints();

        /// <summary>
        /// Removes the print end points left after the SmartInstall stage.
        /// </summary>
        /// <returns>Status of the function.</returns>
        ReturnStatusType RemovePrintEndPointsForSmartInstall();

        /// <summary>
        /// Removes the USB Root Hub SOWIO stack.
        /// </summary>
        /// <returns>Status of the function.</returns>
        ReturnStatusType RemoveUsbSowIo();

        /// <summary>
        /// Stops whatever is running.
        /// </summary>
        void Cancel();
        #endregion Methods

        #region Events

        /// <summary>
        /// Raised with a CompletionEventData when a printer is plugged in.
        /// </summary>
        event EventHandler PnPConnectStart;

        /// <summary>
        /// Raised with a StatusEventData for each step of the connect.
        /// </summary>
        event EventHandler StatusEvent;

        /// <summary>
        /// Raised with a CompletionEventData when the connect ends.
        /// </summary>
        event EventHandler PnPConnectComplete;

        /// <summary>
        /// Raised with a CompletionEventData when a printer is unplugged.
        /// </summary>
        event EventHandler PnPDisconnect;
        #endregion Events
    }
}
