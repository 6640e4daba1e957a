using System;
using System.Collections.Specialized;

namespace PELMENIX
{
    /// <summary>
    /// The device reached by SMS through a GSM modem on the serial port. Values can only be
    /// written: reads and execute commands fail.
    /// </summary>
    public class SMSProtocol : COMProtocolBase
    {
        /// <summary>
        /// The most characters one message holds.
        /// </summary>
        private const int MaxMessageLength = 160;

        /// <summary>
        /// How long the network may take to accept a message, in milliseconds.
        /// </summary>
        private const int SendTimeout = 60000;

        public string InstallerCodeNumber = "";
        public string DestPhoneNumber = "";

        /// <summary>
        /// AT, then text mode (AT+CMGF=1).
        /// </summary>
        public override bool Open()
        {
            if (OpenPort() && (Request("AT") == "OK") && (Request("AT+CMGF=1") == "OK"))
            {
                return true;
            }
            Close();
            return false;
        }

        public override bool GetVar(string name, out string value)
        {
            value = null;
            return false;
        }

        public override bool GetAllVars(out StringDictionary vars)
        {
            vars = null;
            return false;
        }

        public override bool ExecuteVar(string command, out string result)
        {
            result = null;
            return false;
        }

        public override bool SetVar(string name, string value)
        {
            StringDictionary vars = new StringDictionary();
            vars.Add(name, value);
            return SetVars(vars);
        }

        /// <summary>
        /// Each message is the installer code, then NAME=value lines separated by LF. Pairs that
        /// do not fit in one message go in the next.
        /// </summary>
        public override bool SetVars(StringDictionary vars)
        {
            string message = InstallerCodeNumber;
            foreach (string name in vars.Keys)
            {
                string pair = "\n" + name.ToUpper() + "=" + vars[name];
                if ((message.Length + pair.Length > MaxMessageLength) && (message != InstallerCodeNumber))
                {
                    if (!SendMessage(message))
                    {
                        return false;
                    }
                    message = InstallerCodeNumber;
                }
                message += pair;
            }
            return (message == InstallerCodeNumber) || SendMessage(message);
        }

        /// <summary>
        /// AT+CMGS="phone", wait for the "> " prompt, then the text ended by Ctrl-Z, answered
        /// +CMGS: n and OK.
        /// </summary>
        private bool SendMessage(string text)
        {
            return (Exchange("AT+CMGS=\"" + DestPhoneNumber + "\"\r", AnswerTimeout, "> ") != null) &&
                (Exchange(text + "\x1A", SendTimeout, ComPort.NewLine) ?? "").StartsWith("+CMGS") &&
                (Exchange("", AnswerTimeout, ComPort.NewLine) == "OK");
        }

        public override string ToString()
        {
            return "SMS";
        }
    }
}
