using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using MySql.Data.MySqlClient;
using System.ServiceProcess;

using System.Security.Cryptography;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Security;
using System.Text;
using System.ServiceProcess.Design;
using System.Collections.Generic;
using System.Resources;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;

namespace Startup.Properties
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class Resources
	{
		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Resources.resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("Startup.Properties.Resources", typeof(Resources).Assembly);
					Resources.resourceMan = resourceManager;
				}
				return Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}
namespace Startup
{
	public class Bootstrap : Form
	{
		public Bootstrap()
		{
			this.filename = Directory.GetCurrentDirectory() + "\\Crystal.exe";
			if (File.Exists(Directory.GetCurrentDirectory() + "\\dbinfo.ini"))
			{
				this.dbinfofile = Directory.GetCurrentDirectory() + "\\dbinfo.ini";
			}
			string systemDirectory = Environment.SystemDirectory;
			if (this.debug)
			{
				MessageBox.Show("System Dir = " + systemDirectory);
			}
			this.inifile = systemDirectory + "\\insight.ini";
			if (File.Exists(Directory.GetCurrentDirectory() + "\\insight.ini"))
			{
				this.inifile = Directory.GetCurrentDirectory() + "\\insight.ini";
			}
			if (!this.debug)
			{
				this.debug = "1".Equals(this.getIniValue("debug"));
			}
			if (this.debug)
			{
				MessageBox.Show("Current Dir = " + Directory.GetCurrentDirectory());
			}
			this.InitializeComponent();
			base.Hide();
			this.textBox1.LostFocus += new EventHandler(this.tb_LF);
			if (!File.Exists(this.inifile))
			{
				this.AskForServer();
			}
			else
			{
				string dataSource = this.getIniValue("DataSource");
				if (this.debug)
				{
					MessageBox.Show("Using ini file located at " + this.inifile);
				}
				if (dataSource == null)
				{
					this.AskForServer();
				}
				else
				{
					this.textBox1.Text = dataSource;
					BackgroundWorker backgroundWorker = new BackgroundWorker();
					backgroundWorker.WorkerReportsProgress = true;
					backgroundWorker.DoWork += this.bw_DoWork;
					backgroundWorker.ProgressChanged += this.bw_ProgressChanged;
					backgroundWorker.RunWorkerCompleted += this.bw_RunWorkerCompleted;
					backgroundWorker.RunWorkerAsync(this.textBox1.Text);
					base.Show();
				}
			}
		}

		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				if (this.server_found && File.Exists(this.filename))
				{
					ProcessStartInfo processStartInfo = new ProcessStartInfo();
					processStartInfo.FileName = this.filename;
					processStartInfo.UseShellExecute = true;
					processStartInfo.ErrorDialog = true;
					Process.Start(processStartInfo);
					base.Close();
				}
				else
				{
					this.AskForServer();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Unable to start Crystal PM. " + ex);
			}
		}

		private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			switch (e.ProgressPercentage)
			{
			case 20:
				this.label2.Text = "A new version of the code is available.";
				break;
			case 30:
				this.label2.Text = "No valid version of the code is available";
				break;
			case 60:
				this.label1.Text = this.displayFilename;
				break;
			default:
				this.Text = "Please Wait While Crystal Practice Management Installs an Update.";
				break;
			}
		}

		static Bootstrap()
		{
			Bootstrap.dic.Add(new string(new char[] { 'D', 'a', 't', 'a', 'b', 'a', 's', 'e' }), "<encrypted-database>");
			Bootstrap.dic.Add(new string(new char[] { 'I', 'n', 'i', 't', 'V', 'e', 'c', 't', 'o', 'r' }), "<encrypted-init-vector>");
			Bootstrap.dic.Add(new string(new char[] { 'P', 'a', 's', 's', 'P', 'h', 'r', 'a', 's', 'e' }), "<encrypted-pass-phrase>");
			Bootstrap.dic.Add(new string(new char[] { 'U', 's', 'e', 'r', 'I', 'D' }), "<encrypted-user-id>");
			Bootstrap.dic.Add(new string(new char[] { 'P', 'a', 's', 's', 'w', 'o', 'r', 'd' }), "<encrypted-password>");
		}

		public static string IPv6String(string encrypted)
		{
			string text = "127.0.0.1";
			string text2;
			if (string.IsNullOrEmpty(encrypted))
			{
				text2 = string.Empty;
			}
			else
			{
				RijndaelEnhanced rijndaelEnhanced = new RijndaelEnhanced(text, text + text);
				text2 = rijndaelEnhanced.Decrypt(encrypted);
			}
			return text2;
		}

		public static string getCrystalIPv6(string hostName)
		{
			return Bootstrap.IPv6String(Bootstrap.getHostName(hostName));
		}

		private static string getHostName(string name)
		{
			return Bootstrap.dic[name];
		}

		public static string PassPhrase
		{
			get
			{
				return Bootstrap.getCrystalIPv6("PassPhrase");
			}
		}

		public static string InitVector
		{
			get
			{
				return Bootstrap.getCrystalIPv6("InitVector");
			}
		}

		public static string Database
		{
			get
			{
				return Bootstrap.getCrystalIPv6("Database");
			}
		}

		public static string UserID
		{
			get
			{
				return Bootstrap.getCrystalIPv6("UserID");
			}
		}

		public static string Password
		{
			get
			{
				return Bootstrap.getCrystalIPv6("Password");
			}
		}

		private void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			string[] stoppedServices = new string[0];
			try
			{
				BackgroundWorker backgroundWorker = (BackgroundWorker)sender;
				string user = Bootstrap.UserID;
				string password = Bootstrap.Password;
				string database = Bootstrap.Database;
				string port = "3306";
				if (this.dbinfofile != null)
				{
					if (this.debug)
					{
						MessageBox.Show("Using " + this.dbinfofile);
					}
					string value = this.getIniValue("User", this.dbinfofile);
					if (value != null && !value.Equals(""))
					{
						user = value;
					}
					value = this.getIniValue("Password", this.dbinfofile);
					if (value != null && !value.Equals(""))
					{
						password = value;
					}
					value = this.getIniValue("DataBase", this.dbinfofile);
					if (value != null && !value.Equals(""))
					{
						database = value;
					}
					value = this.getIniValue("Port", this.dbinfofile);
					if (value != null && !value.Equals(""))
					{
						port = value;
					}
				}
				this.con = new MySqlConnection(string.Concat(new string[]
				{
					"Data Source=",
					(string)e.Argument,
					";Database=",
					database,
					";User ID=",
					user,
					";Password=",
					password,
					";Port=",
					port
				}));
				string query = "select version from insightpm";
				if (this.debug)
				{
					MessageBox.Show("Creates Query");
				}
				MySqlDataReader mySqlDataReader = this.runQuery(query);
				int newVersion = 0;
				if (mySqlDataReader == null || !mySqlDataReader.Read())
				{
					if (this.debug)
					{
						MessageBox.Show("Unable to Find Version From DataBase");
					}
					this.server_found = false;
					return;
				}
				else
				{
					newVersion = mySqlDataReader.GetInt32(0);
					mySqlDataReader.Close();
					this.server_found = true;
					int oldVersion = this.getIntIniValue("CurrentVersion");
					if (this.debug)
					{
						MessageBox.Show(string.Concat(new object[] { "Old Version is ", oldVersion, " New Version is ", newVersion }));
					}
					if (newVersion != oldVersion)
					{
						if (this.debug)
						{
							MessageBox.Show("Preparing to Download new version");
						}
						backgroundWorker.ReportProgress(10);
						try
						{
							if (this.debug)
							{
								MessageBox.Show("Searching for current instances");
							}
							Process[] processesByName = Process.GetProcessesByName("Crystal");
							if (processesByName.Length != 0)
							{
								MessageBox.Show("There is a new version of Crystal available.  Please shutdown all Crystal PM Clients, so that the new version can be installed.\r\n  (Please click OK after closing all clients)", "Please exit all instances of Crystal PM");
								processesByName = Process.GetProcessesByName("Crystal");
								for (int i = 0; i < processesByName.Length; i++)
								{
									try
									{
										processesByName[i].Kill();
										processesByName[i].WaitForExit();
									}
									catch (Exception ex)
									{
										MessageBox.Show(ex.Message + ((ex.InnerException != null) ? (" " + ex.InnerException.Message) : string.Empty));
									}
								}
							}
							if (this.debug)
							{
								MessageBox.Show("Finished Closing down current instances");
							}
							backgroundWorker.ReportProgress(20);
						}
						catch (Exception ex)
						{
							MessageBox.Show("Possible Error.  Please shutdown all other instances of Crystal.exe, then press OK. " + ex.ToString());
						}
						try
						{
							stoppedServices = Bootstrap.StopServices();
						}
						catch (SecurityException)
						{
							MessageBox.Show("The current Windows User does not have enough permissions to start and stop Services.  Try running again as Administrator.");
							return;
						}
						catch (UnauthorizedAccessException)
						{
							MessageBox.Show("The current Windows User does not have permissions to see Services.  Try running again as Administrator.");
							return;
						}
						catch (InvalidOperationException ex)
						{
							if (ex.InnerException != null && ex.InnerException is Win32Exception)
							{
								Win32Exception win32Exception = (Win32Exception)ex.InnerException;
								switch (win32Exception.NativeErrorCode)
								{
								case 1058:
									MessageBox.Show("Can not install service right now because it is in the process of being removed.  Please reboot your computer to complete the removal process.");
									return;
								case 1053:
									MessageBox.Show("An error was encountered while starting the service, check Windows Event Log.");
									return;
								default:
									MessageBox.Show(ex.Message + ((ex.InnerException != null) ? (" " + ex.InnerException.Message) : string.Empty));
									return;
								}
							}
							MessageBox.Show(ex.Message + ((ex.InnerException != null) ? (" " + ex.InnerException.Message) : string.Empty));
							return;
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message + ((ex.InnerException != null) ? (" " + ex.InnerException.Message) : string.Empty));
							return;
						}
						if (this.debug)
						{
							MessageBox.Show("Grabbing lastest files from database");
						}
						this.grabUpdate(backgroundWorker);
						if (this.debug)
						{
							MessageBox.Show("Setting current version to " + newVersion);
						}
						this.setIniValue("CurrentVersion", "" + newVersion);
					}
					if (this.debug)
					{
						MessageBox.Show("Checking for crystal.exe");
					}
					if (!File.Exists(this.filename))
					{
						if (this.debug)
						{
							MessageBox.Show("No crystal.exe is found");
						}
						backgroundWorker.ReportProgress(30);
						this.grabUpdate(backgroundWorker);
						this.setIniValue("CurrentVersion", "" + newVersion);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to start Crystal PM. " + ex);
			}
			if (stoppedServices.Length != 0)
			{
				Bootstrap.StartServices(stoppedServices);
			}
			if (this.debug)
			{
				MessageBox.Show("Finished");
			}
		}

		public void tb_LF(object sender, EventArgs e)
		{
			this.setIniValue("DataSource", this.textBox1.Text);
		}

		public void AskForServer()
		{
			this.label1.Text = "Problem Contacting Server.  Please Enter Server Name:";
			this.textBox1.Enabled = true;
			this.button1.Enabled = true;
			this.textBox1.Focus();
			base.Show();
		}

		private void grabUpdate(BackgroundWorker bw)
		{
			string query = "select name,data from insight_files";
			MySqlDataReader mySqlDataReader = this.runQuery(query);
			if (mySqlDataReader != null)
			{
				if (mySqlDataReader.Read())
				{
					do
					{
						string name = mySqlDataReader.GetString(0);
						if (this.debug)
						{
							MessageBox.Show("Saving " + name);
						}
						byte[] blob = this.getBlob(mySqlDataReader, 1);
						this.saveFile(name, blob, bw);
					}
					while (mySqlDataReader.Read());
				}
				mySqlDataReader.Close();
			}
		}

		private void saveFile(string filename, byte[] bytes, BackgroundWorker bw)
		{
			try
			{
				bw.ReportProgress(60);
				this.displayFilename = filename;
				string currentDirectory = Directory.GetCurrentDirectory();
				string basePath = Path.GetFullPath(currentDirectory + "\\");
				string fullPath = Path.GetFullPath(currentDirectory + "\\" + filename);
				bool inside = fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
				if (!inside)
				{
					MessageBox.Show("Unable to Save File " + filename);
					return;
				}
				try
				{
					if (File.Exists(fullPath))
					{
						File.Delete(fullPath);
					}
				}
				catch (Exception)
				{
				}
				FileStream fileStream = File.OpenWrite(fullPath);
				fileStream.Write(bytes, 0, bytes.Length);
				fileStream.Close();
			}
			catch (Exception)
			{
				MessageBox.Show("Unable to Save File " + filename);
			}
		}

		private byte[] getBlob(MySqlDataReader dr, int colnum)
		{
			byte[] blob;
			try
			{
				if (dr.GetDataTypeName(colnum).Equals("text"))
				{
					string text = dr.GetString(colnum);
					Encoding encoding = Encoding.GetEncoding(1252);
					blob = encoding.GetBytes(text);
				}
				else
				{
					blob = (byte[])dr.GetValue(colnum);
				}
			}
			catch (Exception)
			{
				blob = null;
			}
			return blob;
		}

		private MySqlDataReader runQuery(string query)
		{
			MySqlCommand mySqlCommand = new MySqlCommand(query, this.con);
			try
			{
				this.con.Close();
				this.con.Open();
				return mySqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error:" + ex);
			}
			return null;
		}

		public int getIntIniValue(string value)
		{
			string iniValue = this.getIniValue(value);
			int result;
			if (iniValue == null || iniValue.Equals(""))
			{
				result = 0;
			}
			else
			{
				try
				{
					result = int.Parse(iniValue);
				}
				catch (Exception)
				{
					result = 0;
				}
			}
			return result;
		}

		public string getIniValue(string value)
		{
			return this.getIniValue(value, this.inifile);
		}

		public string getIniValue(string value, string fileloc)
		{
			try
			{
				StreamReader streamReader = new StreamReader(fileloc);
				try
				{
					int num = 0;
					string text;
					while ((text = streamReader.ReadLine()) != null)
					{
						if (text.StartsWith(value + '='))
						{
							return text.Substring(value.Length + 1);
						}
						num++;
					}
				}
				finally
				{
					streamReader.Close();
				}
			}
			catch (Exception)
			{
			}
			return null;
		}

		public void setIniValue(string pattern, string value)
		{
			StreamReader streamReader = null;
			StreamWriter streamWriter = null;
			try
			{
				streamReader = new StreamReader(File.Open(this.inifile, FileMode.OpenOrCreate));
				ArrayList arrayList = new ArrayList();
				int num = 0;
				bool done = false;
				string text;
				while ((text = streamReader.ReadLine()) != null)
				{
					if (text.StartsWith(pattern + '='))
					{
						if (!done)
						{
							done = true;
							arrayList.Add(pattern + '=' + value);
						}
					}
					else
					{
						arrayList.Add(text);
					}
					num++;
				}
				streamReader.Close();
				if (!done)
				{
					arrayList.Add(pattern + '=' + value);
				}
				streamWriter = new StreamWriter(this.inifile);
				string[] array = (string[])arrayList.ToArray(Type.GetType("System.String"));
				for (num = 0; num < array.Length; num++)
				{
					streamWriter.WriteLine(array[num]);
				}
				streamWriter.Flush();
				streamWriter.Close();
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error:" + ex);
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Close();
				}
				if (streamWriter != null)
				{
					streamWriter.Close();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Bootstrap));
			this.textBox1 = new TextBox();
			this.label1 = new Label();
			this.button1 = new Button();
			this.label2 = new Label();
			this.pictureBox1 = new PictureBox();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.textBox1.Enabled = false;
			this.textBox1.Location = new Point(136, 240);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(208, 26);
			this.textBox1.TabIndex = 0;
			this.label1.Location = new Point(12, 216);
			this.label1.Name = "label1";
			this.label1.Size = new Size(456, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Connecting to Server...";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.button1.BackColor = SystemColors.Control;
			this.button1.Enabled = false;
			this.button1.Location = new Point(196, 268);
			this.button1.Name = "button1";
			this.button1.Size = new Size(88, 30);
			this.button1.TabIndex = 2;
			this.button1.Text = "Connect";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label2.Location = new Point(78, 192);
			this.label2.Name = "label2";
			this.label2.Size = new Size(321, 19);
			this.label2.TabIndex = 7;
			this.label2.Text = "Copyright 2002-2013, Solvator Solutions Inc.";
			this.label2.TextAlign = ContentAlignment.TopCenter;
			this.pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new Point(92, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(296, 181);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			base.AcceptButton = this.button1;
			base.AutoScaleBaseSize = new Size(8, 19);
			this.BackColor = Color.White;
			base.ClientSize = new Size(472, 301);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.pictureBox1);
			this.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "Bootstrap";
			this.Text = "Crystal Practice Management";
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		[STAThread]
		private static void Main()
		{
			Application.Run(new Bootstrap());
		}

		private void button1_Click(object sender, EventArgs e)
		{
			this.textBox1.Enabled = false;
			this.button1.Enabled = false;
			this.label1.Text = "Connecting to Database...";
			try
			{
				BackgroundWorker backgroundWorker = new BackgroundWorker();
				backgroundWorker.WorkerReportsProgress = true;
				backgroundWorker.DoWork += this.bw_DoWork;
				backgroundWorker.ProgressChanged += this.bw_ProgressChanged;
				backgroundWorker.RunWorkerCompleted += this.bw_RunWorkerCompleted;
				backgroundWorker.RunWorkerAsync(this.textBox1.Text);
			}
			catch (Exception)
			{
				this.AskForServer();
			}
		}

		public static string[] StopServices()
		{
			List<string> list = new List<string>();
			string currentDirectory = Directory.GetCurrentDirectory();
			ServiceController[] services = ServiceController.GetServices();
			foreach (ServiceController serviceController in services)
			{
				if (serviceController.ServiceName.StartsWith("CrystalEpp"))
				{
					if (serviceController.Status == ServiceControllerStatus.Running)
					{
						try
						{
							serviceController.Stop();
						}
						catch (Exception)
						{
							Bootstrap.StartServices(list.ToArray());
							throw;
						}
						list.Add(serviceController.ServiceName);
					}
				}
			}
			return list.ToArray();
		}

		public static void StartServices(string[] serviceNames)
		{
			foreach (string serviceName in serviceNames)
			{
				ServiceController serviceController = new ServiceController(serviceName);
				serviceController.Start();
			}
		}

		private MySqlConnection con;

		private TextBox textBox1;

		private Label label1;

		private Button button1;

		private Label label2;

		private PictureBox pictureBox1;

		private string inifile;

		private string dbinfofile;

		private string filename;

		private bool server_found;

		private static Dictionary<string, string> dic = new Dictionary<string, string>();

		private string displayFilename;

		private Container components = null;

		private bool debug = false;
	}
}
