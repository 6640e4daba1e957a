using System;
using System.Collections.Specialized;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using log4net;

namespace PELMENIX
{
    /// <summary>
    /// A device link over a serial port (9600 8N1). Each request is one line ending CR, each answer
    /// one line ending CR LF. Names go out upper-cased, since StringDictionary keeps its keys in
    /// lower case.
    /// </summary>
    public abstract class COMProtocolBase : IProtocol
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// How long an answer may take before the line counts as dead, in milliseconds.
        /// </summary>
        protected const int AnswerTimeout = 3000;

        /// <summary>
        /// The serial port. Its name is set by the connection tool strip.
        /// </summary>
        public SerialPort ComPort = new SerialPort("COM1", 9600, Parity.None, 8, StopBits.One);

        private bool suspended = false;

        protected COMProtocolBase()
        {
            ComPort.NewLine = "\r\n";
            ComPort.ReadTimeout = AnswerTimeout;
            ComPort.WriteTimeout = AnswerTimeout;
            // One byte a character, so accented text reaches the device.
            ComPort.Encoding = Encoding.GetEncoding("ISO-8859-1");
        }

        public abstract bool Open();

        public virtual void Close()
        {
            ComPort.Close();
        }

        public bool IsOpen()
        {
            return ComPort.IsOpen;
        }

        /// <summary>
        /// NAME? is answered NAME=value.
        /// </summary>
        public virtual bool GetVar(string name, out string value)
        {
            value = null;
            string answer = Request(name.ToUpper() + "?");
            if ((answer == null) || !answer.StartsWith(name.ToUpper() + "="))
            {
                return false;
            }
            value = answer.Substring(name.Length + 1);
            return true;
        }

        /// <summary>
        /// NAME=value is answered OK.
        /// </summary>
        public virtual bool SetVar(string name, string value)
        {
            return (Request(name.ToUpper() + "=" + value) == "OK");
        }

        /// <summary>
        /// Sends the values one by one and stops at the first the device refuses.
        /// </summary>
        public virtual bool SetVars(StringDictionary vars)
        {
            foreach (string name in vars.Keys)
            {
                if (!SetVar(name, vars[name]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ALL? is answered by one NAME=value line per variable, then OK.
        /// </summary>
        public virtual bool GetAllVars(out StringDictionary vars)
        {
            vars = new StringDictionary();
            string answer = Request("ALL?");
            while ((answer != null) && (answer != "OK") && (answer != "ERROR"))
            {
                int pos = answer.IndexOf('=');
                if (pos > 0)
                {
                    vars[answer.Substring(0, pos)] = answer.Substring(pos + 1);
                }
                answer = Exchange("", AnswerTimeout, ComPort.NewLine);
            }
            return (answer == "OK");
        }

        /// <summary>
        /// The command goes as is and is answered NAME=result or OK. The result is the text after
        /// the first '=', or the whole answer.
        /// </summary>
        public virtual bool ExecuteVar(string command, out string result)
        {
            result = Request(command);
            if ((result == null) || (result == "ERROR"))
            {
                return false;
            }
            result = result.Substring(result.IndexOf('=') + 1);
            return true;
        }

        public void Suspend()
        {
            suspended = true;
        }

        public void Resume()
        {
            suspended = false;
        }

        public bool IsSuspend()
        {
            return suspended;
        }

        /// <summary>
        /// Opens the port; false when it cannot be opened.
        /// </summary>
        protected bool OpenPort()
        {
            try
            {
                ComPort.Open();
                return true;
            }
            catch (Exception ex)
            {
                log.Error("Cannot open " + ComPort.PortName + " : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The device is there when it tells its firmware version.
        /// </summary>
        protected bool IsDeviceAnswering()
        {
            string firmware;
            return GetVar("SFTR", out firmware);
        }

        /// <summary>
        /// Sends one request line and returns the answer line, or null when none came.
        /// </summary>
        protected string Request(string line)
        {
            return Exchange(line + "\r", AnswerTimeout, ComPort.NewLine);
        }

        /// <summary>
        /// Writes the text as is and reads up to answerEnd, waiting at most timeout milliseconds.
        /// Returns the answer without answerEnd, or null on a timeout or a closed port.
        /// </summary>
        protected string Exchange(string text, int timeout, string answerEnd)
        {
            try
            {
                ComPort.ReadTimeout = timeout;
                ComPort.Write(text);
                string answer = ComPort.ReadTo(answerEnd);
                log.Debug(text.TrimEnd('\r') + " -> " + answer);
                return answer;
            }
            catch (Exception ex)
            {
                log.Error(text.TrimEnd('\r') + " -> " + ex.Message);
                return null;
            }
        }
    }
}
