using System;

namespace PELMENIX
{
    /// <summary>
    /// The device on a serial cable.
    /// </summary>
    public class DirectProtocol : COMProtocolBase
    {
        /// <summary>
        /// Opens the port; the device must then tell its firmware version.
        /// </summary>
        public override bool Open()
        {
            if (OpenPort() && IsDeviceAnswering())
            {
                return true;
            }
            Close();
            return false;
        }

        public override string ToString()
        {
            return "Direct";
        }
    }
}
