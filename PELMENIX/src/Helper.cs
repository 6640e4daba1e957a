using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace PELMENIX
{
    /// <summary>
    /// Holds the active device link and converts values between the device format (text, enums
    /// as numbers) and the values the screens use.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// The link in use, or null when no device is connected.
        /// </summary>
        private static IProtocol activeProtocol = null;

        /// <summary>
        /// Default report codes: the command, its Contact ID code and its SIA code. A Contact ID
        /// restore code is its event code plus 200.
        /// </summary>
        private static string[,] reportCodes = new string[,]
        {
            { "RI1E", "130", "BA" },
            { "RI2E", "110", "FA" },
            { "RI3E", "120", "PA" },
            { "RI4E", "100", "MA" },
            { "RI1R", "330", "BR" },
            { "RI2R", "310", "FR" },
            { "RI3R", "320", "PR" },
            { "RI4R", "300", "MR" },
            { "RPSE", "351", "LT" },
            { "RPSR", "551", "LR" },
            { "RACE", "301", "AT" },
            { "RACR", "501", "AR" },
            { "RLBE", "302", "YT" },
            { "RLBR", "502", "YR" },
            { "RTME", "137", "TA" },
            { "RTMR", "337", "TR" },
            { "RPTE", "602", "RP" }
        };

        public static IProtocol GetActiveProtocol()
        {
            return activeProtocol;
        }

        public static void SetActiveProtocol(IProtocol protocol)
        {
            activeProtocol = protocol;
        }

        /// <summary>
        /// Converts a device value to the property's type. Enums accept numbers and member names,
        /// also several names such as "Input_1, Input_3".
        /// </summary>
        /// <param name="name">The command.</param>
        /// <param name="type">The property type.</param>
        /// <param name="value">The device value.</param>
        /// <returns>The converted value, or null when the value does not convert.</returns>
        public static object ConvertDeviceValueToObjectValue(string name, Type type, string value)
        {
            try
            {
                if (type.IsEnum)
                {
                    return Enum.Parse(type, value);
                }
                if (type == typeof(int))
                {
                    return int.Parse(value);
                }
                return value;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Converts a property value to the device format: an enum as its number, null as "".
        /// </summary>
        /// <param name="name">The command.</param>
        /// <param name="value">The property value.</param>
        /// <returns></returns>
        public static string ConvertObjectValueToDeviceValue(string name, object value)
        {
            if (value == null)
            {
                return "";
            }
            if (value is Enum)
            {
                return ((Enum)value).ToString("D");
            }
            return value.ToString();
        }

        /// <summary>
        /// Commands that begin with GET are executed on the device, not read or sent.
        /// </summary>
        /// <param name="name">The command.</param>
        /// <returns></returns>
        public static bool IsExecuteCommand(string name)
        {
            return name.StartsWith("GET");
        }

        /// <summary>
        /// Retrieves the default report code of a report command in a report format.
        /// </summary>
        /// <param name="code">The report command, for example RI1E.</param>
        /// <param name="format">The report format.</param>
        /// <returns>The default code, or "" for an unknown command.</returns>
        public static string GetReportCodeDefault(string code, MSCF_ENUM format)
        {
            for (int i = 0; i < reportCodes.GetLength(0); i++)
            {
                if (reportCodes[i, 0] == code)
                {
                    return reportCodes[i, (format == MSCF_ENUM.SIA) ? 2 : 1];
                }
            }
            return "";
        }

        /// <summary>
        /// Parses the diagnostics text, for example P1A1B1S0E0I0000O0000C00/00/00,00:00: PSTN, AC
        /// and battery faults, signal level, armed state, the four inputs, the four outputs and the
        /// clock (dd/MM/yy,HH:mm). A 00/00/00 date gives the current time.
        /// </summary>
        /// <param name="text">The diagnostics text.</param>
        /// <param name="data">The values by key: PSTN, AC, BATTERY, SIGNAL, INPUT_STATUS, INPUT1 to
        /// INPUT4, OUTPUT1 to OUTPUT4, CLOCK.</param>
        public static void ParseDiagnostics(string text, out Dictionary<string, object> data)
        {
            Match m = Regex.Match(text, @"^P(\d)A(\d)B(\d)S(\d+)E(\d)I(\d{4})O(\d{4})C(.*)$");
            data = new Dictionary<string, object>();
            data["PSTN"] = m.Groups[1].Value == "1";
            data["AC"] = m.Groups[2].Value == "1";
            data["BATTERY"] = m.Groups[3].Value == "1";
            data["SIGNAL"] = int.Parse(m.Groups[4].Value);
            data["INPUT_STATUS"] = m.Groups[5].Value == "1";
            for (int i = 0; i < 4; i++)
            {
                data["INPUT" + (i + 1)] = m.Groups[6].Value[i] == '1';
                data["OUTPUT" + (i + 1)] = m.Groups[7].Value[i] == '1';
            }
            string clock = m.Groups[8].Value;
            data["CLOCK"] = clock.StartsWith("00/00/00") ? DateTime.Now : DateTime.ParseExact(clock, "dd/MM/yy,HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Retrieves the events a list may hold: lists whose command ends in RS hold restores,
        /// so only the events that have a restore; any other list holds every event.
        /// </summary>
        /// <param name="tag">The list's command.</param>
        /// <returns></returns>
        public static PELMENIX_EVENT_BITS GetFilterEventsBits(string tag)
        {
            PELMENIX_EVENT_BITS bits = PELMENIX_EVENT_BITS.Input_1 | PELMENIX_EVENT_BITS.Input_2 | PELMENIX_EVENT_BITS.Input_3 | PELMENIX_EVENT_BITS.Input_4 |
                PELMENIX_EVENT_BITS.PSTN_Fail | PELMENIX_EVENT_BITS.AC_Fail | PELMENIX_EVENT_BITS.Low_Battery | PELMENIX_EVENT_BITS.Tamper;

            if (!tag.EndsWith(Constants.RS))
            {
                bits |= PELMENIX_EVENT_BITS.Periodic_Test | PELMENIX_EVENT_BITS.SIM_Card_Expired | PELMENIX_EVENT_BITS.Provider_Message;
            }
            return bits;
        }
    }
}
