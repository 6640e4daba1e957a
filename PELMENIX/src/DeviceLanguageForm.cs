/*
 * Shows the sections of an INI file as a list of languages and sends the chosen section to the
 * active device protocol. On load, each section name in language.def goes into a drop-down list,
 * and English is preselected. Send reads the file again and copies the selected section's keys and
 * values into a StringDictionary. It passes that to SetVars and shows the result in the status
 * label. If no protocol is active, Send reports this and closes with Cancel. The Close button and
 * a click on the form background also close with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Nini.Config;
using Nini.Ini;
using PELMENIX.Properties;
namespace PELMENIX
{
	/// <summary>
	/// Summary description for DeviceLanguageForm.
	/// </summary>
	public class DeviceLanguageForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label1;
		private SelteTix.ButtonBlack buttonBlack1;
		private SelteTix.ButtonBlack buttonBlack2;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceLanguageForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonBlack1 = new SelteTix.ButtonBlack();
            this.buttonBlack2 = new SelteTix.ButtonBlack();
            this.statusLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonBlack1
            // 
            this.buttonBlack1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonBlack1, "buttonBlack1");
            this.buttonBlack1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(212)))), ((int)(((byte)(217)))));
            this.buttonBlack1.ImageLeft = ((System.Drawing.Image)(resources.GetObject("buttonBlack1.ImageLeft")));
            this.buttonBlack1.ImageMiddle = ((System.Drawing.Image)(resources.GetObject("buttonBlack1.ImageMiddle")));
            this.buttonBlack1.ImageRight = ((System.Drawing.Image)(resources.GetObject("buttonBlack1.ImageRight")));
            this.buttonBlack1.Name = "buttonBlack1";
            this.buttonBlack1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBlack1.Click += new System.EventHandler(this.OnSend);
            // 
            // buttonBlack2
            // 
            this.buttonBlack2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonBlack2, "buttonBlack2");
            this.buttonBlack2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(212)))), ((int)(((byte)(217)))));
            this.buttonBlack2.ImageLeft = ((System.Drawing.Image)(resources.GetObject("buttonBlack2.ImageLeft")));
            this.buttonBlack2.ImageMiddle = ((System.Drawing.Image)(resources.GetObject("buttonBlack2.ImageMiddle")));
            this.buttonBlack2.ImageRight = ((System.Drawing.Image)(resources.GetObject("buttonBlack2.ImageRight")));
            this.buttonBlack2.Name = "buttonBlack2";
            this.buttonBlack2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBlack2.Click += new System.EventHandler(this.OnClose);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.Name = "statusLabel";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::PELMENIX.Properties.Resources.logo;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // DeviceLanguageForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PELMENIX.Properties.Resources.background;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.buttonBlack2);
            this.Controls.Add(this.buttonBlack1);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceLanguageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Click += new System.EventHandler(this.OnClose);
            this.Load += new System.EventHandler(this.DeviceLanguageForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// A relative name, so the file is looked up from the process's current directory.
		/// </summary>
		private string cfgFile = "language.def";
		
		public DeviceLanguageForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		private void DeviceLanguageForm_Load(object sender, System.EventArgs e)
		{ 
			try
			{
				IniDocument iniDoc = new IniDocument( cfgFile, IniFileType.WindowsStyle );
				IniConfigSource source = new IniConfigSource( iniDoc );
				foreach(IConfig config in source.Configs)
				{
					comboBox1.Items.Add(config.Name);
				}
			}
			catch(Exception ex)
			{
				// After a read failure the list stays empty, and selection still proceeds below.
				MessageBox.Show("Failed to load " + cfgFile + " Reason : " + ex.Message);
			}
			
			// Runs even after a load failure; the match is on the exact string English.
			comboBox1.SelectedItem = "English";
		}
		
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox box = (ComboBox)sender;		
			
			string language = (string)box.SelectedItem;

			
			IniDocument iniDoc = new IniDocument( cfgFile, IniFileType.WindowsStyle );
			IniConfigSource source = new IniConfigSource( iniDoc );
		
			IConfig config = source.Configs[language];			
		}
			
		private void OnSend(object sender, System.EventArgs e)
		{			
			string language = (string)comboBox1.SelectedItem;
		
			IProtocol protocol = Helper.GetActiveProtocol();
			if(protocol != null)
			{			
				this.Cursor = Cursors.WaitCursor;
				statusLabel.Text = PELMENIX.Properties.Resources.SettingDeviceLanguageWait;
				// Lets the wait cursor and status text paint before the blocking send.
				Application.DoEvents();				
				bool bSuccess = false;
				// A file that cannot be read, or no section for the language (none chosen, say),
				// fails the send.
				try
				{
					IniDocument iniDoc = new IniDocument( cfgFile, IniFileType.WindowsStyle );
					IniConfigSource source = new IniConfigSource( iniDoc );
					IConfig config = source.Configs[language];			
					if(config != null)
					{
						System.Collections.Specialized.StringDictionary colIn = new System.Collections.Specialized.StringDictionary();
						foreach(string key in config.GetKeys())
						{
							string val = config.GetString(key, "");
							// StringDictionary keys ignore case, so two keys that differ only in
							// case make Add throw, and the catch turns that into a failed send.
							colIn.Add(key, val);
						}
							
						// The status shows success only when SetVars itself returns true.
						bSuccess = protocol.SetVars(colIn);
					}
				}
				catch(Exception)
				{
				}
				finally
				{
					// Restores the cursor whether the send succeeded, failed or threw.
					this.Cursor = Cursors.Default;
				}
				statusLabel.Text = bSuccess ? PELMENIX.Properties.Resources.SettingDeviceLanguageDone : PELMENIX.Properties.Resources.SettingDeviceLanguageFail;
			}
			else
			{
				MessageBox.Show(PELMENIX.Properties.Resources.DeviceNotConnected);
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}
		
		private void OnClose(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
