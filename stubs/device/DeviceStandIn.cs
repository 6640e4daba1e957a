// Stand-in for the alarm communicator and its modem on the serial line: answers the device wire
// format on one end of a pty pair. Arguments: port path, device.def path, installer code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DeviceStandIn
{
    public class Program
    {
        private const string Firmware = "PELMENIX GSM 2.10";

        private static readonly Dictionary<string, string> vars = new Dictionary<string, string>();
        private static readonly List<string> names = new List<string>();
        private static readonly HashSet<string> readOnly = new HashSet<string>();
        private static Stream input;
        private static Stream output;
        private static string installerCode;
        private static TimeSpan clockOffset = TimeSpan.Zero;
        private static bool codeRequired = false;
        private static int messageCount = 0;

        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: DeviceStandIn <port> <device.def> <installer code>");
                return 2;
            }
            LoadDefinition(args[1]);
            installerCode = args[2];
            // Separate streams: one read-write stream on a terminal sends read bytes back out.
            input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            Log("device ready on " + args[0] + ", " + names.Count + " variables, code " + installerCode);

            StringBuilder line = new StringBuilder();
            bool inMessage = false;
            int b;
            while ((b = input.ReadByte()) != -1)
            {
                char c = (char)b;
                if (inMessage)
                {
                    // SMS text runs up to Ctrl-Z.
                    if (c == '\x1A')
                    {
                        inMessage = false;
                        Message(line.ToString());
                        line.Length = 0;
                    }
                    else
                    {
                        line.Append(c);
                    }
                }
                else if (c == '\r' || c == '\n')
                {
                    if (line.Length > 0)
                    {
                        inMessage = Request(line.ToString());
                        line.Length = 0;
                    }
                }
                else
                {
                    line.Append(c);
                    // The modem escape has no line end.
                    if (line.ToString() == "+++")
                    {
                        Log("-> +++");
                        Answer("OK");
                        line.Length = 0;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads each section's Value and ReadOnly keys; GETDIA is built live, not stored.
        /// </summary>
        private static void LoadDefinition(string path)
        {
            string section = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string text = raw.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    section = text.Substring(1, text.Length - 2).Trim().ToUpper();
                    if (section != "GETDIA" && !vars.ContainsKey(section))
                    {
                        names.Add(section);
                        vars[section] = "";
                    }
                    continue;
                }
                int eq = text.IndexOf('=');
                if (section == null || section == "GETDIA" || eq < 0)
                {
                    continue;
                }
                string key = text.Substring(0, eq).Trim();
                string value = text.Substring(eq + 1).Trim();
                if (key.ToLower() == "value")
                {
                    vars[section] = value;
                }
                else if (key.ToLower() == "readonly" && value.ToLower() == "true")
                {
                    readOnly.Add(section);
                }
            }
            vars["SFTR"] = Firmware;
            if (!names.Contains("SFTR"))
            {
                names.Add("SFTR");
                readOnly.Add("SFTR");
            }
        }

        /// <summary>
        /// Answers one request line. Returns true when an SMS text follows.
        /// </summary>
        private static bool Request(string text)
        {
            Log("-> " + text);
            string upper = text.ToUpper();
            if (upper == "AT" || upper == "ATZ" || upper == "AT+CMGF=1")
            {
                Answer("OK");
            }
            else if (upper.StartsWith("ATDT"))
            {
                codeRequired = true;
                Answer("CONNECT");
            }
            else if (upper == "ATH")
            {
                codeRequired = false;
                Answer("OK");
            }
            else if (upper.StartsWith("AT+CMGS="))
            {
                Write("> ");
                Log("<- > ");
                return true;
            }
            else if (upper.StartsWith("CODE="))
            {
                bool right = text.Substring(5) == installerCode;
                codeRequired = codeRequired && !right;
                Answer(right ? "OK" : "ERROR");
            }
            else if (codeRequired)
            {
                Answer("ERROR");
            }
            else if (upper == "ALL?")
            {
                foreach (string name in names)
                {
                    Answer(name + "=" + vars[name]);
                }
                Answer("OK");
            }
            else if (upper == "GETDIA")
            {
                Answer("GETDIA=P0A0B0S20E0I0000O0000C" + Clock().ToString("dd/MM/yy,HH:mm", CultureInfo.InvariantCulture));
            }
            else if (upper.StartsWith("CLK "))
            {
                DateTime clock;
                bool valid = DateTime.TryParseExact(text.Substring(4).Trim(), "dd/MM/yy,HH,mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out clock);
                if (valid)
                {
                    clockOffset = clock - DateTime.Now;
                }
                Answer(valid ? "OK" : "ERROR");
            }
            else if (upper.EndsWith("?") && vars.ContainsKey(upper.TrimEnd('?')))
            {
                Answer(upper.TrimEnd('?') + "=" + vars[upper.TrimEnd('?')]);
            }
            else
            {
                Answer(Set(text) ? "OK" : "ERROR");
            }
            return false;
        }

        /// <summary>
        /// An SMS body: the installer code, then NAME=value lines. A wrong code ignores the body.
        /// </summary>
        private static void Message(string body)
        {
            string[] lines = body.Split('\n');
            Log("-> SMS (" + body.Length + " chars) " + string.Join(" | ", lines));
            if (lines[0].Trim() != installerCode)
            {
                Log("   wrong installer code, message ignored");
            }
            else
            {
                for (int i = 1; i < lines.Length; i++)
                {
                    Log("   " + lines[i] + (Set(lines[i]) ? " applied" : " rejected"));
                }
            }
            messageCount++;
            Answer("+CMGS: " + messageCount);
            Answer("OK");
        }

        /// <summary>
        /// Applies NAME=value to a known, writable variable.
        /// </summary>
        private static bool Set(string pair)
        {
            int eq = pair.IndexOf('=');
            if (eq < 1)
            {
                return false;
            }
            string name = pair.Substring(0, eq).ToUpper();
            if (!vars.ContainsKey(name) || readOnly.Contains(name))
            {
                return false;
            }
            vars[name] = pair.Substring(eq + 1);
            return true;
        }

        private static DateTime Clock()
        {
            return DateTime.Now + clockOffset;
        }

        private static void Answer(string text)
        {
            Write(text + "\r\n");
            Log("<- " + text);
        }

        /// <summary>
        /// The line carries one byte a character (ISO-8859-1).
        /// </summary>
        private static void Write(string text)
        {
            byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(text);
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }

        private static void Log(string text)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
            Console.Out.Flush();
        }
    }
}
