// Stand-in for the Nini INI configuration library: only the members PELMENIX calls.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using Nini.Config;

namespace Nini.Ini
{
    public enum IniFileType
    {
        WindowsStyle
    }

    /// <summary>
    /// An INI file read into its sections, in file order. Lines starting with ';' are comments;
    /// a value is everything after the first '=' of its line, with its line breaks written as
    /// \n (and a backslash as \\).
    /// </summary>
    public class IniDocument
    {
        internal string FileName;
        internal ConfigCollection Sections = new ConfigCollection();

        public IniDocument(string filePath, IniFileType type)
        {
            FileName = filePath;
            IniConfig section = null;
            foreach (string raw in File.ReadAllLines(filePath, Encoding.UTF8))
            {
                string line = raw.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = new IniConfig(line.Substring(1, line.Length - 2).Trim(), null);
                    Sections.Add(section);
                }
                else if (section != null && equals > 0 && !line.StartsWith(";"))
                {
                    section.Values[line.Substring(0, equals).Trim()] = Unescape(line.Substring(equals + 1).Trim());
                }
            }
        }

        internal static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\r\n", "\n").Replace("\n", "\\n");
        }

        internal static string Unescape(string value)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length && (value[i + 1] == 'n' || value[i + 1] == '\\'))
                {
                    i++;
                    text.Append(value[i] == 'n' ? Environment.NewLine : "\\");
                }
                else
                {
                    text.Append(value[i]);
                }
            }
            return text.ToString();
        }
    }
}

namespace Nini.Config
{
    /// <summary>
    /// One section of a configuration source.
    /// </summary>
    public interface IConfig
    {
        string Name { get; }
        string Get(string key);
        string Get(string key, string defaultValue);
        string GetString(string key, string defaultValue);
        /// <summary>
        /// True only when the value is "true" in any letter case; a missing key gives false.
        /// </summary>
        bool GetBoolean(string key);
        string[] GetKeys();
        void Set(string key, object value);
    }

    /// <summary>
    /// Sections in file order. The name indexer gives null for a missing section.
    /// </summary>
    public class ConfigCollection : List<IConfig>
    {
        public IConfig this[string configName]
        {
            get
            {
                return Find(delegate(IConfig c) { return string.Equals(c.Name, configName, StringComparison.OrdinalIgnoreCase); });
            }
        }
    }

    internal class IniConfig : IConfig
    {
        private string name;
        internal IniConfigSource Source;
        internal OrderedDictionary Values = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);

        public IniConfig(string name, IniConfigSource source)
        {
            this.name = name;
            Source = source;
        }

        public string Name
        {
            get { return name; }
        }

        public string Get(string key)
        {
            return (string)Values[key];
        }

        public string Get(string key, string defaultValue)
        {
            return Values.Contains(key) ? (string)Values[key] : defaultValue;
        }

        public string GetString(string key, string defaultValue)
        {
            return Get(key, defaultValue);
        }

        public bool GetBoolean(string key)
        {
            return string.Equals(Get(key), "true", StringComparison.OrdinalIgnoreCase);
        }

        public string[] GetKeys()
        {
            string[] keys = new string[Values.Count];
            Values.Keys.CopyTo(keys, 0);
            return keys;
        }

        /// <summary>
        /// Sets a value; with AutoSave on, the source is written to its file at once.
        /// </summary>
        public void Set(string key, object value)
        {
            Values[key] = Convert.ToString(value);
            if (Source.AutoSave && Source.FileName != null)
            {
                Source.Save();
            }
        }
    }

    /// <summary>
    /// Configuration held in an INI file, written back as UTF-8.
    /// </summary>
    public class IniConfigSource
    {
        internal string FileName;
        private ConfigCollection configs = new ConfigCollection();

        public IniConfigSource()
        {
        }

        /// <summary>
        /// Reads the file; throws when it does not exist.
        /// </summary>
        public IniConfigSource(string filePath) : this(new Nini.Ini.IniDocument(filePath, Nini.Ini.IniFileType.WindowsStyle))
        {
        }

        public IniConfigSource(Nini.Ini.IniDocument document)
        {
            FileName = document.FileName;
            configs = document.Sections;
            foreach (IniConfig config in configs)
            {
                config.Source = this;
            }
        }

        public ConfigCollection Configs
        {
            get { return configs; }
        }

        public bool AutoSave { get; set; }

        public IConfig AddConfig(string name)
        {
            IniConfig config = new IniConfig(name, this);
            configs.Add(config);
            return config;
        }

        /// <summary>
        /// Writes to the file this source was read from or last saved to.
        /// </summary>
        public void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (IniConfig config in configs)
            {
                text.AppendLine("[" + config.Name + "]");
                foreach (System.Collections.DictionaryEntry entry in config.Values)
                {
                    text.AppendLine(entry.Key + "=" + Nini.Ini.IniDocument.Escape((string)entry.Value));
                }
                text.AppendLine();
            }
            File.WriteAllText(FileName, text.ToString(), new UTF8Encoding(false));
        }

        public void Save(string filePath)
        {
            FileName = filePath;
            Save();
        }
    }
}
