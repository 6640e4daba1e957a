using System;
using Flobbster.Windows.Forms;
using Nini.Config;
using Nini.Ini;
using System.Windows.Forms;
using System.Reflection;
using log4net;

namespace PELMENIX
{
	/// <summary>
	/// Represents device's screen (dialog box).
	/// </summary>
	public class DeviceScreen : Flobbster.Windows.Forms.PropertyBag
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
				
		/// <summary>
		/// All screens in the application, in the order their titles first appear in the definition
		/// file. Static methods here search only this list.
		/// </summary>
		private static System.Collections.ArrayList screens = new System.Collections.ArrayList();
		
		/// <summary>
		/// Retrieves all dialog box within application.
		/// </summary>
		/// <returns>Returns an array of dialog box.</returns>
		public static object[] GetScreens()
		{
			return(screens.ToArray());
		}
		
		/// <summary>
		/// Initializes all device dialog box from configuration file.
		/// </summary>
		/// <param name="cfgFile">The configuration file name.</param>
		/// <returns></returns>
		public static bool Init(string cfgFile)
		{
			// Screens from an earlier call are dropped, so static lookups no longer reach them.
			screens.Clear();
			
			// Holds the section being loaded, so the failure message names where loading stopped.
			string command = "";
			try
			{
				IniDocument iniDoc = new IniDocument(cfgFile, IniFileType.WindowsStyle);
				IniConfigSource source = new IniConfigSource(iniDoc);		
				DeviceScreen screen = null;
				PropertySpec prop = null;
				foreach(IConfig config in source.Configs)
				{ 
					command = config.Name;
					// A screen is created the first time its title appears. Later sections with
					// the same title, in any letter case, join it.
					screen = DeviceScreen.GetScreen(config.Get("Screen"));
					System.Type type = System.Type.GetType(config.Get("Type"));
					
					object value = Helper.ConvertDeviceValueToObjectValue(command, type, config.Get("Value"));

					// The section name becomes the property name (command). The label is read from
					// the key "Lable".
					prop = new PropertySpec(config.Name, type, value, config.Get("Category"), config.Get("Lable"), config.Get("Description"), config.GetBoolean("ReadOnly"), config.Get("Editor"), config.Get("TypeConverter"), null);
					screen.Properties.Add(prop);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Failed to load " + cfgFile + " Command=" + command + " Reason : " + ex.Message);
				// Screens and properties added before the failing section stay in the list.
				return(false);
			}
			
			return(true);
		}
		
		/// <summary>
		/// Get all current configuration values from active protocol (all controls within application).
		/// </summary>
		/// <returns></returns>
		public static bool ReceiveAll()
		{
			IProtocol protocol = Helper.GetActiveProtocol();
			
			if(protocol == null)
			{
				return(false);
			}
			
			System.Collections.Specialized.StringDictionary colOut = null;
			// Reply keys that match no property are ignored.
			if(protocol.GetAllVars(out colOut) == true)
			{
				PropertySpec prop = null;
				object value;
				foreach(string cmd in colOut.Keys)
				{	
					prop = GetPropertySpec(cmd);
					if(prop != null)
					{	
						// Marks the property so the next OnGetValue copies DefaultValue into
						// propValues.
						prop.Init = true;						
						value = Helper.ConvertDeviceValueToObjectValue(prop.Name, System.Type.GetType(prop.TypeName), colOut[cmd].ToString());
						
						// Init is already set, so after a null conversion the next read reloads
						// the unchanged DefaultValue.
						if( value != null)
						{
							prop.DefaultValue = value;
						}
						else
						{
							log.Error("ReceiveAll ConvertDeviceValueToObjectValue is null : " + cmd + "=" + colOut[cmd].ToString());
						}
					}
				}
			}
			else
			{
				return(false);
			}
			
			return(true);
		}
		
		/// <summary>
		/// Receives configuration values from configuration file. This operation does not communicate 
		/// with the device.
		/// </summary>
		/// <param name="configFile">The configuration file name.</param>
		public static void ReceiveAll(string configFile)
		{
			foreach(DeviceScreen screen in screens)
			{
				screen.Receive(configFile);
			}
		}
		
		/// <summary>
		/// Sends all current configuration values to active protocol (all controls within application).
		/// </summary>
		public static void SendAll()
		{
			foreach (DeviceScreen screen in screens)
			{
				screen.Send();
			}
		}
		
		/// <summary>
		/// Sends configuration to configuration file. This operation does not communicate 
		/// with the device.
		/// </summary>
		/// <param name="configFile">The configuration file name.</param>
		public static void SendAll(string configFile)
		{
			foreach (DeviceScreen screen in screens)
			{
				screen.Send(configFile);
			}
		}
		
		/// <summary>
		/// Retrieves screen object based on screen's title.
		/// </summary>
		/// <param name="title">The screen title.</param>
		/// <returns></returns>
		public static DeviceScreen GetScreen(string title)
		{
			foreach (object screen in screens)
			{
				// Titles match without regard to letter case.
				if(screen.ToString().ToLower() == title.ToLower())
				{
					return (DeviceScreen)screen;
				}
			}
			
			// An unknown title registers a new screen, so this never returns null.
			DeviceScreen newScreen = new DeviceScreen(title);
			screens.Add(newScreen);
			return(newScreen);
		}

		/// <summary>
		/// Retrieves property object based on property's name (command).
		/// </summary>
		/// <param name="cmd">The property name (command).</param>
		/// <returns></returns>
		public static PropertySpec GetPropertySpec(string cmd)
		{
			foreach (DeviceScreen screen in screens)
			{
				foreach (PropertySpec propSpec in screen.Properties)
				{
					// The first match across all screens wins, so a name repeated on a later
					// screen is never found here.
					if(propSpec.Name.ToLower() == cmd.ToLower())
					{
						return(propSpec);
					}
				}
			}			
			
			return(null);
		}	
		
		private string title = "";
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="title">The screen title.</param>
		public DeviceScreen(string title)
		{
			this.title = title;
			propValues = new System.Collections.Hashtable();
			
			// When called through Init, this runs before any PropertySpec is added to the screen.
			Receive();
		}
		
		/// <summary>
		/// Gets a property value.
		/// </summary>
		public object this[string key]
		{
			get
			{
				return propValues[key];
			}
			set
			{
				propValues[key] = value;
			}
		}
		
		/// <summary>
		/// Retrieves screen title.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return(title);
		}
		
		/// <summary>
		/// Current values by property name, filled by OnGetValue and OnSetValue. Send and
		/// Send(string) read from here, so a property never read or set has no entry.
		/// </summary>
		public System.Collections.Hashtable propValues;
		
		/// <summary>
		/// Receives all configuration values from the active protocol.
		/// </summary>
		/// <returns></returns>
		public virtual bool Receive()
		{
			IProtocol protocol = Helper.GetActiveProtocol();
			
			if(protocol == null)
			{
				return(false);
			}	
					
			string value = "";
			bool bSuccess = false;
			
			foreach (PropertySpec prop in this.Properties)
			{	
				// A suspended protocol stops the read part way. Properties already handled keep
				// their new values.
				if(protocol.IsSuspend() == true)
				{
					return false;
				}
				// Set before the read, so even a failed read marks the property.
				prop.Init = true;
				if( Helper.IsExecuteCommand(prop.Name) )
				{
					bSuccess = protocol.ExecuteVar(prop.Name, out value);
					if(bSuccess == true)
					{
						object objValue = Helper.ConvertDeviceValueToObjectValue(prop.Name, System.Type.GetType(prop.TypeName), value);						
						prop.DefaultValue = objValue;
					}
					else
					{
						log.Error("DeviceScreen:Receive Error reading value for " + prop.Name);
						// The first failed read ends the loop, and the remaining properties are
						// not read.
						return(false);
					}
				}
				else
				{
					bSuccess = protocol.GetVar(prop.Name, out value);
					if(bSuccess == true)
					{
						object objValue = Helper.ConvertDeviceValueToObjectValue(prop.Name, System.Type.GetType(prop.TypeName), value);						
						prop.DefaultValue = objValue;
					}
					else
					{
						log.Error("DeviceScreen:Receive Error reading value for " + prop.Name);
						return(false);
					}	
				}				
			}

			return(true);
		}

		/// <summary>
		/// Receives this dialog box configuration values from configuration file.
		/// </summary>
		/// <param name="configFile">The configuration file name.</param>
		public virtual void Receive(string configFile)
		{	
			IniDocument iniDoc = new IniDocument(configFile, IniFileType.WindowsStyle);
			IniConfigSource config = new IniConfigSource(iniDoc);
			config.AutoSave = true;
				
			IConfig configNode = null;
			string value = "";
			foreach (PropertySpec prop in this.Properties)
			{			
				// Properties with no section in the file keep their current values and Init state.
				configNode = config.Configs[prop.Name];
				
				if(configNode != null)
				{
					value = configNode.Get("Value");
					prop.Init = true;
					object objValue = Helper.ConvertDeviceValueToObjectValue(prop.Name, System.Type.GetType(prop.TypeName), value);				
					prop.DefaultValue = objValue;
				}
			}			
		}
		
		/// <summary>
		/// Sends this screen's current configuration values to the active protocol.
		/// </summary>
		/// <returns></returns>
		public virtual bool Send()
		{
			IProtocol protocol = Helper.GetActiveProtocol();
			
			if(protocol == null)
			{
				return(false);
			}	
			
			System.Collections.Specialized.StringDictionary sdInput = new System.Collections.Specialized.StringDictionary();
			
			foreach (PropertySpec prop in this.Properties)
			{			
				// Execute commands and read-only properties are never sent to the device.
				if( !Helper.IsExecuteCommand(prop.Name) && (prop.ReadOnly == false))
				{
					sdInput.Add(prop.Name, Helper.ConvertObjectValueToDeviceValue(prop.Name, propValues[prop.Name]));
				}
			}
					
			// All writable values go in one SetVars call, whose result is returned.
			return(protocol.SetVars(sdInput));
		}
		
		/// <summary>
		/// Sends this screen's current configuration values to configuration file.
		/// </summary>
		/// <param name="configFile">The configuration file name.</param>
		public virtual void Send(string configFile)
		{	
			IniConfigSource config = null;
			bool bIsFileExists = false;
			
			// If the file cannot be opened, an empty source is saved under the given name.
			try
			{
				config = new IniConfigSource(configFile);
				bIsFileExists = true;
			}
			catch(Exception)
			{
				config = new IniConfigSource();
			}
			
			IConfig configNode = null;

			foreach (PropertySpec prop in this.Properties)
			{			
				configNode = config.Configs[prop.Name];
				
				if(configNode == null)
				{
					configNode = config.AddConfig(prop.Name);	
				}
				// Every property is written here, including read-only ones and execute commands.
				configNode.Set("Value", Helper.ConvertObjectValueToDeviceValue(prop.Name, this.propValues[prop.Name]));				
			}
			
			// Save() writes back to the file that was opened. A new source needs the path.
			if(bIsFileExists)
				config.Save();
			else
				config.Save(configFile);
		}

		/// <summary>
		/// Handling property read event.
		/// </summary>
		/// <param name="e"></param>
		public override void OnGetValue(PropertySpecEventArgs e)
		{
			// The received default is copied once, then Init is cleared so later edits stay until
			// the next receive.
			if(e.Property.Init == true)
			{
				propValues[e.Property.Name] = e.Property.DefaultValue;
				e.Property.Init = false;
			}
			
			e.Value = propValues[e.Property.Name];
			
			base.OnGetValue (e);
		}

		/// <summary>
		/// Handling property change event.
		/// </summary>
		/// <param name="e"></param>
		public override void OnSetValue(PropertySpecEventArgs e)
		{
			// Checks run in this order: null, then pattern, then read-only. A read-only property
			// is ignored without a message.
			if(e.Value == null)
			{
				MessageBox.Show("Invalid Input. Command Ignored.");
				return;
			}
			
			if((e.Property.Regex != null) && (System.Text.RegularExpressions.Regex.IsMatch(e.Value.ToString(), e.Property.Regex) == false))
			{
				MessageBox.Show("Invalid Input. Command Ignored.");
				return;
			}

			if(e.Property.ReadOnly == true)
			{	
				return;
			}		

			IProtocol protocol = Helper.GetActiveProtocol();
			// With no device connected, the edit is only stored locally.
			if(protocol == null)
			{
				propValues[e.Property.Name] = e.Value;
			}
			else
			{
				// With a device connected, an execute command is neither sent nor stored.
				if( !Helper.IsExecuteCommand(e.Property.Name) )
				{
					string cmdOut = Helper.ConvertObjectValueToDeviceValue(e.Property.Name, e.Value);
					// While suspended, SetVar is not called and the value is stored locally.
					if(protocol.IsSuspend() == true || protocol.SetVar(e.Property.Name, cmdOut))
					{
						propValues[e.Property.Name] = e.Value;
					}
					else
					{
						MessageBox.Show("Value not set. Command Ignored.");
						// Shows the last stored value again after a failed write.
						e.Value = propValues[e.Property.Name];
					}	
				}
			}
			
			base.OnSetValue (e);
		}
		
		/// <summary>
		/// Retrieves a configuration value (control value) within an application.
		/// </summary>
		/// <param name="name">The configuration name.</param>
		/// <returns></returns>
		public static object GetValueEx(string name)
		{
			// Goes through OnGetValue, so a pending received value is applied first. Returns null
			// for an unknown name.
			Cursor.Current = Cursors.WaitCursor;
			foreach (DeviceScreen screen in screens)
			{
				foreach (PropertySpec prop in screen.Properties)
				{
					if(prop.Name.ToLower() == name.ToLower())
					{	
						PropertySpecEventArgs eArg = new PropertySpecEventArgs(prop, null);
						screen.OnGetValue(eArg);
						Cursor.Current = Cursors.Default;
						return(eArg.Value);
					}
				}
			}	
			Cursor.Current = Cursors.Default;
			return(null);
		}
		
		/// <summary>
		/// Sets a configuration value (control value) within an application.
		/// </summary>
		/// <param name="name">The configuration name.</param>
		/// <param name="value">The configuration value.</param>
		public static void SetValueEx(string name, string value)
		{
			// The value is in device format. It passes through OnSetValue, so validation and the
			// device write apply. An unknown name is ignored.
			Cursor.Current = Cursors.WaitCursor;
			foreach (DeviceScreen screen in screens)
			{
				foreach (PropertySpec prop in screen.Properties)
				{
					if(prop.Name.ToLower() == name.ToLower())
					{	
						object objValue = Helper.ConvertDeviceValueToObjectValue(prop.Name, System.Type.GetType(prop.TypeName), value);				
						PropertySpecEventArgs pe = new PropertySpecEventArgs(prop, objValue);
						screen.OnSetValue(pe);
						Cursor.Current = Cursors.Default;
						return;
					}
				}
			}	
			Cursor.Current = Cursors.Default;
		}			
	}
}
