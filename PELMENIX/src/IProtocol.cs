using System;
using System.Collections.Specialized;

namespace PELMENIX
{
    /// <summary>
    /// A link to the device. Values travel as text in the device format; every call returns false
    /// when the device does not answer as expected.
    /// </summary>
    public interface IProtocol
    {
        bool Open();
        void Close();
        bool IsOpen();

        bool GetVar(string name, out string value);
        bool SetVar(string name, string value);
        bool SetVars(StringDictionary vars);
        bool GetAllVars(out StringDictionary vars);
        bool ExecuteVar(string command, out string result);

        void Suspend();
        void Resume();
        bool IsSuspend();
    }
}
