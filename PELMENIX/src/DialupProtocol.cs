using System;

namespace PELMENIX
{
    /// <summary>
    /// The device reached through a modem on the serial port: dial, give the installer code, then
    /// talk as on a cable.
    /// </summary>
    public class DialupProtocol : COMProtocolBase
    {
        /// <summary>
        /// How long the modem may take to connect, in milliseconds.
        /// </summary>
        private const int DialTimeout = 60000;

        public string InstallerCodeNumber = "";
        public string DestPhoneNumber = "";

        /// <summary>
        /// ATZ, ATDT phone -> CONNECT, CODE=installer code -> OK, then the device must tell its
        /// firmware version. Once connected, any failure hangs up.
        /// </summary>
        public override bool Open()
        {
            if (!OpenPort() || (Request("ATZ") != "OK") ||
                (Exchange("ATDT" + DestPhoneNumber + "\r", DialTimeout, ComPort.NewLine) != "CONNECT"))
            {
                ComPort.Close();
                return false;
            }
            if ((Request("CODE=" + InstallerCodeNumber) == "OK") && IsDeviceAnswering())
            {
                return true;
            }
            Close();
            return false;
        }

        /// <summary>
        /// Escapes to the modem's command mode and hangs up before the port closes.
        /// </summary>
        public override void Close()
        {
            if (ComPort.IsOpen)
            {
                Exchange("+++", AnswerTimeout, ComPort.NewLine);
                Request("ATH");
            }
            base.Close();
        }

        public override string ToString()
        {
            return "Dialup";
        }
    }
}
