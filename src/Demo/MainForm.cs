/*
 * Runs a handheld RFID reader demo on Windows CE over a serial port with the CAEN RFID library: it
 * configures the reader, lists tag IDs by inventory, reads and writes tag memory banks, locks and
 * kills tags, runs plug-ins, and saves or loads data files. Every tag operation goes through the
 * shared Reader, its first logical source m_Source0 and the tag array m_RFIDTags, which each
 * inventory overwrites. The constructor builds the controls, the Load handler opens the reader and
 * reads its settings, and LoadConfig then replays saved settings through the same change handlers;
 * Closing stores the settings and disconnects. The bLoad flag tells those handlers when a change
 * comes from code, so they leave the log list alone. Long reads and writes loop on the UI thread
 * and call Application.DoEvents, so a second click on the same button can stop them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using com.caen.RFIDLibrary;
using System.Collections.Generic;

namespace Demo
{
	/// <summary>
	/// One form holds all state and handlers; nested types support sorting of the Read ID table.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Compared with the text typed after Ctrl+P in MainForm_KeyUp; a match puts the hidden
        /// configuration tabs back.
        /// </summary>
        private const string PASSWORD = "156271";
        /// <summary>
        /// Written as the first line of the settings file by StoreConfig; LoadConfig rejects any
        /// file whose first line differs.
        /// </summary>
        private const string IDENTIFIER = "{F6FF856C-BEA8-44f1-A35E-3B9E6DAFD5B8}";
        /// <summary>
        /// Folder of the running assembly's first module, computed once when the type is first
        /// used.
        /// </summary>
        private static String DIRECTORY = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);      
        /// <summary>
        /// Settings file shared by LoadConfig and StoreConfig; it lives beside the executable.
        /// </summary>
        private static String FILENAME = DIRECTORY + "\\config.dat";

		#region SortTagItems

		/// <summary>
		/// Soft keyboard; the focus handlers of the mask and write text boxes turn it on only while
		/// one of those boxes has focus.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel ip = new Microsoft.WindowsCE.Forms.InputPanel();
		/// <summary>
		/// Pairs a row of _lvReadID with the clicked column so _lvReadID_ColumnClick can sort rows
		/// by that column's text.
		/// </summary>
		public class SortWrapper
		{
			/// <summary>
			/// A ListItem some Mngmnt info for use in sorting
			/// </summary>
			internal ListViewItem sortItem;
			/// <summary>
			/// Index into SubItems: 0 is the tag ID text and 1 is the read count in the Read ID
			/// table.
			/// </summary>
			internal int sortColumn;
 
			/// <summary>
			/// Supply all the info needed
			/// </summary>
			public SortWrapper(ListViewItem Item, int iColumn)
			{
				sortItem = Item;
				sortColumn = iColumn;
			}
 
			/// <summary>
			/// Retrieve column's text of Item QM item in a QMWrapper class
			/// </summary>
			public string Text
			{
				get
				{
					// Throws ArgumentOutOfRangeException if the row has fewer subitems than
					// sortColumn + 1.
					return sortItem.SubItems[sortColumn].Text;
				}
			}
 
			/// <summary>
			/// Implements the comparision functionality
			/// </summary>
			public class SortComparer : System.Collections.IComparer
			{
				/// <summary>
				/// Fixed for the comparer's lifetime; a new comparer is built on every column
				/// click.
				/// </summary>
				private bool ascending;
 
				public SortComparer(bool asc)
				{
					ascending = asc;
				}
 
				/// <summary>
				/// Support our QMWrapper class's comparison
				/// </summary>
				public int Compare(object x, object y)
				{
					// Compares the column texts as strings and negates the result when descending,
					// so "A1" before "B2" ascending becomes "B2" first descending; counts compare
					// as text too, so "10" sorts before "9". Any argument that is not a
					// SortWrapper throws InvalidCastException.
					SortWrapper xi = (SortWrapper)x;
					SortWrapper yi = (SortWrapper)y;
 
					// depends on which one we click twice and it chnages their state
					return (xi.sortItem.SubItems[xi.sortColumn].Text.CompareTo (yi.sortItem.SubItems[yi.sortColumn].Text)) * (ascending ? 1 : -1);
				}
			}


        
		}
		// Add your own 'smart' stuff here to extend the ColumnHeader
		public class ColHeader : ColumnHeader
		{
			/// <summary>
			/// define some meaningful properties, whether it's sorted ascending or descending
			/// </summary>
			public bool ascending;
			// modify properties
			public ColHeader(string text, int width, HorizontalAlignment align, bool asc)
			{
				this.Text = text;
				this.Width = width;
				this.TextAlign = align;
				// ColumnClick flips this flag before sorting, so a column created with true sorts
				// descending on its first click.
				ascending = asc;
			}
 
		}



		#endregion

		#region GUI
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel _plConfiguration;
        private System.Windows.Forms.ComboBox _cbProtocol;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel _plReadID;
		private System.Windows.Forms.Panel _plReadWrite;
        private PTEMEAMS.Designs.ImageButton _ibReaderInformation;
        private PTEMEAMS.Designs.ImageButton _ibSoftwareInformation;
        private PTEMEAMS.Designs.ReadWriteOptionsPanel readWriteOptionsPanel1;
        private PTEMEAMS.Designs.ReadIDOptionsPanel readIDOptionsPanel1;
        /// <summary>
        /// Log list filled by Display and emptied by Clear; its icons come from _imageList in
        /// Images enum order.
        /// </summary>
        private System.Windows.Forms.ListView _lv;
        private System.Windows.Forms.ImageList _imageList;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Inventory table with ID and count columns, added as ColHeader objects in InitGraphics.
        /// </summary>
        private System.Windows.Forms.ListView _lvReadID;
        private System.Windows.Forms.Button _btClearReadID;
        private System.Windows.Forms.Button _btReadReadID;
        private System.Windows.Forms.Label _lbSumReadsReadID;
        private System.Windows.Forms.Label _lbSumTagsReadID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox _txtWriteReadWrite;
        private System.Windows.Forms.TextBox _txtReadReadWrite;
        private System.Windows.Forms.Label _lbWriteInfoReadWrite;
        private System.Windows.Forms.Label _lbReadInfoReadWrite;
        private System.Windows.Forms.Button _btClearReadWrite;
        private System.Windows.Forms.Button _btWriteReadWrite;
        private System.Windows.Forms.Button _btReadReadWrite;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel _plReadIDOptions;
        private System.Windows.Forms.TextBox _txtNbTagsToRead;
        private System.Windows.Forms.CheckBox _cbActiveChrono;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label _lblChrono;
        private System.Windows.Forms.TabControl tabControlConfig;
        private System.Windows.Forms.TabPage tabPageReadID;
        private System.Windows.Forms.TabPage tabPageRW;
        private System.Windows.Forms.TabPage tabPageReader;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox _cbPower;
        private System.Windows.Forms.ComboBox _cbBankMemory;
		private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TabPage tabPageModules;
		private System.Windows.Forms.Button _btModules;
		private System.Windows.Forms.ListView _lvModules;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ComboBox _cbBitRate;
		private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton _rbHexadecimal;
        private System.Windows.Forms.RadioButton _rbASCII;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox _cbEPCSize;
        private System.Windows.Forms.ComboBox _cbRFRegulation;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox _txtQvalue;
        private System.Windows.Forms.TextBox _txtReadCycle;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox _cbSessionReset;
        private System.Windows.Forms.CheckBox _cbSessionAlternate;
        private System.Windows.Forms.ComboBox _cbSession;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button _btSetEPCFilter;
        private System.Windows.Forms.TextBox _txtPosition;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox _txtMaskLenght;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox _txtMask;
        private System.Windows.Forms.CheckBox _cbActiveEPCFilter;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox _cbTIDSize;
		private System.Windows.Forms.ComboBox _cbUSERSize;
		private System.Windows.Forms.TabPage tabPageKill;
		private System.Windows.Forms.Button _btKillTag;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ListBox _lbKillTagsList;
		private System.Windows.Forms.Button _btKillRefreshList;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.TextBox _txtKillPassword;
		private System.Windows.Forms.Button _btChangeKillPassword;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TabPage tabPageLock;
		private System.Windows.Forms.Button _btChangePassword;
		private System.Windows.Forms.CheckBox _cbEPCMemoryPwdWrite;
		private System.Windows.Forms.Button _btRW3Help;
		private System.Windows.Forms.Button _btLock;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox _txtPassword;
		private System.Windows.Forms.CheckBox _cbUsePassword;
		private System.Windows.Forms.TextBox _txtAccessPassword;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ListBox _lbLockTagsList;
		private System.Windows.Forms.Button _btLockRefreshList;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label _lbUsePassword;
        private TabControl tabControlMain;
        private TabPage tabPageConfig;
        private TabPage tabPageRead;
        private TabPage tabPageWrite;       
        private TabPage tabPageAbout;
        private Button button1;
        private Panel panel5;
        private PictureBox pictureBox1;
        private Label label27;
        private Label label25;
        private Label label23;
        private LinkLabel linkLabel1;
        private Label label22;
        private PictureBox pictureBox2;
        private Label label31;
        private Label label30;
        private Label label29;
        private Label label28;
        private Label label32;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private OpenFileDialog dlgOpen;
        private SaveFileDialog dlgSave;
        /// <summary>
        /// Status lamp; its colour comes from nWriteStatus through _pnlWriteStatus_Paint.
        /// </summary>
        private Panel _pnlWriteStatus;
        private Label _lbInfoReadID;
        private Label label34;
        private TabPage tabPageFile;
        private Button btnRWLoad;
        private Button btnRWSaveAs;
        private PictureBox pictureBox5;
        private Button btnRSaveAs;
        private Label label35;
        private Label label33;
		#endregion

		/// <summary>
		/// Serial port number from the constructor; OpenReader turns 3 into "COM3:115200".
		/// </summary>
		private int ComPort;
		/// <summary>
		/// Set only after Connect returns; CloseReader, Inventory and the lock and kill handlers
		/// check it before touching the reader.
		/// </summary>
		private bool bOpen = false;

		/// <summary>
		/// Values are positions in _imageList; InitializeComponent adds exactly four icons in this
		/// order and Display casts the value to ImageIndex.
		/// </summary>
		enum Images: int
		{
			Point = 0,
			Arrow = 1,
			Success = 2,
			Fail = 3
		}
        /// <summary>
        /// Order matches the items of _cbBankMemory (RESERVED, EPC, TID, USER); values are cast to
        /// short and passed as the bank number to the library read and write calls.
        /// </summary>
        enum BankMemory { Reserved = 0, EPC = 1, TID = 2, USER = 3 }

		/// <summary>
		/// Reader management
		/// </summary>
		#region Reader management

		public void OpenReader()
		{	
			// On a failed Connect the log shows Error with the fail icon and the exception goes on
			// to DemoCAEN_Load, while bOpen stays false.
			try
			{
				this.Reader.Connect( CAENRFIDPort.CAENRFID_RS232, "COM" + ComPort.ToString() + ":115200" );
				//
				bOpen = true;
				//
			}
			catch(Exception ex)
			{     
				Display("Error", Images.Fail);
				throw ex;
			}
		}

		/// <summary>
		/// Disconnects only while bOpen is set and then clears it, so a second call does nothing.
		/// </summary>
		public void CloseReader()
		{
			try
			{
				if(bOpen)
				{
					this.Reader.Disconnect();
					bOpen=false;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region ReadID
		/// <summary>
		/// Same object as readIDOptionsPanel1.Options, taken in the constructor; its ContinuousRead
		/// and beep flags are read at the moment each read starts.
		/// </summary>
		private PTEMEAMS.Designs.ReadIDOptionsPanel.ReadIDOptions opReadIDOptions;                                     
        private bool bActiveChrono = false;
        /// <summary>
        /// Millisecond tick count from Environment.TickCount, set when a continuous read starts or
        /// ClearReadID runs while the chrono is on.
        /// </summary>
        private int StartTime = 0;

		/// <summary>
		/// Runs one inventory on m_Source0, keeps the tags in m_RFIDTags for later reads and writes
		/// of element 0, and returns one ID string per tag in reader order with duplicates kept.
		/// Returns null when the reader is not open and throws "No tag in the field" when the
		/// result is null or empty.
		/// </summary>
		public ArrayList Inventory()
		{
            ArrayList list_id;
			try
			{
				if(bOpen)
				{
                    list_id = new ArrayList();
                    // With the filter active, Mask, MaskLenght and Position are the values last
                    // parsed by _btSetEPCFilter_Click, not the current text of the boxes.
                    if (bActiveEPCFilter)
                        m_RFIDTags = m_Source0.InventoryTag(Mask, (short)MaskLenght, Position);
                    else
					    m_RFIDTags = m_Source0.InventoryTag();
					if(m_RFIDTags==null)
						throw new Exception("No tag in the field");
					if(m_RFIDTags.Length == 0) 
						throw new Exception("No tag in the field");
					//
					for(int i=0;i<m_RFIDTags.Length;i++)
					{
						// The radio buttons make exactly one display flag true; ID bytes {0x30,
						// 0xA1} become "30A1" in hex, while ASCII maps each byte to one char, 0x30
						// giving '0'.
						string et = "";
						if(bHexadecimalDisplay)
							et = System.BitConverter.ToString(m_RFIDTags[i].GetId()).Replace("-","");
						if(bASCIIDisplay)
						{
							foreach(byte c in m_RFIDTags[i].GetId())
							{
								et += Convert.ToChar(c);
							}
						}
						list_id.Add(et);
					}
                    return list_id;
				}
                // Callers that iterate the result get a NullReferenceException here; ReadTagID
                // turns it into false and the R/W read shows its message.
                return null;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}																						

		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates every control, sets layout and texts and wires each event handler named in this
        /// file; the four icons are added to _imageList in the order the Images enum expects.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._plConfiguration = new System.Windows.Forms.Panel();
            this.tabControlConfig = new System.Windows.Forms.TabControl();
            this.tabPageReader = new System.Windows.Forms.TabPage();
            this._txtQvalue = new System.Windows.Forms.TextBox();
            this._txtReadCycle = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this._cbSession = new System.Windows.Forms.ComboBox();
            this._cbSessionReset = new System.Windows.Forms.CheckBox();
            this._cbSessionAlternate = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this._cbRFRegulation = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this._cbPower = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this._cbBitRate = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this._cbProtocol = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPageReadID = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this._btSetEPCFilter = new System.Windows.Forms.Button();
            this._txtPosition = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this._txtMaskLenght = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this._txtMask = new System.Windows.Forms.TextBox();
            this._cbActiveEPCFilter = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this._rbHexadecimal = new System.Windows.Forms.RadioButton();
            this._rbASCII = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this._plReadIDOptions = new System.Windows.Forms.Panel();
            this._txtNbTagsToRead = new System.Windows.Forms.TextBox();
            this._cbActiveChrono = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.readIDOptionsPanel1 = new PTEMEAMS.Designs.ReadIDOptionsPanel();
            this.tabPageRW = new System.Windows.Forms.TabPage();
            this._txtPassword = new System.Windows.Forms.TextBox();
            this._cbUsePassword = new System.Windows.Forms.CheckBox();
            this._cbTIDSize = new System.Windows.Forms.ComboBox();
            this._cbEPCSize = new System.Windows.Forms.ComboBox();
            this._cbBankMemory = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.readWriteOptionsPanel1 = new PTEMEAMS.Designs.ReadWriteOptionsPanel();
            this._cbUSERSize = new System.Windows.Forms.ComboBox();
            this.tabPageLock = new System.Windows.Forms.TabPage();
            this._txtAccessPassword = new System.Windows.Forms.TextBox();
            this._btChangePassword = new System.Windows.Forms.Button();
            this._cbEPCMemoryPwdWrite = new System.Windows.Forms.CheckBox();
            this._btLock = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this._btRW3Help = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this._lbLockTagsList = new System.Windows.Forms.ListBox();
            this._btLockRefreshList = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.tabPageKill = new System.Windows.Forms.TabPage();
            this.panel9 = new System.Windows.Forms.Panel();
            this._txtKillPassword = new System.Windows.Forms.TextBox();
            this._btChangeKillPassword = new System.Windows.Forms.Button();
            this._lbKillTagsList = new System.Windows.Forms.ListBox();
            this._btKillRefreshList = new System.Windows.Forms.Button();
            this._btKillTag = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tabPageModules = new System.Windows.Forms.TabPage();
            this._lvModules = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this._btModules = new System.Windows.Forms.Button();
            this._lv = new System.Windows.Forms.ListView();
            this._imageList = new System.Windows.Forms.ImageList();
            this._ibReaderInformation = new PTEMEAMS.Designs.ImageButton();
            this._ibSoftwareInformation = new PTEMEAMS.Designs.ImageButton();
            this._plReadID = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this._lblChrono = new System.Windows.Forms.Label();
            this._lbInfoReadID = new System.Windows.Forms.Label();
            this._lbSumReadsReadID = new System.Windows.Forms.Label();
            this._lbSumTagsReadID = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._lvReadID = new System.Windows.Forms.ListView();
            this._btClearReadID = new System.Windows.Forms.Button();
            this._btReadReadID = new System.Windows.Forms.Button();
            this._plReadWrite = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this._pnlWriteStatus = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this._txtWriteReadWrite = new System.Windows.Forms.TextBox();
            this._txtReadReadWrite = new System.Windows.Forms.TextBox();
            this._lbWriteInfoReadWrite = new System.Windows.Forms.Label();
            this._lbReadInfoReadWrite = new System.Windows.Forms.Label();
            this._btClearReadWrite = new System.Windows.Forms.Button();
            this._btWriteReadWrite = new System.Windows.Forms.Button();
            this._lbUsePassword = new System.Windows.Forms.Label();
            this._btReadReadWrite = new System.Windows.Forms.Button();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageConfig = new System.Windows.Forms.TabPage();
            this.tabPageRead = new System.Windows.Forms.TabPage();
            this.tabPageWrite = new System.Windows.Forms.TabPage();
            this.tabPageFile = new System.Windows.Forms.TabPage();
            this.btnRSaveAs = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.btnRWLoad = new System.Windows.Forms.Button();
            this.btnRWSaveAs = new System.Windows.Forms.Button();
            this.tabPageAbout = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label22 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this._plConfiguration.SuspendLayout();
            this.tabControlConfig.SuspendLayout();
            this.tabPageReader.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPageReadID.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this._plReadIDOptions.SuspendLayout();
            this.tabPageRW.SuspendLayout();
            this.tabPageLock.SuspendLayout();
            this.tabPageKill.SuspendLayout();
            this.tabPageModules.SuspendLayout();
            this._plReadID.SuspendLayout();
            this._plReadWrite.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageConfig.SuspendLayout();
            this.tabPageRead.SuspendLayout();
            this.tabPageWrite.SuspendLayout();
            this.tabPageFile.SuspendLayout();
            this.tabPageAbout.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // _plConfiguration
            // 
            this._plConfiguration.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this._plConfiguration.Controls.Add(this.tabControlConfig);
            this._plConfiguration.Controls.Add(this._lv);
            this._plConfiguration.Controls.Add(this._ibReaderInformation);
            this._plConfiguration.Controls.Add(this._ibSoftwareInformation);
            this._plConfiguration.Location = new System.Drawing.Point(3, 3);
            this._plConfiguration.Name = "_plConfiguration";
            this._plConfiguration.Size = new System.Drawing.Size(226, 245);
            // 
            // tabControlConfig
            // 
            this.tabControlConfig.Controls.Add(this.tabPageReader);
            this.tabControlConfig.Controls.Add(this.tabPageReadID);
            this.tabControlConfig.Controls.Add(this.tabPageRW);
            this.tabControlConfig.Controls.Add(this.tabPageLock);
            this.tabControlConfig.Controls.Add(this.tabPageKill);
            this.tabControlConfig.Controls.Add(this.tabPageModules);
            this.tabControlConfig.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tabControlConfig.Location = new System.Drawing.Point(0, 0);
            this.tabControlConfig.Name = "tabControlConfig";
            this.tabControlConfig.SelectedIndex = 0;
            this.tabControlConfig.Size = new System.Drawing.Size(226, 190);
            this.tabControlConfig.TabIndex = 10;
            // 
            // tabPageReader
            // 
            this.tabPageReader.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageReader.Controls.Add(this._txtQvalue);
            this.tabPageReader.Controls.Add(this._txtReadCycle);
            this.tabPageReader.Controls.Add(this.panel3);
            this.tabPageReader.Controls.Add(this.panel1);
            this.tabPageReader.Controls.Add(this._cbProtocol);
            this.tabPageReader.Controls.Add(this.label1);
            this.tabPageReader.Controls.Add(this.label16);
            this.tabPageReader.Controls.Add(this.label5);
            this.tabPageReader.Location = new System.Drawing.Point(4, 22);
            this.tabPageReader.Name = "tabPageReader";
            this.tabPageReader.Size = new System.Drawing.Size(218, 164);
            this.tabPageReader.Text = "Reader";
            // 
            // _txtQvalue
            // 
            this._txtQvalue.Enabled = false;
            this._txtQvalue.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._txtQvalue.Location = new System.Drawing.Point(60, 98);
            this._txtQvalue.Name = "_txtQvalue";
            this._txtQvalue.Size = new System.Drawing.Size(31, 19);
            this._txtQvalue.TabIndex = 10;
            this._txtQvalue.Text = "0";
            this._txtQvalue.TextChanged += new System.EventHandler(this._txtQvalue_TextChanged);
            // 
            // _txtReadCycle
            // 
            this._txtReadCycle.Enabled = false;
            this._txtReadCycle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._txtReadCycle.Location = new System.Drawing.Point(184, 98);
            this._txtReadCycle.Name = "_txtReadCycle";
            this._txtReadCycle.Size = new System.Drawing.Size(31, 19);
            this._txtReadCycle.TabIndex = 9;
            this._txtReadCycle.Text = "0";
            this._txtReadCycle.Visible = false;
            this._txtReadCycle.TextChanged += new System.EventHandler(this._txtReadCycle_TextChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.panel3.Controls.Add(this._cbSession);
            this.panel3.Controls.Add(this._cbSessionReset);
            this.panel3.Controls.Add(this._cbSessionAlternate);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Location = new System.Drawing.Point(-2, 117);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(223, 43);
            // 
            // _cbSession
            // 
            this._cbSession.Enabled = false;
            this._cbSession.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbSession.Items.Add("S0");
            this._cbSession.Items.Add("S1");
            this._cbSession.Items.Add("S2");
            this._cbSession.Items.Add("S3");
            this._cbSession.Location = new System.Drawing.Point(62, 3);
            this._cbSession.Name = "_cbSession";
            this._cbSession.Size = new System.Drawing.Size(155, 19);
            this._cbSession.TabIndex = 10;
            this._cbSession.SelectedIndexChanged += new System.EventHandler(this._cbSession_SelectedIndexChanged);
            // 
            // _cbSessionReset
            // 
            this._cbSessionReset.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbSessionReset.Location = new System.Drawing.Point(145, 24);
            this._cbSessionReset.Name = "_cbSessionReset";
            this._cbSessionReset.Size = new System.Drawing.Size(75, 20);
            this._cbSessionReset.TabIndex = 12;
            this._cbSessionReset.Text = "Reset";
            this._cbSessionReset.Visible = false;
            this._cbSessionReset.CheckStateChanged += new System.EventHandler(this._cbSessionReset_CheckStateChanged);
            // 
            // _cbSessionAlternate
            // 
            this._cbSessionAlternate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbSessionAlternate.Location = new System.Drawing.Point(62, 24);
            this._cbSessionAlternate.Name = "_cbSessionAlternate";
            this._cbSessionAlternate.Size = new System.Drawing.Size(83, 20);
            this._cbSessionAlternate.TabIndex = 11;
            this._cbSessionAlternate.Text = "Alternate";
            this._cbSessionAlternate.Visible = false;
            this._cbSessionAlternate.CheckStateChanged += new System.EventHandler(this._cbSessionAlternate_CheckStateChanged);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(6, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(62, 20);
            this.label10.Text = "Session";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.panel1.Controls.Add(this._cbRFRegulation);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this._cbPower);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this._cbBitRate);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new System.Drawing.Point(-3, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 75);
            // 
            // _cbRFRegulation
            // 
            this._cbRFRegulation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbRFRegulation.Items.Add("ETSI_302208");
            this._cbRFRegulation.Items.Add("FCC_US");
            this._cbRFRegulation.Location = new System.Drawing.Point(96, 5);
            this._cbRFRegulation.Name = "_cbRFRegulation";
            this._cbRFRegulation.Size = new System.Drawing.Size(122, 19);
            this._cbRFRegulation.TabIndex = 18;
            this._cbRFRegulation.SelectedIndexChanged += new System.EventHandler(this._cbRFRegulation_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(7, 5);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(113, 20);
            this.label15.Text = "RF Regulation";
            // 
            // _cbPower
            // 
            this._cbPower.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbPower.Location = new System.Drawing.Point(63, 51);
            this._cbPower.Name = "_cbPower";
            this._cbPower.Size = new System.Drawing.Size(155, 19);
            this._cbPower.TabIndex = 13;
            this._cbPower.SelectedIndexChanged += new System.EventHandler(this._cbPower_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(7, 51);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 20);
            this.label14.Text = "Power";
            // 
            // _cbBitRate
            // 
            this._cbBitRate.Enabled = false;
            this._cbBitRate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbBitRate.Items.Add("TX10RX40");
            this._cbBitRate.Items.Add("TX40RX40");
            this._cbBitRate.Items.Add("TX40RX160");
            this._cbBitRate.Location = new System.Drawing.Point(63, 28);
            this._cbBitRate.Name = "_cbBitRate";
            this._cbBitRate.Size = new System.Drawing.Size(155, 19);
            this._cbBitRate.TabIndex = 2;
            this._cbBitRate.SelectedIndexChanged += new System.EventHandler(this._cbBitRate_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(7, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 20);
            this.label4.Text = "BitRate";
            // 
            // _cbProtocol
            // 
            this._cbProtocol.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbProtocol.Items.Add("ISO 18000-6B");
            this._cbProtocol.Items.Add("EPC C1G1");
            this._cbProtocol.Items.Add("EPC C1G2");
            this._cbProtocol.Location = new System.Drawing.Point(60, 4);
            this._cbProtocol.Name = "_cbProtocol";
            this._cbProtocol.Size = new System.Drawing.Size(155, 19);
            this._cbProtocol.TabIndex = 1;
            this._cbProtocol.SelectedIndexChanged += new System.EventHandler(this._cbProtocol_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 20);
            this.label1.Text = "Protocol";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(107, 101);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 20);
            this.label16.Text = "Read Cycle";
            this.label16.Visible = false;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(2, 101);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 20);
            this.label5.Text = "Q value";
            // 
            // tabPageReadID
            // 
            this.tabPageReadID.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageReadID.Controls.Add(this.panel4);
            this.tabPageReadID.Controls.Add(this.panel2);
            this.tabPageReadID.Controls.Add(this._plReadIDOptions);
            this.tabPageReadID.Controls.Add(this.readIDOptionsPanel1);
            this.tabPageReadID.Location = new System.Drawing.Point(4, 22);
            this.tabPageReadID.Name = "tabPageReadID";
            this.tabPageReadID.Size = new System.Drawing.Size(218, 164);
            this.tabPageReadID.Text = "Read ID";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.panel4.Controls.Add(this._btSetEPCFilter);
            this.panel4.Controls.Add(this._txtPosition);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Controls.Add(this._txtMaskLenght);
            this.panel4.Controls.Add(this.label12);
            this.panel4.Controls.Add(this._txtMask);
            this.panel4.Controls.Add(this._cbActiveEPCFilter);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Location = new System.Drawing.Point(-3, 97);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(223, 68);
            // 
            // _btSetEPCFilter
            // 
            this._btSetEPCFilter.BackColor = System.Drawing.Color.White;
            this._btSetEPCFilter.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this._btSetEPCFilter.Location = new System.Drawing.Point(123, 2);
            this._btSetEPCFilter.Name = "_btSetEPCFilter";
            this._btSetEPCFilter.Size = new System.Drawing.Size(97, 16);
            this._btSetEPCFilter.TabIndex = 14;
            this._btSetEPCFilter.Text = "Set";
            this._btSetEPCFilter.Visible = false;
            this._btSetEPCFilter.Click += new System.EventHandler(this._btSetEPCFilter_Click);
            // 
            // _txtPosition
            // 
            this._txtPosition.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._txtPosition.Location = new System.Drawing.Point(177, 41);
            this._txtPosition.Name = "_txtPosition";
            this._txtPosition.Size = new System.Drawing.Size(39, 19);
            this._txtPosition.TabIndex = 9;
            this._txtPosition.Text = "0";
            this._txtPosition.Visible = false;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label13.Location = new System.Drawing.Point(122, 39);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 31);
            this.label13.Text = "Position (by bit)";
            this.label13.Visible = false;
            // 
            // _txtMaskLenght
            // 
            this._txtMaskLenght.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._txtMaskLenght.Location = new System.Drawing.Point(77, 41);
            this._txtMaskLenght.Name = "_txtMaskLenght";
            this._txtMaskLenght.Size = new System.Drawing.Size(39, 19);
            this._txtMaskLenght.TabIndex = 6;
            this._txtMaskLenght.Text = "8";
            this._txtMaskLenght.Visible = false;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label12.Location = new System.Drawing.Point(8, 39);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(74, 28);
            this.label12.Text = "Mask Lenght (by bit)";
            this.label12.Visible = false;
            // 
            // _txtMask
            // 
            this._txtMask.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._txtMask.Location = new System.Drawing.Point(39, 19);
            this._txtMask.Name = "_txtMask";
            this._txtMask.Size = new System.Drawing.Size(181, 19);
            this._txtMask.TabIndex = 2;
            this._txtMask.Text = "00";
            this._txtMask.Visible = false;
            this._txtMask.GotFocus += new System.EventHandler(this._txtMask_GotFocus);
            this._txtMask.LostFocus += new System.EventHandler(this._txtMask_LostFocus);
            // 
            // _cbActiveEPCFilter
            // 
            this._cbActiveEPCFilter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbActiveEPCFilter.Location = new System.Drawing.Point(58, 0);
            this._cbActiveEPCFilter.Name = "_cbActiveEPCFilter";
            this._cbActiveEPCFilter.Size = new System.Drawing.Size(76, 20);
            this._cbActiveEPCFilter.TabIndex = 0;
            this._cbActiveEPCFilter.Text = "Active";
            this._cbActiveEPCFilter.CheckStateChanged += new System.EventHandler(this._cbActiveEPCFilter_CheckStateChanged);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(3, 1);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 20);
            this.label8.Text = "EPC Filter";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label11.Location = new System.Drawing.Point(8, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(74, 20);
            this.label11.Text = "Mask";
            this.label11.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.panel2.Controls.Add(this._rbHexadecimal);
            this.panel2.Controls.Add(this._rbASCII);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Location = new System.Drawing.Point(0, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(223, 23);
            // 
            // _rbHexadecimal
            // 
            this._rbHexadecimal.Checked = true;
            this._rbHexadecimal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._rbHexadecimal.Location = new System.Drawing.Point(55, 1);
            this._rbHexadecimal.Name = "_rbHexadecimal";
            this._rbHexadecimal.Size = new System.Drawing.Size(95, 20);
            this._rbHexadecimal.TabIndex = 5;
            this._rbHexadecimal.Text = "Hexadecimal";
            this._rbHexadecimal.CheckedChanged += new System.EventHandler(this._rbHexadecimal_CheckedChanged);
            // 
            // _rbASCII
            // 
            this._rbASCII.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._rbASCII.Location = new System.Drawing.Point(156, 1);
            this._rbASCII.Name = "_rbASCII";
            this._rbASCII.Size = new System.Drawing.Size(62, 20);
            this._rbASCII.TabIndex = 4;
            this._rbASCII.TabStop = false;
            this._rbASCII.Text = "ASCII";
            this._rbASCII.CheckedChanged += new System.EventHandler(this._rbASCII_CheckedChanged);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(0, 1);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 20);
            this.label9.Text = "Display";
            // 
            // _plReadIDOptions
            // 
            this._plReadIDOptions.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this._plReadIDOptions.Controls.Add(this._txtNbTagsToRead);
            this._plReadIDOptions.Controls.Add(this._cbActiveChrono);
            this._plReadIDOptions.Controls.Add(this.label6);
            this._plReadIDOptions.Controls.Add(this.label7);
            this._plReadIDOptions.Location = new System.Drawing.Point(0, 77);
            this._plReadIDOptions.Name = "_plReadIDOptions";
            this._plReadIDOptions.Size = new System.Drawing.Size(223, 22);
            // 
            // _txtNbTagsToRead
            // 
            this._txtNbTagsToRead.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._txtNbTagsToRead.Location = new System.Drawing.Point(120, 0);
            this._txtNbTagsToRead.Name = "_txtNbTagsToRead";
            this._txtNbTagsToRead.Size = new System.Drawing.Size(32, 19);
            this._txtNbTagsToRead.TabIndex = 2;
            this._txtNbTagsToRead.Text = "10";
            this._txtNbTagsToRead.Visible = false;
            this._txtNbTagsToRead.TextChanged += new System.EventHandler(this._txtNbTagsToRead_TextChanged);
            // 
            // _cbActiveChrono
            // 
            this._cbActiveChrono.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbActiveChrono.Location = new System.Drawing.Point(55, -1);
            this._cbActiveChrono.Name = "_cbActiveChrono";
            this._cbActiveChrono.Size = new System.Drawing.Size(76, 20);
            this._cbActiveChrono.TabIndex = 0;
            this._cbActiveChrono.Text = "Active";
            this._cbActiveChrono.CheckStateChanged += new System.EventHandler(this._cbActiveChrono_CheckStateChanged);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(0, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.Text = "Chrono";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(152, 1);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 20);
            this.label7.Text = "# Tags";
            this.label7.Visible = false;
            // 
            // readIDOptionsPanel1
            // 
            this.readIDOptionsPanel1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.readIDOptionsPanel1.Location = new System.Drawing.Point(0, 23);
            this.readIDOptionsPanel1.Name = "readIDOptionsPanel1";
            this.readIDOptionsPanel1.Size = new System.Drawing.Size(224, 54);
            this.readIDOptionsPanel1.TabIndex = 2;
            // 
            // tabPageRW
            // 
            this.tabPageRW.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageRW.Controls.Add(this._txtPassword);
            this.tabPageRW.Controls.Add(this._cbUsePassword);
            this.tabPageRW.Controls.Add(this._cbTIDSize);
            this.tabPageRW.Controls.Add(this._cbEPCSize);
            this.tabPageRW.Controls.Add(this._cbBankMemory);
            this.tabPageRW.Controls.Add(this.label17);
            this.tabPageRW.Controls.Add(this.readWriteOptionsPanel1);
            this.tabPageRW.Controls.Add(this._cbUSERSize);
            this.tabPageRW.Location = new System.Drawing.Point(4, 22);
            this.tabPageRW.Name = "tabPageRW";
            this.tabPageRW.Size = new System.Drawing.Size(218, 164);
            this.tabPageRW.Text = "R/W";
            // 
            // _txtPassword
            // 
            this._txtPassword.Enabled = false;
            this._txtPassword.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._txtPassword.Location = new System.Drawing.Point(140, 106);
            this._txtPassword.MaxLength = 8;
            this._txtPassword.Name = "_txtPassword";
            this._txtPassword.Size = new System.Drawing.Size(75, 19);
            this._txtPassword.TabIndex = 41;
            this._txtPassword.Text = "00000000";
            // 
            // _cbUsePassword
            // 
            this._cbUsePassword.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbUsePassword.Location = new System.Drawing.Point(3, 106);
            this._cbUsePassword.Name = "_cbUsePassword";
            this._cbUsePassword.Size = new System.Drawing.Size(138, 20);
            this._cbUsePassword.TabIndex = 40;
            this._cbUsePassword.Text = "Use access password";
            this._cbUsePassword.CheckStateChanged += new System.EventHandler(this._cbUsePassword_CheckStateChanged);
            // 
            // _cbTIDSize
            // 
            this._cbTIDSize.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbTIDSize.Items.Add("32 bits");
            this._cbTIDSize.Items.Add("64 bits");
            this._cbTIDSize.Location = new System.Drawing.Point(87, 71);
            this._cbTIDSize.Name = "_cbTIDSize";
            this._cbTIDSize.Size = new System.Drawing.Size(128, 19);
            this._cbTIDSize.TabIndex = 30;
            this._cbTIDSize.Visible = false;
            this._cbTIDSize.SelectedIndexChanged += new System.EventHandler(this._cbTIDSize_SelectedIndexChanged);
            // 
            // _cbEPCSize
            // 
            this._cbEPCSize.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbEPCSize.Items.Add("PC");
            this._cbEPCSize.Items.Add("96 bits");
            this._cbEPCSize.Items.Add("240 bits");
            this._cbEPCSize.Items.Add("512 bits");
            this._cbEPCSize.Location = new System.Drawing.Point(87, 71);
            this._cbEPCSize.Name = "_cbEPCSize";
            this._cbEPCSize.Size = new System.Drawing.Size(128, 19);
            this._cbEPCSize.TabIndex = 6;
            this._cbEPCSize.Visible = false;
            this._cbEPCSize.SelectedIndexChanged += new System.EventHandler(this._cbEPCSize_SelectedIndexChanged);
            // 
            // _cbBankMemory
            // 
            this._cbBankMemory.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbBankMemory.Items.Add("RESERVED");
            this._cbBankMemory.Items.Add("EPC");
            this._cbBankMemory.Items.Add("TID");
            this._cbBankMemory.Items.Add("USER");
            this._cbBankMemory.Location = new System.Drawing.Point(87, 46);
            this._cbBankMemory.Name = "_cbBankMemory";
            this._cbBankMemory.Size = new System.Drawing.Size(128, 19);
            this._cbBankMemory.TabIndex = 4;
            this._cbBankMemory.SelectedIndexChanged += new System.EventHandler(this._cbBankMemory_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label17.Location = new System.Drawing.Point(2, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 20);
            this.label17.Text = "Bank memory";
            // 
            // readWriteOptionsPanel1
            // 
            this.readWriteOptionsPanel1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.readWriteOptionsPanel1.Location = new System.Drawing.Point(0, 1);
            this.readWriteOptionsPanel1.Name = "readWriteOptionsPanel1";
            this.readWriteOptionsPanel1.Size = new System.Drawing.Size(224, 39);
            this.readWriteOptionsPanel1.TabIndex = 3;
            // 
            // _cbUSERSize
            // 
            this._cbUSERSize.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbUSERSize.Items.Add("96 bits");
            this._cbUSERSize.Items.Add("512 bits");
            this._cbUSERSize.Location = new System.Drawing.Point(87, 71);
            this._cbUSERSize.Name = "_cbUSERSize";
            this._cbUSERSize.Size = new System.Drawing.Size(128, 19);
            this._cbUSERSize.TabIndex = 35;
            this._cbUSERSize.Visible = false;
            this._cbUSERSize.SelectedIndexChanged += new System.EventHandler(this._cbUSERSize_SelectedIndexChanged);
            // 
            // tabPageLock
            // 
            this.tabPageLock.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageLock.Controls.Add(this._txtAccessPassword);
            this.tabPageLock.Controls.Add(this._btChangePassword);
            this.tabPageLock.Controls.Add(this._cbEPCMemoryPwdWrite);
            this.tabPageLock.Controls.Add(this._btLock);
            this.tabPageLock.Controls.Add(this.label21);
            this.tabPageLock.Controls.Add(this.label26);
            this.tabPageLock.Controls.Add(this._btRW3Help);
            this.tabPageLock.Controls.Add(this.label24);
            this.tabPageLock.Controls.Add(this._lbLockTagsList);
            this.tabPageLock.Controls.Add(this._btLockRefreshList);
            this.tabPageLock.Controls.Add(this.label20);
            this.tabPageLock.Location = new System.Drawing.Point(4, 22);
            this.tabPageLock.Name = "tabPageLock";
            this.tabPageLock.Size = new System.Drawing.Size(218, 164);
            this.tabPageLock.Text = "Lock";
            // 
            // _txtAccessPassword
            // 
            this._txtAccessPassword.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._txtAccessPassword.Location = new System.Drawing.Point(3, 84);
            this._txtAccessPassword.MaxLength = 8;
            this._txtAccessPassword.Name = "_txtAccessPassword";
            this._txtAccessPassword.Size = new System.Drawing.Size(83, 19);
            this._txtAccessPassword.TabIndex = 42;
            this._txtAccessPassword.Text = "00000000";
            // 
            // _btChangePassword
            // 
            this._btChangePassword.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this._btChangePassword.Location = new System.Drawing.Point(125, 83);
            this._btChangePassword.Name = "_btChangePassword";
            this._btChangePassword.Size = new System.Drawing.Size(89, 21);
            this._btChangePassword.TabIndex = 31;
            this._btChangePassword.Text = "Write";
            this._btChangePassword.Click += new System.EventHandler(this._btChangeAccessPassword_Click);
            // 
            // _cbEPCMemoryPwdWrite
            // 
            this._cbEPCMemoryPwdWrite.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbEPCMemoryPwdWrite.Location = new System.Drawing.Point(194, 106);
            this._cbEPCMemoryPwdWrite.Name = "_cbEPCMemoryPwdWrite";
            this._cbEPCMemoryPwdWrite.Size = new System.Drawing.Size(23, 20);
            this._cbEPCMemoryPwdWrite.TabIndex = 8;
            // 
            // _btLock
            // 
            this._btLock.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this._btLock.Location = new System.Drawing.Point(3, 127);
            this._btLock.Name = "_btLock";
            this._btLock.Size = new System.Drawing.Size(173, 34);
            this._btLock.TabIndex = 21;
            this._btLock.Text = "Lock the selected tag";
            this._btLock.Click += new System.EventHandler(this._btLock_Click);
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label21.Location = new System.Drawing.Point(3, 65);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(174, 20);
            this.label21.Text = "Change Access Password";
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label26.Location = new System.Drawing.Point(26, 108);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(67, 20);
            this.label26.Text = "EPC Memory";
            // 
            // _btRW3Help
            // 
            this._btRW3Help.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this._btRW3Help.Location = new System.Drawing.Point(3, 106);
            this._btRW3Help.Name = "_btRW3Help";
            this._btRW3Help.Size = new System.Drawing.Size(18, 18);
            this._btRW3Help.TabIndex = 12;
            this._btRW3Help.Text = "?";
            this._btRW3Help.Click += new System.EventHandler(this._btRW3Help_Click);
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label24.Location = new System.Drawing.Point(138, 108);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 20);
            this.label24.Text = "pwd-write";
            // 
            // _lbLockTagsList
            // 
            this._lbLockTagsList.Location = new System.Drawing.Point(3, 28);
            this._lbLockTagsList.Name = "_lbLockTagsList";
            this._lbLockTagsList.Size = new System.Drawing.Size(212, 34);
            this._lbLockTagsList.TabIndex = 37;
            // 
            // _btLockRefreshList
            // 
            this._btLockRefreshList.Location = new System.Drawing.Point(125, 3);
            this._btLockRefreshList.Name = "_btLockRefreshList";
            this._btLockRefreshList.Size = new System.Drawing.Size(90, 20);
            this._btLockRefreshList.TabIndex = 36;
            this._btLockRefreshList.Text = "Refresh list";
            this._btLockRefreshList.Click += new System.EventHandler(this._btLockRefreshList_Click);
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label20.Location = new System.Drawing.Point(3, 9);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(162, 20);
            this.label20.Text = "Select a tag";
            // 
            // tabPageKill
            // 
            this.tabPageKill.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageKill.Controls.Add(this.panel9);
            this.tabPageKill.Controls.Add(this._txtKillPassword);
            this.tabPageKill.Controls.Add(this._btChangeKillPassword);
            this.tabPageKill.Controls.Add(this._lbKillTagsList);
            this.tabPageKill.Controls.Add(this._btKillRefreshList);
            this.tabPageKill.Controls.Add(this._btKillTag);
            this.tabPageKill.Controls.Add(this.label19);
            this.tabPageKill.Controls.Add(this.label18);
            this.tabPageKill.Location = new System.Drawing.Point(4, 22);
            this.tabPageKill.Name = "tabPageKill";
            this.tabPageKill.Size = new System.Drawing.Size(218, 164);
            this.tabPageKill.Text = "Kill";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Red;
            this.panel9.Location = new System.Drawing.Point(5, -3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(213, 2);
            // 
            // _txtKillPassword
            // 
            this._txtKillPassword.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._txtKillPassword.Location = new System.Drawing.Point(3, 84);
            this._txtKillPassword.MaxLength = 8;
            this._txtKillPassword.Name = "_txtKillPassword";
            this._txtKillPassword.Size = new System.Drawing.Size(83, 19);
            this._txtKillPassword.TabIndex = 32;
            this._txtKillPassword.Text = "00000000";
            // 
            // _btChangeKillPassword
            // 
            this._btChangeKillPassword.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this._btChangeKillPassword.Location = new System.Drawing.Point(125, 83);
            this._btChangeKillPassword.Name = "_btChangeKillPassword";
            this._btChangeKillPassword.Size = new System.Drawing.Size(89, 21);
            this._btChangeKillPassword.TabIndex = 30;
            this._btChangeKillPassword.Text = "Write";
            this._btChangeKillPassword.Click += new System.EventHandler(this._btChangeKillPassword_Click);
            // 
            // _lbKillTagsList
            // 
            this._lbKillTagsList.Location = new System.Drawing.Point(3, 28);
            this._lbKillTagsList.Name = "_lbKillTagsList";
            this._lbKillTagsList.Size = new System.Drawing.Size(212, 34);
            this._lbKillTagsList.TabIndex = 3;
            // 
            // _btKillRefreshList
            // 
            this._btKillRefreshList.Location = new System.Drawing.Point(125, 3);
            this._btKillRefreshList.Name = "_btKillRefreshList";
            this._btKillRefreshList.Size = new System.Drawing.Size(90, 20);
            this._btKillRefreshList.TabIndex = 2;
            this._btKillRefreshList.Text = "Refresh list";
            this._btKillRefreshList.Click += new System.EventHandler(this._btKillRefreshList_Click);
            // 
            // _btKillTag
            // 
            this._btKillTag.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this._btKillTag.Location = new System.Drawing.Point(3, 127);
            this._btKillTag.Name = "_btKillTag";
            this._btKillTag.Size = new System.Drawing.Size(173, 34);
            this._btKillTag.TabIndex = 1;
            this._btKillTag.Text = "Kill the selected tag";
            this._btKillTag.Click += new System.EventHandler(this._btKillTag_Click);
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label19.Location = new System.Drawing.Point(3, 65);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(190, 20);
            this.label19.Text = "Change Kill Password";
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(3, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(190, 20);
            this.label18.Text = "Select a tag";
            // 
            // tabPageModules
            // 
            this.tabPageModules.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageModules.Controls.Add(this._lvModules);
            this.tabPageModules.Controls.Add(this._btModules);
            this.tabPageModules.Location = new System.Drawing.Point(4, 22);
            this.tabPageModules.Name = "tabPageModules";
            this.tabPageModules.Size = new System.Drawing.Size(218, 164);
            this.tabPageModules.Text = "PlugIns";
            // 
            // _lvModules
            // 
            this._lvModules.Columns.Add(this.columnHeader3);
            this._lvModules.Columns.Add(this.columnHeader4);
            this._lvModules.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this._lvModules.FullRowSelect = true;
            this._lvModules.Location = new System.Drawing.Point(3, 3);
            this._lvModules.Name = "_lvModules";
            this._lvModules.Size = new System.Drawing.Size(212, 112);
            this._lvModules.TabIndex = 3;
            this._lvModules.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Name";
            this.columnHeader3.Width = 142;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Version";
            this.columnHeader4.Width = 51;
            // 
            // _btModules
            // 
            this._btModules.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this._btModules.Location = new System.Drawing.Point(59, 121);
            this._btModules.Name = "_btModules";
            this._btModules.Size = new System.Drawing.Size(102, 31);
            this._btModules.TabIndex = 1;
            this._btModules.Text = "Execute";
            this._btModules.Click += new System.EventHandler(this._btModules_Click);
            // 
            // _lv
            // 
            this._lv.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this._lv.Location = new System.Drawing.Point(34, 192);
            this._lv.Name = "_lv";
            this._lv.Size = new System.Drawing.Size(189, 50);
            this._lv.SmallImageList = this._imageList;
            this._lv.TabIndex = 8;
            this._lv.View = System.Windows.Forms.View.SmallIcon;
            this._imageList.Images.Clear();
            this._imageList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this._imageList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this._imageList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this._imageList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            // 
            // _ibReaderInformation
            // 
            this._ibReaderInformation.BorderSize = 2;
            this._ibReaderInformation.DefaultColor = System.Drawing.Color.Black;
            this._ibReaderInformation.Image = ((System.Drawing.Image)(resources.GetObject("_ibReaderInformation.Image")));
            this._ibReaderInformation.Location = new System.Drawing.Point(3, 218);
            this._ibReaderInformation.Name = "_ibReaderInformation";
            this._ibReaderInformation.PressColor = System.Drawing.Color.Red;
            this._ibReaderInformation.Size = new System.Drawing.Size(25, 24);
            this._ibReaderInformation.TabIndex = 5;
            this._ibReaderInformation.Click += new System.EventHandler(this._ibReaderInformation_Click);
            // 
            // _ibSoftwareInformation
            // 
            this._ibSoftwareInformation.BorderSize = 2;
            this._ibSoftwareInformation.DefaultColor = System.Drawing.Color.Black;
            this._ibSoftwareInformation.Image = ((System.Drawing.Image)(resources.GetObject("_ibSoftwareInformation.Image")));
            this._ibSoftwareInformation.Location = new System.Drawing.Point(3, 192);
            this._ibSoftwareInformation.Name = "_ibSoftwareInformation";
            this._ibSoftwareInformation.PressColor = System.Drawing.Color.Red;
            this._ibSoftwareInformation.Size = new System.Drawing.Size(25, 23);
            this._ibSoftwareInformation.TabIndex = 4;
            this._ibSoftwareInformation.Click += new System.EventHandler(this._ibSoftwareInformation_Click);
            // 
            // _plReadID
            // 
            this._plReadID.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this._plReadID.Controls.Add(this.pictureBox4);
            this._plReadID.Controls.Add(this._lblChrono);
            this._plReadID.Controls.Add(this._lbInfoReadID);
            this._plReadID.Controls.Add(this._lbSumReadsReadID);
            this._plReadID.Controls.Add(this._lbSumTagsReadID);
            this._plReadID.Controls.Add(this.label3);
            this._plReadID.Controls.Add(this.label2);
            this._plReadID.Controls.Add(this._lvReadID);
            this._plReadID.Controls.Add(this._btClearReadID);
            this._plReadID.Controls.Add(this._btReadReadID);
            this._plReadID.Location = new System.Drawing.Point(3, 3);
            this._plReadID.Name = "_plReadID";
            this._plReadID.Size = new System.Drawing.Size(226, 242);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(102, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(121, 33);
            // 
            // _lblChrono
            // 
            this._lblChrono.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblChrono.ForeColor = System.Drawing.Color.Red;
            this._lblChrono.Location = new System.Drawing.Point(6, 225);
            this._lblChrono.Name = "_lblChrono";
            this._lblChrono.Size = new System.Drawing.Size(214, 17);
            this._lblChrono.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lbInfoReadID
            // 
            this._lbInfoReadID.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lbInfoReadID.ForeColor = System.Drawing.Color.Red;
            this._lbInfoReadID.Location = new System.Drawing.Point(77, 51);
            this._lbInfoReadID.Name = "_lbInfoReadID";
            this._lbInfoReadID.Size = new System.Drawing.Size(72, 25);
            this._lbInfoReadID.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lbSumReadsReadID
            // 
            this._lbSumReadsReadID.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this._lbSumReadsReadID.Location = new System.Drawing.Point(183, 208);
            this._lbSumReadsReadID.Name = "_lbSumReadsReadID";
            this._lbSumReadsReadID.Size = new System.Drawing.Size(40, 17);
            this._lbSumReadsReadID.Text = "0";
            this._lbSumReadsReadID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lbSumTagsReadID
            // 
            this._lbSumTagsReadID.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this._lbSumTagsReadID.Location = new System.Drawing.Point(183, 191);
            this._lbSumTagsReadID.Name = "_lbSumTagsReadID";
            this._lbSumTagsReadID.Size = new System.Drawing.Size(40, 17);
            this._lbSumTagsReadID.Text = "0";
            this._lbSumTagsReadID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(87, 208);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 17);
            this.label3.Text = "Sum of Reads";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(96, 191);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 17);
            this.label2.Text = "Sum of Tags";
            // 
            // _lvReadID
            // 
            this._lvReadID.Location = new System.Drawing.Point(4, 82);
            this._lvReadID.Name = "_lvReadID";
            this._lvReadID.Size = new System.Drawing.Size(219, 106);
            this._lvReadID.TabIndex = 2;
            this._lvReadID.View = System.Windows.Forms.View.Details;
            this._lvReadID.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this._lvReadID_ColumnClick);
            // 
            // _btClearReadID
            // 
            this._btClearReadID.BackColor = System.Drawing.Color.White;
            this._btClearReadID.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this._btClearReadID.Location = new System.Drawing.Point(155, 39);
            this._btClearReadID.Name = "_btClearReadID";
            this._btClearReadID.Size = new System.Drawing.Size(68, 37);
            this._btClearReadID.TabIndex = 1;
            this._btClearReadID.Text = "Clear";
            this._btClearReadID.Click += new System.EventHandler(this._btClearReadID_Click);
            // 
            // _btReadReadID
            // 
            this._btReadReadID.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this._btReadReadID.Location = new System.Drawing.Point(3, 39);
            this._btReadReadID.Name = "_btReadReadID";
            this._btReadReadID.Size = new System.Drawing.Size(68, 37);
            this._btReadReadID.TabIndex = 0;
            this._btReadReadID.Text = "Read";
            this._btReadReadID.Click += new System.EventHandler(this._btReadReadID_Click);
            // 
            // _plReadWrite
            // 
            this._plReadWrite.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this._plReadWrite.Controls.Add(this.label34);
            this._plReadWrite.Controls.Add(this._pnlWriteStatus);
            this._plReadWrite.Controls.Add(this.pictureBox3);
            this._plReadWrite.Controls.Add(this.button1);
            this._plReadWrite.Controls.Add(this._txtWriteReadWrite);
            this._plReadWrite.Controls.Add(this._txtReadReadWrite);
            this._plReadWrite.Controls.Add(this._lbWriteInfoReadWrite);
            this._plReadWrite.Controls.Add(this._lbReadInfoReadWrite);
            this._plReadWrite.Controls.Add(this._btClearReadWrite);
            this._plReadWrite.Controls.Add(this._btWriteReadWrite);
            this._plReadWrite.Controls.Add(this._lbUsePassword);
            this._plReadWrite.Controls.Add(this._btReadReadWrite);
            this._plReadWrite.Location = new System.Drawing.Point(3, 3);
            this._plReadWrite.Name = "_plReadWrite";
            this._plReadWrite.Size = new System.Drawing.Size(226, 245);
            // 
            // label34
            // 
            this.label34.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label34.Location = new System.Drawing.Point(4, 18);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(49, 16);
            this.label34.Text = "Operate";
            // 
            // _pnlWriteStatus
            // 
            this._pnlWriteStatus.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this._pnlWriteStatus.Location = new System.Drawing.Point(58, 15);
            this._pnlWriteStatus.Name = "_pnlWriteStatus";
            this._pnlWriteStatus.Size = new System.Drawing.Size(31, 21);
            this._pnlWriteStatus.Paint += new System.Windows.Forms.PaintEventHandler(this._pnlWriteStatus_Paint);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(102, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(121, 33);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(151, 142);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 20);
            this.button1.TabIndex = 15;
            this.button1.Text = "Copy";
            this.button1.Click += new System.EventHandler(this._ibCopy_Click);
            // 
            // _txtWriteReadWrite
            // 
            this._txtWriteReadWrite.Location = new System.Drawing.Point(3, 201);
            this._txtWriteReadWrite.Multiline = true;
            this._txtWriteReadWrite.Name = "_txtWriteReadWrite";
            this._txtWriteReadWrite.Size = new System.Drawing.Size(220, 37);
            this._txtWriteReadWrite.TabIndex = 10;
            this._txtWriteReadWrite.GotFocus += new System.EventHandler(this._txtWriteReadWrite_GotFocus);
            this._txtWriteReadWrite.LostFocus += new System.EventHandler(this._txtWriteReadWrite_LostFocus);
            // 
            // _txtReadReadWrite
            // 
            this._txtReadReadWrite.Location = new System.Drawing.Point(3, 103);
            this._txtReadReadWrite.Multiline = true;
            this._txtReadReadWrite.Name = "_txtReadReadWrite";
            this._txtReadReadWrite.ReadOnly = true;
            this._txtReadReadWrite.Size = new System.Drawing.Size(220, 37);
            this._txtReadReadWrite.TabIndex = 9;
            // 
            // _lbWriteInfoReadWrite
            // 
            this._lbWriteInfoReadWrite.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lbWriteInfoReadWrite.ForeColor = System.Drawing.Color.Red;
            this._lbWriteInfoReadWrite.Location = new System.Drawing.Point(77, 180);
            this._lbWriteInfoReadWrite.Name = "_lbWriteInfoReadWrite";
            this._lbWriteInfoReadWrite.Size = new System.Drawing.Size(146, 15);
            this._lbWriteInfoReadWrite.Text = "Too many tags in the field";
            this._lbWriteInfoReadWrite.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lbReadInfoReadWrite
            // 
            this._lbReadInfoReadWrite.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lbReadInfoReadWrite.ForeColor = System.Drawing.Color.Red;
            this._lbReadInfoReadWrite.Location = new System.Drawing.Point(77, 83);
            this._lbReadInfoReadWrite.Name = "_lbReadInfoReadWrite";
            this._lbReadInfoReadWrite.Size = new System.Drawing.Size(142, 14);
            this._lbReadInfoReadWrite.Text = "Too many tags in the field";
            this._lbReadInfoReadWrite.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _btClearReadWrite
            // 
            this._btClearReadWrite.BackColor = System.Drawing.Color.White;
            this._btClearReadWrite.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this._btClearReadWrite.Location = new System.Drawing.Point(155, 39);
            this._btClearReadWrite.Name = "_btClearReadWrite";
            this._btClearReadWrite.Size = new System.Drawing.Size(68, 37);
            this._btClearReadWrite.TabIndex = 3;
            this._btClearReadWrite.Text = "Clear";
            this._btClearReadWrite.Click += new System.EventHandler(this._btClearReadWrite_Click);
            // 
            // _btWriteReadWrite
            // 
            this._btWriteReadWrite.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this._btWriteReadWrite.Location = new System.Drawing.Point(3, 158);
            this._btWriteReadWrite.Name = "_btWriteReadWrite";
            this._btWriteReadWrite.Size = new System.Drawing.Size(68, 37);
            this._btWriteReadWrite.TabIndex = 2;
            this._btWriteReadWrite.Text = "Write";
            this._btWriteReadWrite.Click += new System.EventHandler(this._btWriteReadWrite_Click);
            // 
            // _lbUsePassword
            // 
            this._lbUsePassword.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
            this._lbUsePassword.ForeColor = System.Drawing.Color.Tomato;
            this._lbUsePassword.Location = new System.Drawing.Point(77, 153);
            this._lbUsePassword.Name = "_lbUsePassword";
            this._lbUsePassword.Size = new System.Drawing.Size(146, 14);
            // 
            // _btReadReadWrite
            // 
            this._btReadReadWrite.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this._btReadReadWrite.Location = new System.Drawing.Point(3, 60);
            this._btReadReadWrite.Name = "_btReadReadWrite";
            this._btReadReadWrite.Size = new System.Drawing.Size(68, 37);
            this._btReadReadWrite.TabIndex = 1;
            this._btReadReadWrite.Text = "Read";
            this._btReadReadWrite.Click += new System.EventHandler(this._btReadReadWrite_Click);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageConfig);
            this.tabControlMain.Controls.Add(this.tabPageRead);
            this.tabControlMain.Controls.Add(this.tabPageWrite);
            this.tabControlMain.Controls.Add(this.tabPageFile);
            this.tabControlMain.Controls.Add(this.tabPageAbout);
            this.tabControlMain.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(238, 277);
            this.tabControlMain.TabIndex = 10;
            // 
            // tabPageConfig
            // 
            this.tabPageConfig.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageConfig.Controls.Add(this._plConfiguration);
            this.tabPageConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPageConfig.Name = "tabPageConfig";
            this.tabPageConfig.Size = new System.Drawing.Size(230, 251);
            this.tabPageConfig.Text = "Configuration";
            // 
            // tabPageRead
            // 
            this.tabPageRead.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageRead.Controls.Add(this._plReadID);
            this.tabPageRead.Location = new System.Drawing.Point(4, 22);
            this.tabPageRead.Name = "tabPageRead";
            this.tabPageRead.Size = new System.Drawing.Size(230, 251);
            this.tabPageRead.Text = "Read ID";
            // 
            // tabPageWrite
            // 
            this.tabPageWrite.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageWrite.Controls.Add(this._plReadWrite);
            this.tabPageWrite.Location = new System.Drawing.Point(4, 22);
            this.tabPageWrite.Name = "tabPageWrite";
            this.tabPageWrite.Size = new System.Drawing.Size(230, 251);
            this.tabPageWrite.Text = "R/W";
            // 
            // tabPageFile
            // 
            this.tabPageFile.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageFile.Controls.Add(this.btnRSaveAs);
            this.tabPageFile.Controls.Add(this.label35);
            this.tabPageFile.Controls.Add(this.label33);
            this.tabPageFile.Controls.Add(this.pictureBox5);
            this.tabPageFile.Controls.Add(this.btnRWLoad);
            this.tabPageFile.Controls.Add(this.btnRWSaveAs);
            this.tabPageFile.Location = new System.Drawing.Point(4, 22);
            this.tabPageFile.Name = "tabPageFile";
            this.tabPageFile.Size = new System.Drawing.Size(230, 251);
            this.tabPageFile.Text = "File Browser";
            // 
            // btnRSaveAs
            // 
            this.btnRSaveAs.Location = new System.Drawing.Point(9, 139);
            this.btnRSaveAs.Name = "btnRSaveAs";
            this.btnRSaveAs.Size = new System.Drawing.Size(72, 20);
            this.btnRSaveAs.TabIndex = 13;
            this.btnRSaveAs.Text = "&Export";
            this.btnRSaveAs.Click += new System.EventHandler(this.btnRSaveAs_Click);
            // 
            // label35
            // 
            this.label35.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label35.Location = new System.Drawing.Point(9, 120);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(100, 16);
            this.label35.Text = "Read ID Data";
            // 
            // label33
            // 
            this.label33.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label33.Location = new System.Drawing.Point(9, 55);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(100, 16);
            this.label33.Text = "R/W Data";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(105, 6);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(121, 33);
            // 
            // btnRWLoad
            // 
            this.btnRWLoad.Location = new System.Drawing.Point(9, 74);
            this.btnRWLoad.Name = "btnRWLoad";
            this.btnRWLoad.Size = new System.Drawing.Size(72, 20);
            this.btnRWLoad.TabIndex = 5;
            this.btnRWLoad.Text = "&Open";
            this.btnRWLoad.Click += new System.EventHandler(this.btnRWLoad_Click);
            // 
            // btnRWSaveAs
            // 
            this.btnRWSaveAs.Location = new System.Drawing.Point(87, 74);
            this.btnRWSaveAs.Name = "btnRWSaveAs";
            this.btnRWSaveAs.Size = new System.Drawing.Size(72, 20);
            this.btnRWSaveAs.TabIndex = 3;
            this.btnRWSaveAs.Text = "&Save";
            this.btnRWSaveAs.Click += new System.EventHandler(this.btnRWSaveAs_Click);
            // 
            // tabPageAbout
            // 
            this.tabPageAbout.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tabPageAbout.Controls.Add(this.panel5);
            this.tabPageAbout.Location = new System.Drawing.Point(4, 22);
            this.tabPageAbout.Name = "tabPageAbout";
            this.tabPageAbout.Size = new System.Drawing.Size(230, 251);
            this.tabPageAbout.Text = "About";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.panel5.Controls.Add(this.label32);
            this.panel5.Controls.Add(this.label31);
            this.panel5.Controls.Add(this.label30);
            this.panel5.Controls.Add(this.label29);
            this.panel5.Controls.Add(this.label28);
            this.panel5.Controls.Add(this.label27);
            this.panel5.Controls.Add(this.label25);
            this.panel5.Controls.Add(this.label23);
            this.panel5.Controls.Add(this.linkLabel1);
            this.panel5.Controls.Add(this.label22);
            this.panel5.Controls.Add(this.pictureBox2);
            this.panel5.Controls.Add(this.pictureBox1);
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(226, 242);
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label32.Location = new System.Drawing.Point(8, 221);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(122, 16);
            this.label32.Text = "© 2010 Elnovex GmbH ";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(9, 190);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(63, 18);
            this.label31.Text = "Germany © Elnovex GmbH 2010";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(9, 176);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(121, 18);
            this.label30.Text = "00000 Sampletown";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(9, 161);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(121, 18);
            this.label29.Text = "Sample Street 1";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(9, 147);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(85, 18);
            this.label28.Text = "Elnovex GmbH";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(116, 118);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(41, 18);
            this.label27.Text = "U";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(116, 104);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(41, 18);
            this.label25.Text = "1.00";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(58, 118);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(52, 18);
            this.label23.Text = "System";
            this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.linkLabel1.Location = new System.Drawing.Point(130, 190);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(90, 18);
            this.linkLabel1.TabIndex = 3;
            this.linkLabel1.Text = "www.elnovex.example";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(58, 104);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(52, 18);
            this.label22.Text = "Version";
            this.label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(9, 45);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(191, 54);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(102, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(121, 33);
            // 
            // dlgOpen
            // 
            this.dlgOpen.Filter = "*.bis|*.*";
            // 
            // dlgSave
            // 
            this.dlgSave.Filter = "*.bis|*.*";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(238, 277);
            this.Controls.Add(this.tabControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Elnovex RFID Reader DEMO";
            this.Load += new System.EventHandler(this.DemoCAEN_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DemoCAEN_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this._plConfiguration.ResumeLayout(false);
            this.tabControlConfig.ResumeLayout(false);
            this.tabPageReader.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPageReadID.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this._plReadIDOptions.ResumeLayout(false);
            this.tabPageRW.ResumeLayout(false);
            this.tabPageLock.ResumeLayout(false);
            this.tabPageKill.ResumeLayout(false);
            this.tabPageModules.ResumeLayout(false);
            this._plReadID.ResumeLayout(false);
            this._plReadWrite.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageConfig.ResumeLayout(false);
            this.tabPageRead.ResumeLayout(false);
            this.tabPageWrite.ResumeLayout(false);
            this.tabPageFile.ResumeLayout(false);
            this.tabPageAbout.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	 
		#region Graphic methods
		/// <summary>
		/// Adds one log row with the given icon and refreshes at once so the message shows during
		/// blocking work; a null or empty message adds no row but still refreshes.
		/// </summary>
		private void Display(string Message,Images i)
		{   
		    if(Message !=null && Message !="")
			{
				ListViewItem lvItem = new ListViewItem(new string[]{Message});
				lvItem.ImageIndex = (int)i;
				_lv.Items.Add(lvItem);
			}
			_lv.Refresh();
		}

		/// <summary>
		/// Plain log line with the Point icon.
		/// </summary>
		private void Display(string Message)
		{
			Display(Message,Images.Point);
		}

		/// <summary>
		/// Empties the log; most handlers call it first unless bLoad is set.
		/// </summary>
		private void Clear()
		{
			_lv.Items.Clear();
			_lv.Refresh();
		}

		/// <summary>
		/// Shows the soft keyboard while the EPC mask box has focus.
		/// </summary>
		private void _txtMask_GotFocus(object sender, System.EventArgs e)
		{
			ip.Enabled = true;
		}

		/// <summary>
		/// Hides the soft keyboard again when the mask box loses focus.
		/// </summary>
		private void _txtMask_LostFocus(object sender, System.EventArgs e)
		{
			ip.Enabled = false;
		}

		/// <summary>
		/// Same keyboard handling for the write data box.
		/// </summary>
		private void _txtWriteReadWrite_GotFocus(object sender, System.EventArgs e)
		{
			ip.Enabled = true;
		}

		private void _txtWriteReadWrite_LostFocus(object sender, System.EventArgs e)
		{
			ip.Enabled = false;
		}

		/// <summary>
		/// The cast succeeds because InitGraphics adds ColHeader objects; a plain ColumnHeader in
		/// this list would throw InvalidCastException.
		/// </summary>
		private void _lvReadID_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{

			ColHeader clickedCol = (ColHeader)this._lvReadID.Columns[e.Column];
			// reverse the current sort direction for this column
			clickedCol.ascending =! clickedCol.ascending;
			// Captured before the list is emptied so the same number of rows is added back.
			int numItems = _lvReadID.Items.Count;
			// BeginUpdate and EndUpdate stop the list from redrawing once per removed or added
			// row.
			_lvReadID.BeginUpdate();
			// Rows are wrapped, sorted by the clicked column through SortComparer, then the same
			// ListViewItem objects are put back in sorted order.
			ArrayList SortArray = new ArrayList();
			for (int count = 0; count < numItems; count++)
			{
				SortArray.Add(new SortWrapper(_lvReadID.Items[count], e.Column));
			}
			// pass an IComparer to your sort method to hold the ListView SubItem text
			SortArray.Sort(0, SortArray.Count, new SortWrapper.SortComparer(clickedCol.ascending));
			// repopulate the ListView with your SortWrapper Object's list view items
			_lvReadID.Items.Clear();
			for (int count = 0; count < numItems; count++)
			{
				// easy
				_lvReadID.Items.Add(((SortWrapper)SortArray[count]).sortItem);
			}
			_lvReadID.EndUpdate();
		}

		/// <summary>
		/// Adds the two Read ID columns, whose 169 + 39 = 208 pixels fit the 219 pixel list, then
		/// sets DPI scaling and stretches the form to the screen's working width.
		/// </summary>
		private void InitGraphics()
		{
            // 'new ColHeader' stuff is really just to add custom buttons
            _lvReadID.Columns.Add(new ColHeader("EPC", 169, HorizontalAlignment.Left, true));
            _lvReadID.Columns.Add(new ColHeader("#", 39, HorizontalAlignment.Left, true));
			_lvReadID.Refresh();
            // Layout is scaled from a 96 DPI base, so controls keep their proportions on denser
            // screens.
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			AutoScroll = true;
			Width=Screen.PrimaryScreen.WorkingArea.Width;
			Refresh();
		}
        #endregion

		#region Handler
		private void _btConfigurationPanel_Click(object sender, System.EventArgs e)
		{
            // Shows the configuration panel above the others in the same area.
            _plConfiguration.BringToFront();
		}

		private void _btReadIDPanel_Click(object sender, System.EventArgs e)
		{
			// Clears the inventory results before bringing the Read ID panel forward.
			ClearReadID();
            _plReadID.BringToFront();
		}

		/// <summary>
		/// Sets the text box limits from the current bank size: 12 EPC bytes allow 24 characters in
		/// hex or 12 in ASCII; TID and Reserved leave the limits as they were.
		/// </summary>
		private void _btReadeWritePanel_Click(object sender, System.EventArgs e)
		{
			ClearReadWrite();
            if (CurrentBankMemory == BankMemory.EPC)
            {
                _txtReadReadWrite.MaxLength = nByteEPC * (opReadWriteOptions.HexadecimalDisplay ? 2 : 1);
                _txtWriteReadWrite.MaxLength = nByteEPC * (opReadWriteOptions.HexadecimalDisplay ? 2 : 1);
            }
            if (CurrentBankMemory == BankMemory.USER)
            {
                _txtReadReadWrite.MaxLength = nByteUSER * (opReadWriteOptions.HexadecimalDisplay ? 2 : 1);
                _txtWriteReadWrite.MaxLength = nByteUSER * (opReadWriteOptions.HexadecimalDisplay ? 2 : 1);
            }
            _lbUsePassword.Text = "";
            // Shows the access password in use so the user sees it before writing.
            if (PasswordUsed)
                _lbUsePassword.Text = "Use PWD= " + _txtPassword.Text;
            _plReadWrite.BringToFront();
		}

        #endregion



        #region Demo
        #region Reader configuration
		/// <summary>
		/// Number of distinct tags that stops the chrono; the default matches the text box's
		/// initial "10".
		/// </summary>
		private int iNbTagsToRead = 10;
        private bool bHexadecimalDisplay=true;  
        /// <summary>
        /// One zero byte with MaskLenght 8 and Position 0 until the Set button parses new values.
        /// </summary>
        private byte[] Mask = new byte[1];
        private short MaskLenght = 8;
        private short Position;
        /// <summary>
        /// Chosen by _cbBankMemory_SelectedIndexChanged; read, write and file export pick addresses
        /// and lengths by it.
        /// </summary>
        private BankMemory CurrentBankMemory = BankMemory.EPC;
        private PTEMEAMS.Designs.ReadWriteOptionsPanel.ReadWriteOptions opReadWriteOptions;
        /// <summary>
        /// Each entry is an ArrayList of [string ID, int count]; ReadTagID updates it and
        /// DisplayTagID renders it.
        /// </summary>
        ArrayList ListTags = new ArrayList();

        /// <summary>
        /// Start address and byte count for the EPC bank; 4 and 12 match the "96 bits" choice. The
        /// write loop advances address by the chunk's byte length, so addresses count bytes here.
        /// </summary>
        int addressEPC=4;
        int nByteEPC=12;
        /// <summary>
        /// TID bank read from address 0; 4 bytes is the "32 bits" choice.
        /// </summary>
        int addressTID=0;
        int nByteTID=4;
        /// <summary>
        /// USER bank from address 0; 12 bytes is the "96 bits" choice.
        /// </summary>
        int addressUSER=0;
        int nByteUSER=12;
		//
        private bool bLoad = true;
        private bool bASCIIDisplay;
        /// <summary>
        /// When set, each read swaps the session between S2 and S3 before inventorying.
        /// </summary>
        private bool bAlternate;
        /// <summary>
        /// When set together with alternation, the session is reset after the swap.
        /// </summary>
        private bool bReset;
        /// <summary>
        /// Mirrors the EPC filter checkbox and chooses the filtered inventory call in Inventory.
        /// </summary>
        private bool bActiveEPCFilter;

        #endregion

        #region Members
        // Protocol
        private com.caen.RFIDLibrary.CAENRFIDReader Reader;
        /// <summary>
        /// First logical source from Reader.GetSources; stays null if loading fails before that
        /// step, so later handlers then fail and report through their catches.
        /// </summary>
        private com.caen.RFIDLibrary.CAENRFIDLogicalSource m_Source0;
        /// <summary>
        /// Overwritten by every inventory, including those in the lock, kill and refresh handlers;
        /// reads and writes target element 0 of the latest result.
        /// </summary>
        private com.caen.RFIDLibrary.CAENRFIDTag[] m_RFIDTags;
        /// <summary>
        /// Minimum firmware version 2.1.2 checked by the reader information handler.
        /// </summary>
        private System.Version versionRef = new Version(2, 1, 2);


        // Sound
        private PTEMEAMS.Multimedia.SoundWrapper Sound = null;
        // Plugins
        private ArrayList Modules = null;

        /// <summary>
        /// Started at the end of loading; its ResumeEvent re-applies the settings after the device
        /// wakes.
        /// </summary>
        private PTEMEAMS.Windows.WakeUp WakeUp = new PTEMEAMS.Windows.WakeUp();

        /// <summary>
        /// Slot positions matter: the three nulls make AddTabPages put Lock, Kill and PlugIns back
        /// at indexes 3, 4 and 5.
        /// </summary>
        private TabPage[] hiddenPages;
        /// <summary>
        /// Main tabs removed while a continuous read runs; the null keeps the Read tab in place and
        /// preserves the other slots for reinsertion.
        /// </summary>
        private TabPage[] onReadPages;
        /// <summary>
        /// Main tabs removed during an R/W read or write; the R/W tab itself stays.
        /// </summary>
        private TabPage[] onWritePages;

        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first because InitGraphics and the following lines use the
        /// controls it creates; the options objects are taken from the panels once and shared
        /// afterwards.
        /// </summary>
        public MainForm(int ComPort)
        {
            InitializeComponent();
            InitGraphics();
            _lbReadInfoReadWrite.Text = "";
            _lbWriteInfoReadWrite.Text = "";
            this.ComPort = ComPort;
            opReadIDOptions = readIDOptionsPanel1.Options;
            opReadWriteOptions = readWriteOptionsPanel1.Options;
            readIDOptionsPanel1.BackColor = panel4.BackColor;
            readWriteOptionsPanel1.BackColor = panel4.BackColor;
            hiddenPages = new TabPage[]{null, null, null, tabPageLock,tabPageKill,tabPageModules};
            onReadPages = new TabPage[] { tabPageConfig, null, tabPageWrite,tabPageFile, tabPageAbout };
            onWritePages = new TabPage[] { tabPageConfig, tabPageRead, null, tabPageFile, tabPageAbout };
            // The hidden tabs stay out of the configuration tabs until the Ctrl+P password is
            // entered.
            RemoveTabPages(tabControlConfig, hiddenPages);
            RemoveTabPages(tabControlConfig, new TabPage[] { tabPageModules });

        }
        #endregion

        #region other functions
        /// <summary>
        /// Puts pages back by position: for {null, null, null, Lock, Kill, PlugIns} on three tabs
        /// the nulls advance index to 3, so Lock goes to 3, Kill to 4 and PlugIns to 5. Pages
        /// already present are skipped, index is clamped to Count so Insert stays in range, and the
        /// previously selected tab is selected again.
        /// </summary>
        static void AddTabPages(TabControl control, TabPage[] pages)
        {
            TabPage selected = control.SelectedTab;
            control.SuspendLayout();
            int index = 0;
            foreach (TabPage page in pages)
            {
                if (page != null && !control.TabPages.Contains(page))
                    control.TabPages.Insert(index, page);
                index++;
                index = Math.Min(index, control.TabPages.Count);
            }
            control.ResumeLayout();
            control.SelectedTab = selected;
        }

        /// <summary>
        /// Removes each listed page that is present; nulls and absent pages are skipped.
        /// </summary>
        static void RemoveTabPages(TabControl control, TabPage[] pages)
        {
            control.SuspendLayout();
            foreach (TabPage page in pages)
            {
                if (page != null && control.TabPages.Contains(page))
                    control.TabPages.RemoveAt(control.TabPages.IndexOf(page));
            }
            control.ResumeLayout();
        }
        #endregion

        #region Events
        /// <summary>
        /// The form is disabled and bLoad set while the reader is opened, so combo and text changes
        /// made here fire their handlers without clearing the log. Any exception ends the sequence,
        /// disables the configuration tabs and is reported; LoadConfig runs in every case.
        /// </summary>
        private void DemoCAEN_Load(object sender, System.EventArgs e)
		{
			try 
			{
                this.Enabled = false;
                // Show and Refresh paint the form before the blocking serial calls begin.
                Show();
                Refresh();
                bLoad = true;
				// If the sound cannot load, a message appears and Sound stays null; later Play
				// calls then throw into the empty catches in ReadTagID.
				string path = @"\Windows\exclam.wav";
				try 
				{
					Sound = new PTEMEAMS.Multimedia.SoundWrapper(path);
				}
				catch 
				{
					MessageBox.Show("Error loading sound file : \n" + path);
				}
				Clear();
                // CAEN Reader creation
                this.Reader = new com.caen.RFIDLibrary.CAENRFIDReader();
                // CAEN Reader opening
                OpenReader();
                Display("Reader opened (COM" + ComPort.ToString() + ":)", Images.Success);
				CAENRFIDLogicalSource[] sources;
				if(bOpen)
				{
                    // Waits 250 ms after connecting before the first query to the reader.
                    System.Threading.Thread.Sleep(250);

                    // Get protocol
                    switch (this.Reader.GetProtocol())
					{
						// Setting SelectedItem fires _cbProtocol_SelectedIndexChanged, which sends
						// the same protocol back to the reader and sets the bank and size
						// defaults.
						case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G1:
							_cbProtocol.SelectedItem="EPC C1G1";
							break;
						case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G2:
							_cbProtocol.SelectedItem="EPC C1G2";
							break;
						case CAENRFIDProtocol.CAENRFID_PROTOCOL_ISO180006B:
							_cbProtocol.SelectedItem="ISO 18000-6B";
							break;
						default :
							MessageBox.Show("Error loading Protocol");
							break;
					}	
					Display("Get Protocol: OK", Images.Success);
                    //Get BitRate
                    if (this.Reader.GetReaderInfo().GetModel() == "A528")
                    {
                        // The enum name becomes the combo text; only names present in
                        // _cbRFRegulation's items match an entry.
                        _cbRFRegulation.Text = this.Reader.GetRFRegulation().ToString();
                    }
                    else
                    {
                        // Models other than "A528" get prefixed bitrate names, the exact strings
                        // _cbBitRate_SelectedIndexChanged switches on.
                        _cbBitRate.Items.Clear();
                        _cbBitRate.Items.Add("DSB_ASK_FM0_TX10RX40");
                        _cbBitRate.Items.Add("DSB_ASK_FM0_TX40RX40");
                        _cbBitRate.Items.Add("DSB_ASK_FM0_TX40RX160");

                        switch (this.Reader.GetBitRate())
                        {
                            case CAENRFIDBitRate.CAENRFID_BITRATE_TX10RX40:
                                _cbBitRate.Text = "DSB_ASK_FM0_TX10RX40";
                                break;
                            case CAENRFIDBitRate.CAENRFID_BITRATE_TX40RX160:
                                _cbBitRate.Text = "DSB_ASK_FM0_TX40RX160";
                                break;
                            case CAENRFIDBitRate.CAENRFID_BITRATE_TX40RX40:
                                _cbBitRate.Text = "DSB_ASK_FM0_TX40RX40";
                                break;
                        }
                        Display("Get BitRate: OK", Images.Success);
                    }
                    // Get logical sources
                    sources = Reader.GetSources();
                    // Without a logical source no inventory is possible, so loading stops here
                    // through the outer catch.
                    if (sources.Length == 0)
                        throw new Exception("No logical sources");
                    m_Source0 =sources[0];
					Display("Get Logical Sources: OK", Images.Success);
                    //
                    _txtQvalue.Text = 3.ToString();
                    Display("Get Q value: OK", Images.Success);
                    switch (m_Source0.GetSession_EPC_C1G2())
                    {
                        case CAENRFIDLogicalSourceConstants.SESSION_S0:
                            _cbSession.Text = "S0";
                            break;
                        case CAENRFIDLogicalSourceConstants.SESSION_S1:
                            _cbSession.Text = "S1";
                            break;
                        case CAENRFIDLogicalSourceConstants.SESSION_S2:
                            _cbSession.Text = "S2";
                            break;
                        case CAENRFIDLogicalSourceConstants.SESSION_S3:
                            _cbSession.Text = "S3";
                            break;
                    }
                    Display("Get Session: OK", Images.Success);
					//
                    try
                    {
                        // Each known model gets its own power list; errors in this block are
                        // swallowed so plug-in loading and WakeUp still run.
                        if (this.Reader.GetReaderInfo().GetModel() == "A828" ||
                            this.Reader.GetReaderInfo().GetModel() == "A828EU" ||
                            this.Reader.GetReaderInfo().GetModel() == "A828US")
                        {
                            _cbPower.Enabled = false;
                            _cbRFRegulation.Enabled = false;
                            _txtReadCycle.Enabled = false;
                        }
                        else if (this.Reader.GetReaderInfo().GetModel() == "A828AEU" ||
                            this.Reader.GetReaderInfo().GetModel() == "A828AUS")
                        {
                            _cbPower.Items.Add("50 mW");
                            _cbPower.Items.Add("200 mW");
                            _cbPower.Text = "200 mW";
                            _cbRFRegulation.Enabled = false;
                            _txtReadCycle.Enabled = false;
                        }
                        else if (this.Reader.GetReaderInfo().GetModel() == "A528")
                        {
                            _cbPower.Items.Add("10 mW");
                            _cbPower.Items.Add("25 mW");
                            _cbPower.Items.Add("50 mW");
                            _cbPower.Items.Add("100 mW");
                            _cbPower.Items.Add("200 mW");
                            _cbPower.Items.Add("300 mW");
                            _cbPower.Items.Add("400 mW");
                            _cbPower.Items.Add("500 mW");
                            _cbPower.Text = "10 mW";
                            _txtReadCycle.Text = m_Source0.GetReadCycle().ToString();
                        }
                        else
                        {
                            _cbPower.Enabled = false;
                            Display("Reader unknown: " + this.Reader.GetReaderInfo().GetModel().ToString(), Images.Fail);
                            Display("Power can't be modified", Images.Fail);
                            _cbRFRegulation.Enabled = false;
                            _txtReadCycle.Enabled = false;
                        }
                        tabControlConfig.SelectedIndex = 0;
                    }
                    catch (Exception) { }
                    
				}
				try
				{
					// Lists each plug-in by key and version; _btModules_Click looks one up again
					// by the key text in the first column.
					Modules = PTEMEAMS.Modules.ModuleManager.Instance.Get(typeof(PTEMEAMS.Modules.CAENModule));
					if(Modules!=null)
					{
						foreach(PTEMEAMS.Modules.CAENModule c in Modules)
						{
							ListViewItem item = new ListViewItem(
								new string[]{c.Key,c.Version.ToString()});
							_lvModules.Items.Add(item);
						}
						Display("Plug-ins loaded", Images.Success);
					}
					else
						Display("No Plug-ins found", Images.Success);					
					
				}
                catch (Exception)
                {
                    Display("Error in Plug-ins loading", Images.Fail);
                }
                
				//
				WakeUp.Start();
				// Resume events are handled only after WakeUp has started.
				WakeUp.ResumeEvent += new EventHandler(WakeUp_ResumeEvent);
            }

            catch (Exception ex)
			{
				// The configuration tabs are disabled so no setting can be sent to a reader that
				// did not open.
				MessageBox.Show(ex.Message + "\nPlease, check the CAEN reader connection on the Xmod.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                tabControlConfig.Enabled = false;
                Display("Error during the loading", Images.Fail);
			}
            finally
            {
                // Runs on success and failure, so handlers fired later by user changes clear the
                // log again.
                bLoad = false;
                this.Enabled = true;
            }
            // Replays the saved settings; with bLoad now false those handlers clear the log as
            // they run.
            LoadConfig();
        }


		private delegate void d_ResumeEvent(object sender, EventArgs e);
		/// <summary>
		/// Marshals to the UI thread with Invoke, then re-sends bitrate, power, Q, read cycle and
		/// session by calling their handlers with a null sender. bLoad is forced true during the
		/// replay and restored afterwards, even when a handler throws.
		/// </summary>
		private void WakeUp_ResumeEvent(object sender, EventArgs e)
		{
			if(this.InvokeRequired)
			{
				d_ResumeEvent d = new d_ResumeEvent(WakeUp_ResumeEvent);
				this.Invoke(d, new object[]{sender,e});
				return;
			}

			// Variable global
			bool curLoad = bLoad;

			try
			{
				bLoad = true;
				Clear();
                Display("RESUME", Images.Arrow);
				_cbBitRate_SelectedIndexChanged(null,e);
				_cbPower_SelectedIndexChanged(null,e);
				_txtQvalue_TextChanged(null,e);
				_txtReadCycle_TextChanged(null,e);
				_cbSession_SelectedIndexChanged(null,e);
			}
			catch(Exception ex)
			{
				Display(ex.Message,Images.Fail);
			}
			finally
			{
				bLoad = curLoad;
			}
		}
		
        /// <summary>
        /// StoreConfig runs before disconnecting, so settings are saved even when the disconnect
        /// fails.
        /// </summary>
        private void DemoCAEN_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            StoreConfig();
			try
			{
				// A new delegate for the same method on the same object compares equal, so this
				// removes the subscription made at load.
				WakeUp.ResumeEvent -= new EventHandler(WakeUp_ResumeEvent);
				WakeUp.Stop();
				CloseReader();
				Display("Reader closed", Images.Arrow);
			}
			catch( Exception ex)
			{
				MessageBox.Show("Error:\n" + ex.Message,"Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}            
		}

        /// <summary>
        /// ISO 18000-6B sets EPC reads to address 8 and 16 bytes and disables the bank choice. For
        /// EPC C1G2 the protocol is sent except on "A528", where the combo is disabled instead, and
        /// the bank, EPC, TID and USER sizes are reset to EPC, 96, 32 and 96 bits.
        /// </summary>
        private void _cbProtocol_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                if (!bLoad) Clear();
                // With no selected item ToString throws, and the catch logs "Set Protocol: Fail"
                // and shows a message box.
                switch (_cbProtocol.SelectedItem.ToString())
                {
                    case "ISO 18000-6B":
                        this.Reader.SetProtocol(CAENRFIDProtocol.CAENRFID_PROTOCOL_ISO180006B);
                        addressEPC=8;
                        nByteEPC=16;
                        _cbBankMemory.Enabled = false;
                        break;
                    case "EPC C1G1":
                        this.Reader.SetProtocol(CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G1);
                        Display("'Read/Write' presently unsupported.", Images.Arrow);
                        _cbBankMemory.Enabled = false;
                        break;
                    case "EPC C1G2":

                        if (this.Reader.GetReaderInfo().GetModel() != "A528")
                            this.Reader.SetProtocol(CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G2);
                        else _cbProtocol.Enabled = false;
                        _cbBankMemory.Enabled = true;
                        _cbBankMemory.SelectedItem = "EPC";
                        _cbEPCSize.SelectedItem = "96 bits";
                        // Called directly because SelectedIndexChanged does not fire when "96
                        // bits" was already selected; this resets addressEPC and nByteEPC to 4 and
                        // 12 after ISO set them to 8 and 16.
                        _cbEPCSize_SelectedIndexChanged(null, null);
                        _cbTIDSize.SelectedItem = "32 bits";
                        _cbUSERSize.SelectedItem = "96 bits";
                        break;
                }
				Display("Set Protocol: OK", Images.Success);
			}
			catch( Exception ex)
			{
				Display("Set Protocol: Fail", Images.Fail);
				MessageBox.Show("Error:\n" + ex.Message,"Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
        }
        /// <summary>
        /// Logs the assembly name and version, with the minor part padded to two digits, so 1.5
        /// shows as "1.05".
        /// </summary>
        private void _ibSoftwareInformation_Click(object sender, System.EventArgs e)
        {
            Clear();
            Display("App: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, Images.Arrow);
            Display("Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString().PadLeft(2, '0'), Images.Arrow);
        }
        /// <summary>
        /// Logs model, serial, firmware and library versions plus current radio settings; the first
        /// failing query stops the list and shows a message box.
        /// </summary>
        private void _ibReaderInformation_Click(object sender, System.EventArgs e)
		{
            try
			{
				Clear();
                Display("CAEN Reader Information", Images.Arrow);
				CAENRFIDReaderInfo reader_info = Reader.GetReaderInfo();
                Display("Model: " + reader_info.GetModel());
                Display("Serial Number: " + reader_info.GetSerialNumber().ToString());
                string val = Reader.GetFirmwareRelease().ToString();
                Display("FW Version: " + val, Images.Arrow);
                if (Reader.GetReaderInfo().GetModel() == "A528")
                {
                    // Requires three dot-separated numbers: "2.1.3" passes on build 3 >= 2,
                    // "2.2.0" passes on minor, "2.0.9" fails, and "2.1" does not match and gets
                    // the same warning.
                    System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("^([\\d]+)\\.([\\d]+)\\.([\\d]+)$");
                    System.Text.RegularExpressions.Match m = reg.Match(val);
                    if (m.Success)
                    {
                        if (int.Parse(m.Groups[1].Value) > versionRef.Major)
                            Display("Firmware version: OK", Images.Success);
                        else if (int.Parse(m.Groups[1].Value) == versionRef.Major && int.Parse(m.Groups[2].Value) > versionRef.Minor)
                            Display("Firmware version: OK", Images.Success);
                        else if (int.Parse(m.Groups[1].Value) == versionRef.Major && int.Parse(m.Groups[2].Value) == versionRef.Minor && int.Parse(m.Groups[3].Value) >= versionRef.Build)
                            Display("Firmware version: OK", Images.Success);
                        else Display("This firmware version may not support all the functionalities of this demo", Images.Fail);
                    }
                    else Display("This firmware version may not support all the functionalities of this demo", Images.Fail);
                }
                System.Reflection.Assembly a;
                
                // Loads the library by assembly name to report its version; if it cannot be found
                // the catch shows a message and the remaining lines are skipped.
                a = System.Reflection.Assembly.Load("CAENRFIDLibraryPocketPC");

                System.Reflection.AssemblyName n = a.GetName();
                Version v = n.Version;
                Display(string.Format("DLL version: {0}.{1}.{2}", v.Major, v.Minor, v.Build).ToString(), Images.Arrow);
                Display("Protocol : " + Reader.GetProtocol().ToString());
                Display("RF Regulation : " + Reader.GetRFRegulation().ToString());
                Display("Power : " + Reader.GetPower().ToString());
                Display("BitRate : " + Reader.GetBitRate().ToString());
				Display("Q Value : " + Reader.GetQ_EPC_C1G2().ToString());
                if (reader_info.GetModel() == "A528")
                {
                    Display("LBT Mode : " + (Reader.GetLBTMode() == 1 ? "true" : "false"));
                    Display("RF Channel : " + Reader.GetRFChannel().ToString());
                }
				if(m_Source0!=null)
				{
					// An empty message adds no row, so this line only refreshes the log.
					Display("");
					Display("------ Logical Source");
					Display("Session : " + m_Source0.GetSession_EPC_C1G2().ToString());
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show("Error:\n" + ex.Message,"Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
        }
        /// <summary>
        /// S0 and S1 hide and uncheck Alternate, which fires its handler to clear bAlternate and
        /// hide Reset; S2 and S3 only show the Alternate box.
        /// </summary>
        private void _cbSession_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                if (!bLoad) Clear();
                switch (_cbSession.SelectedItem.ToString())
                {
                    case "S0":
                        m_Source0.SetSession_EPC_C1G2(CAENRFIDLogicalSourceConstants.SESSION_S0);
                        _cbSessionAlternate.Visible = false;
                        _cbSessionAlternate.Checked = false;
                        break;
                    case "S1":
                        m_Source0.SetSession_EPC_C1G2(CAENRFIDLogicalSourceConstants.SESSION_S1);
                        _cbSessionAlternate.Visible = false;
                        _cbSessionAlternate.Checked = false;
                        break;
                    case "S2":
                        m_Source0.SetSession_EPC_C1G2(CAENRFIDLogicalSourceConstants.SESSION_S2);
                        _cbSessionAlternate.Visible = true;
                        break;
                    case "S3":
                        m_Source0.SetSession_EPC_C1G2(CAENRFIDLogicalSourceConstants.SESSION_S3);
                        _cbSessionAlternate.Visible = true;
                        break;
                }
                Display("Set session: OK", Images.Success);
            }
            catch (Exception) { Display("Set session: Fail", Images.Fail); }
		}

		/// <summary>
		/// Shows or hides the mask, length and position fields; with the filter on and a model
		/// other than "A528" the selected flag is set to the S3 constant, otherwise to S0.
		/// </summary>
		private void _cbActiveEPCFilter_CheckStateChanged(object sender, System.EventArgs e)
		{
            try
            {
                if (!bLoad) Clear();
             
                // Display EPC Filter control
                label11.Visible = _cbActiveEPCFilter.Checked;
                label12.Visible = _cbActiveEPCFilter.Checked;
                label13.Visible = _cbActiveEPCFilter.Checked;
                _txtMask.Visible = _cbActiveEPCFilter.Checked;
                _txtMaskLenght.Visible = _cbActiveEPCFilter.Checked;
                _txtPosition.Visible = _cbActiveEPCFilter.Checked;
                _btSetEPCFilter.Visible = _cbActiveEPCFilter.Checked;
                bActiveEPCFilter = _cbActiveEPCFilter.Checked;
                if (bActiveEPCFilter && this.Reader.GetReaderInfo().GetModel() != "A528")
                    m_Source0.SetSelected_EPC_C1G2(CAENRFIDLogicalSourceConstants.SESSION_S3);
                else m_Source0.SetSelected_EPC_C1G2(CAENRFIDLogicalSourceConstants.SESSION_S0);
                Display("Set Selected: OK", Images.Success);
            }
            catch (Exception) { Display("Set Selected: Fail", Images.Fail); }
        }
        /// <summary>
        /// Reset is offered only while alternation is on.
        /// </summary>
        private void _cbSessionAlternate_CheckStateChanged(object sender, System.EventArgs e)
        {
            bAlternate = _cbSessionAlternate.Checked;
            _cbSessionReset.Visible = _cbSessionAlternate.Checked;
        }
		/// <summary>
		/// Radio buttons are exclusive, so this and the ASCII handler keep exactly one display flag
		/// true for Inventory.
		/// </summary>
		private void _rbHexadecimal_CheckedChanged(object sender, System.EventArgs e)
		{
			bHexadecimalDisplay = _rbHexadecimal.Checked;
		}

		private void _rbASCII_CheckedChanged(object sender, System.EventArgs e)
		{
			bASCIIDisplay = _rbASCII.Checked;
		}
        /// <summary>
        /// Read by the Read ID click before each start while alternation is on.
        /// </summary>
        private void _cbSessionReset_CheckStateChanged(object sender, System.EventArgs e)
        {
            bReset = _cbSessionReset.Checked;
        }
		#endregion

        #region Reader configuration
        /// <summary>
        /// Models other than "A528" accept the three DSB_ASK_FM0 names; "A528" accepts the names
        /// the regulation handler puts in the list. A name with no case sends nothing but still
        /// logs OK, while no selection throws and logs Fail.
        /// </summary>
        private void _cbBitRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                if (!bLoad) Clear();
                if (this.Reader.GetReaderInfo().GetModel() != "A528")
                {
                    switch (_cbBitRate.SelectedItem.ToString())
                    {
                        case "DSB_ASK_FM0_TX10RX40":
                            this.Reader.SetBitRate(CAENRFIDBitRate.CAENRFID_BITRATE_TX10RX40);
                            break;
                        case "DSB_ASK_FM0_TX40RX40":
                            this.Reader.SetBitRate(CAENRFIDBitRate.CAENRFID_BITRATE_TX40RX40);
                            break;
                        case "DSB_ASK_FM0_TX40RX160":
                            this.Reader.SetBitRate(CAENRFIDBitRate.CAENRFID_BITRATE_TX40RX160);
                            break;
                    }
                }
                else
                {
                    switch (_cbBitRate.SelectedItem.ToString())
                    {
                        case "DSB_ASK_FM0_TX40RX40":
                            this.Reader.SetBitRate(CAENRFIDBitRate.CAENRFID_BITRATE_TX40RX40);
                            break;
                        case "DSB_ASK_FM0_TX40RX160":
                            this.Reader.SetBitRate(CAENRFIDBitRate.CAENRFID_BITRATE_TX40RX160);
                            break;

                        case "DSB_ASK_FM0_TX160RX400":
                            this.Reader.SetBitRate(CAENRFIDBitRate.CAENRFID_BITRATE_TX160RX400);
                            break;
                        case "DSB_ASK_M2_TX40RX160":
                            this.Reader.SetBitRate(CAENRFIDBitRate.CAENRFID_BITRATE_DSB_ASK_M2_TX40RX160);
                            break;
                        case "PR_ASK_M4_TX40RX250":
                            this.Reader.SetBitRate(CAENRFIDBitRate.CAENRFID_BITRATE_PR_ASK_M4_TX40RX250);
                            break;
                        case "PR_ASK_M4_TX40RX300":
                            this.Reader.SetBitRate(CAENRFIDBitRate.CAENRFID_BITRATE_PR_ASK_M4_TX40RX300);
                            break;
                        case "PR_ASK_M2_TX40RX250":
                            this.Reader.SetBitRate(CAENRFIDBitRate.CAENRFID_BITRATE_PR_ASK_M2_TX40RX250);
                            break;
                    }
                }
				Display("Set BitRate: OK", Images.Success);
			}
			catch( Exception)
			{
				Display("Set BitRate: Fail", Images.Fail);
			}
        }

		/// <summary>
		/// Text that is not a 16-bit integer, such as "" or "abc", clears the log and writes back
		/// the reader's current Q, which fires this handler again with a valid value.
		/// </summary>
		private void _txtQvalue_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
                if (!bLoad) Clear();
                short _Q = Convert.ToInt16(_txtQvalue.Text);
				this.m_Source0.SetQ_EPC_C1G2(_Q);
				Display("Set Q: OK", Images.Success);
			}
			catch(Exception )
			{	
                Clear();
				Display("Invalidate value",Images.Fail);
				try
				{
					_txtQvalue.Text = m_Source0.GetQ_EPC_C1G2().ToString();
				}
				catch
				{
					Display("Impossible to get Q",Images.Fail);
				}
			}
		}

		/// <summary>
		/// The tag count box and its label appear only while the chrono is on.
		/// </summary>
		private void _cbActiveChrono_CheckStateChanged(object sender, System.EventArgs e)
		{
			bActiveChrono = _cbActiveChrono.Checked;
			_txtNbTagsToRead.Visible = _cbActiveChrono.Checked;
			label7.Visible = _cbActiveChrono.Checked;
		}

		/// <summary>
		/// A non-integer, including an empty box, shows an error and writes back the last good
		/// value, which fires this handler again.
		/// </summary>
		private void _txtNbTagsToRead_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				iNbTagsToRead = Convert.ToInt32(_txtNbTagsToRead.Text);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Error: " + ex.Message);
				_txtNbTagsToRead.Text = iNbTagsToRead.ToString();
			}
		}

		/// <summary>
		/// Parses hex pairs into Mask, so "5522" gives {0x55, 0x22} and "552" is rejected for odd
		/// length. Each field's error names the field; fields are parsed in order, so a bad
		/// Position leaves the new Mask already stored. MaskLenght is not compared with the mask's
		/// bit count.
		/// </summary>
		private void _btSetEPCFilter_Click(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					if( _txtMask.Text.Length %2 !=0 )
						throw new Exception("Length of Mask is invalid.\nUse multiple of bytes.\nex: 55 or 5522 or 552233 etc...");
					Mask = new byte[_txtMask.Text.Length/2];
					for(int i=0; i <_txtMask.Text.Length;i+=2)
					{
						Mask[i/2] = byte.Parse(_txtMask.Text.Substring(i,2),System.Globalization.NumberStyles.HexNumber);
					}
				}
				catch(Exception ex)
				{
					throw new Exception("Error setting data in 'Mask' field:\n" + ex.Message);
				}
				try
				{
					Position = short.Parse(_txtPosition.Text);
				}
				catch(Exception ex)
				{
					throw new Exception("Error setting data in 'Position' field:\n" + ex.Message);
				}
				try
				{
					MaskLenght = short.Parse(_txtMaskLenght.Text);
				}
				catch(Exception ex)
				{
					throw new Exception("Error setting data in 'Mask Length' field:\n" + ex.Message);
				}

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

        /// <summary>
        /// Strips "mW" and parses the number, so "200 mW" sends 200; with no selection nothing is
        /// sent, yet OK and the measured power are still logged.
        /// </summary>
        private void _cbPower_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                if (!bLoad) Clear();
                if(_cbPower.SelectedIndex!=-1)
                    this.Reader.SetPower(int.Parse(_cbPower.SelectedItem.ToString().Replace("mW","").Trim()));
				Display("Set Power: OK", Images.Success);
				Display("Power measured: " + this.Reader.GetPower().ToString(), Images.Arrow);
			}
			catch( Exception ex)
			{
				Display("Set Power: Fail", Images.Fail);
				MessageBox.Show(ex.Message);
			}
        }

        private void _cbRFRegulation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A box with no selection, as on models other than the A528, has no regulation to send,
            // so the bit-rate list and the reader are left as they are.
            if (_cbRFRegulation.SelectedIndex == -1) return;
            // Saves bLoad and forces it true for the nested handler calls below; it is restored at
            // the end, also after a failed regulation change.
            bool curLoad=bLoad;
            // Default shown on failure if reading the current regulation itself throws.
            CAENRFIDRFRegulations lastRF = CAENRFIDRFRegulations.ETSI_302208;
            PsionTeklogix.WorkAboutPro.WorkAboutPro wp;
            try
            {
                if (!bLoad) Clear();
                bLoad = true;
                lastRF = this.Reader.GetRFRegulation();
                // The bitrate list is rebuilt for the chosen regulation; ETSI_300220, MALAYSIA and
                // AUSTRALIA add no entries and leave it empty.
                _cbBitRate.Items.Clear();
                switch (_cbRFRegulation.SelectedItem.ToString())
                {
                    case "ETSI_302208":
                        _cbBitRate.Items.Add("DSB_ASK_M2_TX40RX160");
                        this.Reader.SetRFRegulation(CAENRFIDRFRegulations.ETSI_302208);
                        break;
                    case "ETSI_300220":
                        this.Reader.SetRFRegulation(CAENRFIDRFRegulations.ETSI_300220);
                        break;
                    case "FCC_US":
                        _cbBitRate.Items.Add("DSB_ASK_FM0_TX160RX400");
                        this.Reader.SetRFRegulation(CAENRFIDRFRegulations.FCC_US);
                        break;
                    case "MALAYSIA":
                        this.Reader.SetRFRegulation(CAENRFIDRFRegulations.MALAYSIA);
                        break;
                    case "JAPAN":
                        _cbBitRate.Items.Add("DSB_ASK_FM0_TX40RX40");
                        _cbBitRate.Items.Add("PR_ASK_M4_TX40RX250");
                        _cbBitRate.Items.Add("PR_ASK_M4_TX40RX300");
                        this.Reader.SetRFRegulation(CAENRFIDRFRegulations.JAPAN);
                        break;
                    case "KOREA":
                        _cbBitRate.Items.Add("DSB_ASK_FM0_TX40RX40");
                        _cbBitRate.Items.Add("PR_ASK_M4_TX40RX250");
                        _cbBitRate.Items.Add("PR_ASK_M4_TX40RX300");
                        _cbBitRate.Items.Add("PR_ASK_M2_TX40RX250");
                        this.Reader.SetRFRegulation(CAENRFIDRFRegulations.KOREA);
                        break;
                    case "AUSTRALIA":
                        this.Reader.SetRFRegulation(CAENRFIDRFRegulations.AUSTRALIA);
                        break;
                    case "CHINA":
                        _cbBitRate.Items.Add("DSB_ASK_FM0_TX40RX40");
                        _cbBitRate.Items.Add("PR_ASK_M4_TX40RX250");
                        _cbBitRate.Items.Add("PR_ASK_M2_TX40RX250");
                        this.Reader.SetRFRegulation(CAENRFIDRFRegulations.CHINA);
                        break;
                    case "TAIWAN":
                        _cbBitRate.Items.Add("DSB_ASK_FM0_TX40RX40");
                        _cbBitRate.Items.Add("DSB_ASK_M2_TX40RX160");
                        _cbBitRate.Items.Add("PR_ASK_M4_TX40RX250");
                        _cbBitRate.Items.Add("PR_ASK_M2_TX40RX250");
                        this.Reader.SetRFRegulation(CAENRFIDRFRegulations.TAIWAN);
                        break;
                    case "SINGAPORE":
                        _cbBitRate.Items.Add("DSB_ASK_FM0_TX40RX40");
                        _cbBitRate.Items.Add("DSB_ASK_FM0_TX160RX400");
                        _cbBitRate.Items.Add("PR_ASK_M4_TX40RX250");
                        _cbBitRate.Items.Add("PR_ASK_M2_TX40RX250");
                        this.Reader.SetRFRegulation(CAENRFIDRFRegulations.SINGAPORE);
                        break;
                }
                Display("Set RF Regulation: OK", Images.Success);
            }
            catch (Exception)
            {
                Display("Set RF Regulation: Fail", Images.Fail);
                Display("Reader locked", Images.Arrow);
                // The previous regulation is shown again and the combo is disabled for the rest of
                // the session.
                _cbRFRegulation.Text = lastRF.ToString();
                _cbRFRegulation.Enabled = false;
            }
            // Only for user changes: on "A528" pin 72 is raised for 500 ms and lowered for 500 ms,
            // then power, Q, read cycle and session are sent again.
            if (!curLoad)
            {
                try
                {
                    if (this.Reader.GetReaderInfo().GetModel() == "A528")
                    {
                        //Power Off/On reader
                        wp = new PsionTeklogix.WorkAboutPro.WorkAboutPro();
                        wp.GPIO_SetPIN72State(true);
                        System.Threading.Thread.Sleep(500);
                        wp.GPIO_SetPIN72State(false);
                        System.Threading.Thread.Sleep(500);
                        Display("Power reset: OK", Images.Success);
                        _cbPower_SelectedIndexChanged(null, e);
                        _txtQvalue_TextChanged(null, e);
                        _txtReadCycle_TextChanged(null, e);
                        _cbSession_SelectedIndexChanged(null, e);

                    }
                }
                catch (Exception) { Display("Power reset: Fail", Images.Fail); }
            }
            Display("Load best bitrate", Images.Arrow);
            // Sets the text to the first listed preferred bitrate; regulations with no case keep
            // whatever text the combo had.
            switch (_cbRFRegulation.SelectedItem.ToString())
            {
                case "ETSI_302208":
                    _cbBitRate.Text = "DSB_ASK_M2_TX40RX160";
                    break;
                case "FCC_US":
                    _cbBitRate.Text = "DSB_ASK_FM0_TX160RX400";
                    break;
                case "JAPAN":
                    _cbBitRate.Text = "PR_ASK_M4_TX40RX250";
                    break;
                case "KOREA":
                    _cbBitRate.Text = "PR_ASK_M4_TX40RX250";
                    break;
                case "CHINA":
                    _cbBitRate.Text = "PR_ASK_M4_TX40RX250";
                    break;
                case "TAIWAN":
                    _cbBitRate.Text = "PR_ASK_M4_TX40RX250";
                    break;
                case "SINGAPORE":
                    _cbBitRate.Text = "PR_ASK_M4_TX40RX250";
                    break;
            }
            bLoad = curLoad;
        }

        /// <summary>
        /// Same pattern as Q: an invalid value clears the log and the reader's current read cycle
        /// is written back.
        /// </summary>
        private void _txtReadCycle_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!bLoad) Clear();
                short _s = Convert.ToInt16(_txtReadCycle.Text);
                this.m_Source0.SetReadCycle(_s);
                Display("Set Read Cycle: OK", Images.Success);
            }
            catch (Exception)
            {
                Clear();
                Display("Invalidate value", Images.Fail);
                try
                {
                    _txtReadCycle.Text = m_Source0.GetReadCycle().ToString();
                }
                catch
                {
                    Display("Impossible to get Read Cycle", Images.Fail);
                }
            }
        }
        #endregion

        #region Read and Write configuration
        /// <summary>
        /// Ignores -1; otherwise hides all size and password controls and shows those of the chosen
        /// bank. Write stays enabled only for EPC and USER, and the password controls appear only
        /// for EPC.
        /// </summary>
        private void _cbBankMemory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_cbBankMemory.SelectedIndex!=-1)
			{
				_cbEPCSize.Visible = false;
				_cbTIDSize.Visible = false;
				_cbUSERSize.Visible = false;
                _cbUsePassword.Visible = false;
                _txtPassword.Visible = false;
				switch(_cbBankMemory.SelectedIndex)
				{
					case 0:
                        CurrentBankMemory=BankMemory.Reserved;
                        _btWriteReadWrite.Enabled = false;
						_btReadReadWrite.Enabled = true;
						break;
					case 1:
                        CurrentBankMemory=BankMemory.EPC;
						_btWriteReadWrite.Enabled = true;
						_btReadReadWrite.Enabled = true;
						_cbEPCSize.Visible = true;
                        _cbUsePassword.Visible = true;
                        _txtPassword.Visible = true;
						break;
					case 2:
                        CurrentBankMemory=BankMemory.TID;
						_btWriteReadWrite.Enabled = false;
						_btReadReadWrite.Enabled = true;
						_cbTIDSize.Visible = true;
						break;
					case 3:
                        CurrentBankMemory=BankMemory.USER;
                        _btWriteReadWrite.Enabled = true;
                        _btReadReadWrite.Enabled = true;
						_cbUSERSize.Visible = true;
						break;

				}
			}
		}

		/// <summary>
		/// Sizes are bits divided by 8: 96 gives 12 bytes, 240 gives 30 and 512 gives 64, all from
		/// address 4; "PC" reads 2 bytes at address 2.
		/// </summary>
		private void _cbEPCSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_cbEPCSize.SelectedIndex!=-1)
			{
				addressEPC = 4;
				switch(_cbEPCSize.SelectedItem.ToString())
				{
					case "PC":
						addressEPC=2;
						nByteEPC=2;
						break;
					case "96 bits":
						addressEPC=4;
						nByteEPC=12;
						break;
					case "240 bits":
						addressEPC=4;
						nByteEPC=30;
						break;
					case "512 bits":
						addressEPC=4;
						nByteEPC=64;
						break;
				}
			}
		}

		/// <summary>
		/// 32 bits is 4 bytes and 64 bits is 8, both from TID address 0.
		/// </summary>
		private void _cbTIDSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_cbTIDSize.SelectedIndex!=-1)
			{
				addressTID=0;
				switch(_cbTIDSize.SelectedItem.ToString())
				{
					case "32 bits":
						addressTID=0;
						nByteTID=4;
						break;
					case "64 bits":
						addressTID=0;
						nByteTID=8;
						break;
				}
			}
		}

		/// <summary>
		/// 96 bits is 12 bytes and 512 bits is 64, both from USER address 0.
		/// </summary>
		private void _cbUSERSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_cbUSERSize.SelectedIndex!=-1)
			{
				addressUSER=0;
				switch(_cbUSERSize.SelectedItem.ToString())
				{
					case "96 bits":
						addressUSER=0;
						nByteUSER=12;
						break;
					case "512 bits":
						addressUSER=0;
						nByteUSER=64;
						break;
				}
			}
		}
        #endregion

        #region Read ID operation
        /// <summary>
        /// In continuous mode the button text is the state: "Read" starts a loop on the UI thread,
        /// and the Stop click, handled inside DoEvents, runs the else branch, which sets the text
        /// back so the loop ends. Otherwise one inventory is merged and shown.
        /// </summary>
        private void _btReadReadID_Click(object sender, System.EventArgs e)
        {
            if (opReadIDOptions.ContinuousRead)
            {
                if (_btReadReadID.Text == "Read")
                {
                    try
                    {
                        if (bAlternate)
                        {
                            // S2 becomes S3 and S3 becomes S2; other sessions are left as they are
                            // and never reset.
                            if (m_Source0.GetSession_EPC_C1G2() == CAENRFIDLogicalSourceConstants.SESSION_S2) m_Source0.SetSession_EPC_C1G2(CAENRFIDLogicalSourceConstants.SESSION_S3);
                            else if (m_Source0.GetSession_EPC_C1G2() == CAENRFIDLogicalSourceConstants.SESSION_S3) m_Source0.SetSession_EPC_C1G2(CAENRFIDLogicalSourceConstants.SESSION_S2);
                            if (m_Source0.GetSession_EPC_C1G2() == CAENRFIDLogicalSourceConstants.SESSION_S2 || m_Source0.GetSession_EPC_C1G2() == CAENRFIDLogicalSourceConstants.SESSION_S3)
                            {
                                if (bReset) m_Source0.ResetSession_EPC_C1G2();
                            }
                        }
                    }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                    ClearReadID();
                    // Other main tabs are removed so the user cannot leave while the loop runs.
                    RemoveTabPages(tabControlMain, onReadPages);
                    _btClearReadID.Enabled = true;
                    _btReadReadID.Text = "Stop";
                    if (bActiveChrono)
                        StartTime = Environment.TickCount;
                    while (true)
                    {
                        if ((_btReadReadID.Text.Equals("Stop")))
                        {
                            ReadTagID();
                            DisplayTagID();
                            Application.DoEvents();
                            // Each cycle waits 20 ms after letting pending clicks and paints run.
                            System.Threading.Thread.Sleep(20);
                        }
                        else break;

                    }

                }
                else
                {
                    // Runs from the nested Stop click; putting the tabs back and changing the text
                    // is what ends the loop above.
                    AddTabPages(tabControlMain, onReadPages);
                    _btClearReadID.Enabled = true;
                    _btReadReadID.Text = "Read";
                    SetStatus(0);
                }
            }
            else
            {
                try
                {
                    if (bAlternate)
                    {
                        if (m_Source0.GetSession_EPC_C1G2() == CAENRFIDLogicalSourceConstants.SESSION_S2) m_Source0.SetSession_EPC_C1G2(CAENRFIDLogicalSourceConstants.SESSION_S3);
                        else if (m_Source0.GetSession_EPC_C1G2() == CAENRFIDLogicalSourceConstants.SESSION_S3) m_Source0.SetSession_EPC_C1G2(CAENRFIDLogicalSourceConstants.SESSION_S2);
                        if (m_Source0.GetSession_EPC_C1G2() == CAENRFIDLogicalSourceConstants.SESSION_S2 || m_Source0.GetSession_EPC_C1G2() == CAENRFIDLogicalSourceConstants.SESSION_S3)
                        {
                            if (bReset) m_Source0.ResetSession_EPC_C1G2();
                        }
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
                ReadTagID();
                DisplayTagID();

            }
        }

        private void _btClearReadID_Click(object sender, System.EventArgs e)
        {
            ClearReadID();
        }

        /// <summary>
        /// Merges one inventory into ListTags and returns false on any failure, including no tags
        /// or a closed reader. It sets the lamp to yellow but leaves resetting it to the caller.
        /// </summary>
        private bool ReadTagID()
        {
            SetStatus(1);
            try
            {
                int tickCount = Environment.TickCount;
                ArrayList tags = Inventory();
                int read_time = Environment.TickCount - tickCount;
                // The condition is always true, so this never reports; read_time has no other use.
                System.Diagnostics.Trace.Assert(true, String.Format("{0:000}", read_time));

                foreach (string epc_code in tags)
                {
                    // Sound
                    _lbInfoReadID.Text = "Found";
                    _lbInfoReadID.Refresh();
                    
                    // Check if the tag is already detected and 
                    // update informations
                    bool found = false;
                    // Linear search by ID string; a match adds 1 to the stored count.
                    foreach (ArrayList tagRecord in ListTags)
                    {
                        if ((string)tagRecord[0] == epc_code)
                        {
                            tagRecord[1] = (Int32)tagRecord[1] + 1;
                            found = true;
                            // Beeps on every detection in that mode; a missing sound throws into
                            // the empty catch.
                            if (opReadIDOptions.BeepEachDetection)
                            {
                                try
                                {
                                    Sound.Play();
                                    break;
                                }
                                catch (Exception)
                                {
                                }
                            }
                            break;
                        }
                    }
                    if (!found)
                    {
                        // Add new tag
                        ArrayList tag = new ArrayList();
                        tag.Add(epc_code);
                        tag.Add(1);
                        ListTags.Add(tag);
                        // Beeps only the first time an ID is seen.
                        if (opReadIDOptions.BeepEachDifferentTag)
                        {
                            try
                            {
                                Sound.Play();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    _lbInfoReadID.Text = "";
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Renders ListTags: new IDs are added, changed counts are updated in place, and the sums
        /// are recomputed. On the call that fills an empty list the first record counts as one
        /// read; with [A,3],[B,1] that gives 2 reads and 2 tags, and the next call with [A,4],[B,1]
        /// gives 5 and 2.
        /// </summary>
        private void DisplayTagID()
        {
            int _sumTags = 0;
            int _sumReads = 0;
            foreach (ArrayList tagRecord in ListTags)
            {
                // Create row who will be added
                ListViewItem row = new ListViewItem(new string[] { 
                    tagRecord[0].ToString(), tagRecord[1].ToString() });
                
                // Add new item
                if (_lvReadID.Items.Count == 0)
                {
                    _lvReadID.Items.Add(row);
                    _sumReads = 1;
                    _sumTags = 1;
                }
                else
                {
                    // Add or update row
                    bool bFind= false;
                    for (int i = 0; i < _lvReadID.Items.Count; i++)
                    {

                        if (_lvReadID.Items[i].SubItems[0].Text == (string)tagRecord[0])
                        {
                            bFind = true;
                            // An unchanged count is not written back, which saves a redraw of that
                            // row.
                            if (_lvReadID.Items[i].SubItems[1].Text == Convert.ToString(tagRecord[1])) break;
                            _lvReadID.Items[i].SubItems[1].Text = Convert.ToString(tagRecord[1]);
                        }
                    }
                    if (!bFind) _lvReadID.Items.Add(row);
                    _sumReads += (Int32)tagRecord[1];

                    _sumTags += 1;
                }
            }

            _lbSumReadsReadID.Text = _sumReads.ToString();
            _lbSumTagsReadID.Text = _sumTags.ToString();
            if (bActiveChrono)
            {
                // With a target of 10, the first refresh that counts 10 or more distinct tags
                // computes the elapsed time and stops a running continuous read.
                if (_sumTags >= iNbTagsToRead)
                {
                    Int32 time = Environment.TickCount - StartTime;
                    if (_btReadReadID.Text == "Stop") _btReadReadID_Click(null, new System.EventArgs());
                    _lblChrono.Text = "Chrono: " + time + " ms";
                }
            }
        }

        /// <summary>
        /// Resets the tag list, table, sums and lamp; with the chrono on it also restarts timing.
        /// </summary>
        private void ClearReadID()
        {
            ListTags.Clear();
            _lvReadID.Items.Clear();
            _lbInfoReadID.Text = "";
            SetStatus(0);
            _lbSumReadsReadID.Text = "0";
            _lbSumTagsReadID.Text = "0";
            if (bActiveChrono)
                StartTime = Environment.TickCount;
            _lblChrono.Text = "";
        }
        #endregion

        #region Read and Write operation
        private void _btClearReadWrite_Click(object sender, System.EventArgs e)
		{
			ClearReadWrite();
		}

        /// <summary>
        /// Flipped by the second click during a read; the retry loop checks it and throws "User
        /// abort".
        /// </summary>
        private bool bReading = false;
        /// <summary>
        /// The first click marks a read in progress and changes the button to Abort; a click while
        /// reading only clears the flag and returns, and the running loop sees that on its next
        /// pass.
        /// </summary>
        private void _btReadReadWrite_Click(object sender, System.EventArgs e)
		{
			if(!bReading)
			{
				bReading = true;
				_btReadReadWrite.Text = "Abort";
			}
			else
			{
				bReading = false;
				_btReadReadWrite.Text = "Read";
				return;
			}
			try
			{
				RemoveTabPages(tabControlMain, onWritePages);
                // nTry is decremented at the top, so inventory is tried at most 50 times 20 ms
                // apart; the failure at nTry 0 is rethrown to the inner catch.
                int nTry = 50;
                while (nTry>=0)
                {
                    nTry--;
				    if(!bReading)
					    throw new Exception("User abort");
				    try 
				    {
					    _lbReadInfoReadWrite.Text = "Reading...";
					    _lbReadInfoReadWrite.Refresh();
					    _txtReadReadWrite.Text = "";
                        SetStatus(1);
					    ArrayList list_id = null;
					    try
					    {
						    list_id = Inventory();
					    }
					    catch
					    {
						    if(nTry<=0)
							    throw;
						    System.Threading.Thread.Sleep(20);
						    continue;
					    }
					    // Reads need exactly one tag so that m_RFIDTags[0] is the tag shown to the
					    // user.
					    if(list_id.Count>1)
						    throw new Exception("Too many tags in the field");
					    // For EPC C1G1 no read is made and data stays null, so the display step
					    // throws and the inner catch shows the message.
					    byte[] data = null;
					    switch(Reader.GetProtocol())
					    {
						    case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G1:
							    break;
						    case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G2:
							    switch(CurrentBankMemory)
							    {
								    case BankMemory.Reserved:
                                        // Reserved bank 8 bytes from 0 covers both passwords: the
                                        // kill handlers write 4 bytes at 0 and the access handler
                                        // 4 bytes at 4.
                                        data = m_Source0.ReadTagData_EPC_C1G2(m_RFIDTags[0], (short)BankMemory.Reserved, 0, 8);
									    break;
								    case BankMemory.EPC:
                                        data = m_Source0.ReadTagData_EPC_C1G2(m_RFIDTags[0], (short)BankMemory.EPC, (short)addressEPC, (short)nByteEPC);
									    break;
								    case BankMemory.TID:
                                        data = m_Source0.ReadTagData_EPC_C1G2(m_RFIDTags[0], (short)BankMemory.TID, (short)addressTID, (short)nByteTID);
									    break;
								    case BankMemory.USER:
                                        data = m_Source0.ReadTagData_EPC_C1G2(m_RFIDTags[0], (short)BankMemory.USER, (short)addressUSER, (short)nByteUSER);
									    break;
							    }
							    break;
						    case CAENRFIDProtocol.CAENRFID_PROTOCOL_ISO180006B:
                                // Uses the address 8 and 16 bytes set by the protocol handler for
                                // ISO 18000-6B.
                                data = m_Source0.ReadTagData(m_RFIDTags[0], (short)addressEPC, (short)nByteEPC);
							    break;
					    }

					    if(opReadWriteOptions.ASCIIDisplay)
					    {
						    _txtReadReadWrite.Text="";
						    for(int i=0; i <data.Length; i++)								
							    _txtReadReadWrite.Text += Convert.ToChar(data[i]);
					    }
					    if(opReadWriteOptions.HexadecimalDisplay)
					    {
						    _txtReadReadWrite.Text= System.BitConverter.ToString(data).Replace("-","");
					    }
					    _lbReadInfoReadWrite.Text = "Reading succeed";
                        SetStatus(2);
                        break;
				    }
				    catch(Exception ex) 
				    {
					    // Removes the library's "RFID Error: " prefix so the short label shows the
					    // reason.
					    _lbReadInfoReadWrite.Text = ex.Message.Replace("RFID Error: ","");
                        SetStatus(3);
                        break;
                    }
                }
			}
			catch(Exception ex) 
			{
                SetStatus(0);
				_lbReadInfoReadWrite.Text = ex.Message.Replace("RFID Error: ","");
			}
			// Runs after success, failure or abort, so the button and the removed tabs always
			// return.
			bReading = false;
			_btReadReadWrite.Text="Read";
			AddTabPages(tabControlMain, onWritePages);
		}



        /// <summary>
        /// 0 gray idle, 1 yellow busy, 2 green success, 3 red failure; any other value is out of
        /// range for the colour table.
        /// </summary>
        private int nWriteStatus = 0;
        /// <summary>
        /// Invalidate plus DoEvents repaints the lamp and also processes pending clicks, which is
        /// how Abort and Stop reach the running loops.
        /// </summary>
        private void SetStatus(int status)
        {
            nWriteStatus = status;
            _pnlWriteStatus.Invalidate();
            Application.DoEvents();
        }
        private int nBlink = 0;
        /// <summary>
        /// Yellow blinks by paint count: nBlink 1 to 5 paints yellow, 6 to 10 gray, and 11 wraps to
        /// 0, which is yellow again; it blinks only as often as SetStatus(1) repaints.
        /// </summary>
        private void _pnlWriteStatus_Paint(object sender, PaintEventArgs args)
        {
            Color[] colors ={ Color.Gray, Color.Yellow, Color.Green, Color.Red };
            Color c = colors[nWriteStatus];
            if (nWriteStatus == 1)
            {
                nBlink++;
                if (nBlink > 10) nBlink = 0;
                if (nBlink > 5) c = colors[0];
            }
            else nBlink = 0;

            Graphics g = args.Graphics;
            // One pixel less in each direction keeps the right and bottom border inside the panel.
            Rectangle rect = new Rectangle(0, 0, _pnlWriteStatus.Width - 1, _pnlWriteStatus.Height - 1);
            using (SolidBrush brush = new SolidBrush(c)) g.FillRectangle(brush, rect);
            using (Pen pen = new Pen(Color.Black)) g.DrawRectangle(pen, rect);
        }



        private bool bWriting = false;
        /// <summary>
        /// Same toggle as reading: a click while writing clears bWriting, and the loop throws "User
        /// abort" at its next pass.
        /// </summary>
        private void _btWriteReadWrite_Click(object sender, System.EventArgs e)
		{
			if(!bWriting)
			{
				bWriting = true;
				_btWriteReadWrite.Text = "Abort";
			}
			else
			{
				bWriting = false;
				_btWriteReadWrite.Text = "Write";
				return;
			}
			try
			{
				_lbWriteInfoReadWrite.Text = "Writing...";
				_lbWriteInfoReadWrite.Refresh();
				RemoveTabPages(tabControlMain, onWritePages);
				string sdata = _txtWriteReadWrite.Text.Trim();
				int address=0;
				int neeprom=0;
				if( CurrentBankMemory == BankMemory.EPC)
					neeprom=nByteEPC;
				if(CurrentBankMemory == BankMemory.USER)
					neeprom=nByteUSER;
				// Buffer is the full bank length and zero-filled, so short input leaves trailing
				// zeros: hex "ABC" becomes "ABC0", giving {0xAB, 0xC0, 0, ...}. Input longer than
				// the buffer throws IndexOutOfRangeException, shown by the outer catch.
				byte[] buffer = new byte[neeprom];
				if(opReadWriteOptions.ASCIIDisplay)
				{
					for(int i=0; i<sdata.Length; i++)
					{
						buffer[i]=Convert.ToByte(sdata[i]);
					}
				}
				if(opReadWriteOptions.HexadecimalDisplay)
				{
					if(sdata.Length%2!=0)
						sdata+="0";
					for(int i=0; i <sdata.Length;i+=2)
					{
						buffer[i/2] = byte.Parse(sdata.Substring(i,2),System.Globalization.NumberStyles.HexNumber);
					}
				}
                byte[] res;
                // Any failure in an attempt, a verify mismatch included, waits 20 ms and restarts
                // from the first chunk, up to 50 more times.
                int nTry=50;
				while(true)
                {
                    SetStatus(1);
				    if(!bWriting)
					    throw new Exception("User abort");
				    try
				    {
					    // Address is reset on every attempt because the chunk loop advances it.
					    if(CurrentBankMemory == BankMemory.EPC)
					    {
						    address = addressEPC;
						    neeprom = nByteEPC;
					    }
					    if(CurrentBankMemory == BankMemory.USER)
					    {
						    address = addressUSER;
						    neeprom = nByteUSER;
					    }
					    int len;
					    // Writes in chunks of at most 16 bytes: 30 EPC bytes from address 4 go as
					    // (4, 16) then (20, 14), and 12 bytes go as one chunk.
					    for(int i=0; i<neeprom; address+=len, i+=16)	// write 16 Bytes
					    {
						    if((neeprom-i)>=16)
							    len=16;
						    else len=neeprom-i;
						    byte[] data = new byte[len];
						    Array.Copy(buffer, i, data, 0, len);
						    // Test if only 1 tag in the field
						    ArrayList list_id = Inventory();
						    if(list_id.Count>1)
							    throw new Exception("Too many tags in the field");
						    switch(Reader.GetProtocol())
						    {
							    case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G1:
								    break;
							    case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G2:
								    switch(CurrentBankMemory)
								    {
									    case BankMemory.Reserved:
										    break;
									    case BankMemory.EPC:
                                            if (PasswordUsed)
                                            {
                                                // The eight hex digits are parsed as one int, so
                                                // "0000ABCD" gives 43981.
                                                int pwrd = int.Parse(_txtPassword.Text, System.Globalization.NumberStyles.HexNumber);
                                                m_Source0.WriteTagData_EPC_C1G2(m_RFIDTags[0], (short)BankMemory.EPC, (short)address, (short)len, data, pwrd);
                                            }
                                            else 
                                            this.m_Source0.WriteTagData_EPC_C1G2(m_RFIDTags[0], (short)BankMemory.EPC, (short)address, (short)len, data);
                                            // After writing, the tag is inventoried again and the
                                            // same range is read back; a byte mismatch throws
                                            // "Error Writing", which triggers a retry.
                                            m_RFIDTags = m_Source0.InventoryTag();
                                            if (m_RFIDTags==null)
                                                throw new Exception("No tag in the field");
                                            if(m_RFIDTags.Length == 0) 
                                                throw new Exception("No tag in the field");
                                            if(m_RFIDTags.Length>1) 
                                                throw new Exception("Too many tags in the field");
                                            res = m_Source0.ReadTagData_EPC_C1G2(m_RFIDTags[0], (short)BankMemory.EPC, (short)address, (short)len);
									        if (!CompareByteArrays(data, res))
										        throw new Exception("Error Writing");
										    break;
									    case BankMemory.USER:
										    this.m_Source0.WriteTagData_EPC_C1G2(m_RFIDTags[0],(short)BankMemory.USER,(short)address,(short)len,data);
                                            m_RFIDTags = m_Source0.InventoryTag();
                                            if (m_RFIDTags == null)
                                                throw new Exception("No tag in the field");
                                            if(m_RFIDTags.Length == 0) 
                                                throw new Exception("No tag in the field");
                                            if(m_RFIDTags.Length>1) 
                                                throw new Exception("Too many tags in the field");
                                            res = m_Source0.ReadTagData_EPC_C1G2(m_RFIDTags[0], (short)BankMemory.USER, (short)address, (short)len);
                                            if (!CompareByteArrays(data, res))
                                                throw new Exception("Error Writing");
											break;
								    }
								    break;
							    case CAENRFIDProtocol.CAENRFID_PROTOCOL_ISO180006B:
								    // For ISO 18000-6B the whole buffer is written at addressEPC,
								    // not the current chunk.
								    this.m_Source0.WriteTagData(m_RFIDTags[0],(short)addressEPC,(short)buffer.Length,buffer);
								    break;
						    }
                        }
                        _lbWriteInfoReadWrite.Text = "Writing succeed";
                        SetStatus(2);
                        break;
                    }
				    catch(Exception ex)
				    {
                        if (nTry > 0)
                        {
                            nTry--;
                            System.Threading.Thread.Sleep(20);
                        }
                        else
                        {
                            _lbWriteInfoReadWrite.Text = ex.Message.Replace("RFID Error: ", "");
                            SetStatus(3);
                            break;
                        }
				    }
                }
			}
			catch(Exception ex) 
			{
				_lbWriteInfoReadWrite.Text = ex.Message.Replace("RFID Error: ","");
                SetStatus(0);
			}
			bWriting = false;
			_btWriteReadWrite.Text="Write";
			AddTabPages(tabControlMain, onWritePages);
		}

		/// <summary>
		/// Two nulls are equal, one null is not; otherwise lengths and every byte must match.
		/// </summary>
		private bool CompareByteArrays(byte[] data1, byte[] data2)
		{
			if(data1==null && data2==null)
				return true;
			if(data1==null || data2==null)
				return false;
			if(data1.Length!=data2.Length)
				return false;
			for(int i=0;i<data1.Length;i++)
				if(data1[i]!=data2[i])
					return false;
			return true;
		}

		private void _ibCopy_Click(object sender, System.EventArgs e)
		{
			// Copies the last read text into the write box, in the same display format.
			_txtWriteReadWrite.Text=_txtReadReadWrite.Text;
		}

        /// <summary>
        /// Also clears bWriting and bReading, so a running read or write loop ends at its next
        /// abort check.
        /// </summary>
        private void ClearReadWrite()
        {
            bWriting = false;
            bReading = false;
            SetStatus(0);
            _lbReadInfoReadWrite.Text = "";
            _lbWriteInfoReadWrite.Text = "";
            _txtReadReadWrite.Text = "";
            _txtWriteReadWrite.Text = "";
        }
        #endregion

        #region PlugIns
        /// <summary>
        /// Runs only with exactly one plug-in row selected; the plug-in is fetched again by its key
        /// text and given the reader and logical source.
        /// </summary>
        private void _btModules_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(_lvModules.SelectedIndices.Count==1 && Modules!=null)
				{
					string sinfo = _lvModules.Items[_lvModules.SelectedIndices[0]].SubItems[0].Text;
					PTEMEAMS.Modules.CAENModule c =(PTEMEAMS.Modules.CAENModule) PTEMEAMS.Modules.ModuleManager.Instance.Get(typeof(PTEMEAMS.Modules.CAENModule), sinfo);
					c.Execute((CAENRFIDReader) Reader, (CAENRFIDLogicalSource) m_Source0);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"ERROR");
			}
        }
        #endregion

        #region Lock operation
        private void _cbUsePassword_CheckStateChanged(object sender, EventArgs e)
        {
            // Read by the write handler and the R/W panel label; the password box is editable only
            // while this is checked.
            PasswordUsed = _cbUsePassword.Checked;
            _txtPassword.Enabled= _cbUsePassword.Checked;
        }
        bool PasswordUsed = false;

        /// <summary>
        /// Needs a selected tag and eight hex digits: "1234ABCD" becomes {0x12, 0x34, 0xAB, 0xCD}.
        /// The field is inventoried again, the selected ID is matched by the same dashless hex text
        /// used in the list, and 4 bytes are written at Reserved address 4 on EPC C1G2 only.
        /// </summary>
        private void _btChangeAccessPassword_Click(object sender, EventArgs e)
        {
            try
            {
                Clear();
                if (_lbLockTagsList.SelectedIndex == -1)
                    throw new System.Exception("Please select a tag");

                if (_txtAccessPassword.Text.Length != 8)
                    throw new System.Exception("Invalid password length");
                Display("changing lock password ...");
                byte[] x = new byte[_txtAccessPassword.Text.Length / 2];
                for (int i = 0; i < _txtAccessPassword.Text.Length; i += 2)
                {
                    x[i / 2] = byte.Parse(_txtAccessPassword.Text.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                }
       
                if (bOpen)
                {
                    string strid = string.Empty;
                    string strid2 = _lbLockTagsList.SelectedItem.ToString();
                    CAENRFIDTag foundTag = null;
                    m_RFIDTags = m_Source0.InventoryTag();
                    if ((m_RFIDTags == null) || (m_RFIDTags.Length == 0))
                        throw new Exception("No tag in the field");
                    foreach (CAENRFIDTag tag in m_RFIDTags)
                    {
                        strid = System.BitConverter.ToString(tag.GetId()).Replace("-", "");
                        if (strid == strid2)
                        {
                            foundTag = tag;
                            break;
                        }
                    }
                    if (foundTag == null)
                        throw new Exception("Tag selected not found");
                    CAENRFIDProtocol protocol = this.Reader.GetProtocol();
                    switch (protocol)
                    {
                        case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G2:
                            m_Source0.WriteTagData_EPC_C1G2(foundTag, (short)BankMemory.Reserved, 4, 4, x);
                            break;
                        case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G1:
                        case CAENRFIDProtocol.CAENRFID_PROTOCOL_ISO180006B:
                        default:
                            throw new Exception("Not yep implemented with this protocol");
                    }
                }
                else
                {
                    throw new Exception("Reader is not opened");
                }
                Display("Access password changed", Images.Success);
            }
            catch (Exception ex)
            {
                Display(ex.Message.Replace("RFID Error: ", ""), Images.Fail);
            }
        }

        /// <summary>
        /// Explains the pwd-write checkbox in the log.
        /// </summary>
        private void _btRW3Help_Click(object sender, EventArgs e)
        {
            Clear();
            Display("If 'pwd-write'=0 then", Images.Arrow);
            Display("Region is writeable with or without an Access Password.");
            Display("If 'pwd-write'=1 then", Images.Arrow);
            Display("Access Password required to write to region.");
        }

        /// <summary>
        /// Payload is 32 shifted left 10, giving 32768, plus 32 when pwd-write is checked, so
        /// 32800; the access password is parsed from hex and the lock goes to the matched tag on
        /// EPC C1G2 only.
        /// </summary>
        private void _btLock_Click(object sender, EventArgs e)
        {
            try
            {
                Clear();
                Display("locking...");
                if (_lbLockTagsList.SelectedIndex == -1)
                    throw new System.Exception("Please select a tag");

                if (_txtAccessPassword.Text.Length != 8)
                    throw new System.Exception("Invalid password length");
                int pwrd = int.Parse(_txtAccessPassword.Text, System.Globalization.NumberStyles.HexNumber);
                int maskl = 2 * 16;
                int accessl = (_cbEPCMemoryPwdWrite.Checked?1:0) << 5;
                int payload_20 = maskl << 10 | accessl;
                Display("payload= " + payload_20.ToString());
                if (bOpen)
                {
                    string strid = string.Empty;
                    string strid2 = _lbLockTagsList.SelectedItem.ToString();
                    CAENRFIDTag foundTag = null;
                    m_RFIDTags = m_Source0.InventoryTag();
                    if ((m_RFIDTags == null) || (m_RFIDTags.Length == 0))
                        throw new Exception("No tag in the field");
                    foreach (CAENRFIDTag tag in m_RFIDTags)
                    {
                        strid = System.BitConverter.ToString(tag.GetId()).Replace("-", "");
                        if (strid == strid2)
                        {
                            foundTag = tag;
                            break;
                        }
                    }
                    if (foundTag == null)
                        throw new Exception("Tag selected not found");
                    CAENRFIDProtocol protocol = this.Reader.GetProtocol();
                    switch (protocol)
                    {
                        case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G2:
                            m_Source0.LockTag_EPC_C1G2(foundTag, payload_20, pwrd);
                            break;
                        case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G1: 
                        case CAENRFIDProtocol.CAENRFID_PROTOCOL_ISO180006B: 
                        default: 
                            throw new Exception("Not yep implemented with this protocol");
                    }
                }
                Display("Lock succeeded", Images.Success);
            }
            catch (Exception ex)
            {
                Display(ex.Message.Replace("RFID Error: ", ""), Images.Fail);
            }
        }
        /// <summary>
        /// Refills the lock tag list with dashless hex IDs from a fresh inventory; the lock
        /// handlers match tags against this text.
        /// </summary>
        private void _btLockRefreshList_Click(object sender, EventArgs e)
        {
            try
            {
                _lbLockTagsList.Items.Clear();
                string strid = string.Empty;
                m_RFIDTags = m_Source0.InventoryTag();
                if ((m_RFIDTags == null) || (m_RFIDTags.Length == 0))
                    throw new Exception("No tag in the field");
                foreach (CAENRFIDTag tag in m_RFIDTags)
                {
                    strid = System.BitConverter.ToString(tag.GetId()).Replace("-", "");
                    _lbLockTagsList.Items.Add(strid);
                }
            }
            catch (Exception ex)
            {
                Display(ex.Message.Replace("RFID Error: ", ""), Images.Fail);
            }
        }
        /// <summary>
        /// Same refresh for the kill list, which the kill handlers match against.
        /// </summary>
        private void _btKillRefreshList_Click(object sender, EventArgs e)
        {
            try
            {
                _lbKillTagsList.Items.Clear();
                string strid = string.Empty; 
                m_RFIDTags = m_Source0.InventoryTag();
                if ((m_RFIDTags == null) || (m_RFIDTags.Length == 0))
                    throw new Exception("No tag in the field");
                foreach (CAENRFIDTag tag in m_RFIDTags)
                {
                    strid = System.BitConverter.ToString(tag.GetId()).Replace("-", "");
                    _lbKillTagsList.Items.Add(strid);
                }
            }
            catch (Exception ex)
            {
                Display(ex.Message.Replace("RFID Error: ", ""), Images.Fail);
            }
        }
        /// <summary>
        /// Same steps as the access password change, but the 4 bytes go to Reserved address 0.
        /// </summary>
        private void _btChangeKillPassword_Click(object sender, EventArgs e)
        {
            try
            {
                Clear();
                if (_lbKillTagsList.SelectedIndex == -1)
                    throw new System.Exception("Please select a tag");

                if (_txtKillPassword.Text.Length != 8)
                    throw new System.Exception("Invalid password length");
                Display("changing kill password ...");
                byte[] x = new byte[_txtKillPassword.Text.Length / 2];
                for (int i = 0; i < _txtKillPassword.Text.Length; i += 2)
                {
                    x[i / 2] = byte.Parse(_txtKillPassword.Text.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                }

                if (bOpen)
                {
                    string strid = string.Empty;
                    string strid2 = _lbKillTagsList.SelectedItem.ToString();
                    CAENRFIDTag foundTag = null;
                    m_RFIDTags = m_Source0.InventoryTag();
                    if ((m_RFIDTags == null) || (m_RFIDTags.Length == 0))
                        throw new Exception("No tag in the field");
                    foreach (CAENRFIDTag tag in m_RFIDTags)
                    {
                        strid = System.BitConverter.ToString(tag.GetId()).Replace("-", "");
                        if (strid == strid2)
                        {
                            foundTag = tag;
                            break;
                        }
                    }
                    if (foundTag == null)
                        throw new Exception("Tag selected not found");
                    CAENRFIDProtocol protocol = this.Reader.GetProtocol();
                    switch (protocol)
                    {
                        case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G2:
                            m_Source0.WriteTagData_EPC_C1G2(foundTag, (short)BankMemory.Reserved, 0, 4, x);
                            break;
                        case CAENRFIDProtocol.CAENRFID_PROTOCOL_EPC_C1G1: 
                        case CAENRFIDProtocol.CAENRFID_PROTOCOL_ISO180006B:
                        default: 
                            throw new Exception("Not yep implemented with this protocol");
                    }
                }
                else
                {
                    throw new Exception("Reader is not opened");
                }
                Display("Kill password changed", Images.Success);
            }
            catch (Exception ex)
            {
                Display(ex.Message.Replace("RFID Error: ", ""), Images.Fail);
            }
        }
        /// <summary>
        /// The password must be eight hex digits and not zero; the kill goes to the matched tag.
        /// </summary>
        private void _btKillTag_Click(object sender, EventArgs e)
        {
            try
            {
                Clear();
                if (_lbKillTagsList.SelectedIndex == -1)
                    throw new System.Exception("Please select a tag");
                if (_txtKillPassword.Text.Length != 8)
                    throw new System.Exception("Invalid password length");
                int pwrd = int.Parse(_txtKillPassword.Text, System.Globalization.NumberStyles.HexNumber);
                if (pwrd == 0)
                    throw new System.Exception("Password has to be different to 0");
                if (bOpen)
                {
                    string strid = string.Empty;
                    string strid2 = _lbKillTagsList.SelectedItem.ToString();
                    CAENRFIDTag foundTag = null;
                    m_RFIDTags = m_Source0.InventoryTag();
                    if ((m_RFIDTags == null) || (m_RFIDTags.Length == 0))
                        throw new Exception("No tag in the field");
                    foreach (CAENRFIDTag tag in m_RFIDTags)
                    {
                        strid = System.BitConverter.ToString(tag.GetId()).Replace("-", "");
                        if (strid == strid2)
                        {
                            foundTag = tag;
                            break;
                        }
                    }
                    if (foundTag == null)
                        throw new Exception("Tag selected not found");
                    m_Source0.KillTag_EPC_C1G2(foundTag, pwrd);
                }
                else
                {
                    throw new Exception("Reader is not opened");
                }
                Display("Tag killed", Images.Success);
            }
            catch (Exception ex)
            {
                Display(ex.Message.Replace("RFID Error: ", ""), Images.Fail);
            }
        }
        #endregion


        #endregion

        /// <summary>
        /// KeyPreview routes the key to the form; Ctrl+P asks for the password and, when
        /// InputBox.Show returns true with the text equal to PASSWORD, puts the hidden
        /// configuration tabs back.
        /// </summary>
        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.P)
            {
                e.Handled = true;
                string input = "";
                if (InputBox.Show("Extended config", "Password?", ref input))
                {
                    if (PASSWORD.Equals(input))
                        AddTabPages(tabControlConfig, hiddenPages);
                    else MessageBox.Show("Unexpected input");
                }
            }
        }

        /// <summary>
        /// Searches only direct children and returns the first name match or null; a null cast
        /// result in LoadConfig throws, and its catch reports it.
        /// </summary>
        private Control ControlByName(Control parent, string name)
        {
            foreach (Control control in parent.Controls)
                if (control.Name.Equals(name))
                    return control;
            return null;
        }

        /// <summary>
        /// The file holds the IDENTIFIER line, then one key=value per line, applied in a fixed
        /// order, each followed by its handler. A missing file is ignored. A missing key or a
        /// duplicate key stops at that point with a message, so later settings are not applied.
        /// With bLoad false here, the regulation step power-cycles an "A528" reader.
        /// </summary>
        private void LoadConfig()
        {
            FileStream stream = null;
            try
            {
                stream = new FileStream(FILENAME, FileMode.Open);
                StreamReader reader = new StreamReader(stream,System.Text.Encoding.UTF8);
                // An empty file makes ReadLine return null, and the resulting exception is shown
                // as an error.
                if (!reader.ReadLine().Equals(IDENTIFIER))
                    throw new Exception("Wrong file type");
                Dictionary<string, string> dict = new Dictionary<string, string>();
                while (!reader.EndOfStream)
                {
                    // Text after a second '=' is dropped, and a line without '=' stores an empty
                    // value.
                    string[] values = reader.ReadLine().Split(new char[]{'='});
                    if(values.Length >0)
                       dict.Add(values[0], values.Length > 1 ? values[1] : "");
                }
                _cbRFRegulation.Text = dict["reader_rfregulation"];
                _cbRFRegulation_SelectedIndexChanged(null, null);
                _cbPower.Text = dict["reader_power"];
                _cbPower_SelectedIndexChanged(null, null);
                _rbHexadecimal.Checked = bool.Parse(dict["read_hex"]);
                _rbASCII.Checked=!_rbHexadecimal.Checked;
                _rbHexadecimal_CheckedChanged(null, null);
                readIDOptionsPanel1.Options.ContinuousRead=bool.Parse(dict["read_continous"]);
                // Two stored flags give one beep mode: beep on with detection on beeps each
                // detection, beep on with detection off beeps each new tag, and beep off gives
                // neither.
                readIDOptionsPanel1.Options.BeepEachDetection = bool.Parse(dict["read_beep"]) && bool.Parse(dict["read_detection"]);
                readIDOptionsPanel1.Options.BeepEachDifferentTag = bool.Parse(dict["read_beep"]) && !bool.Parse(dict["read_detection"]);
                ((CheckBox)ControlByName(readIDOptionsPanel1,"_cbBeep")).Checked = readIDOptionsPanel1.Options.BeepEachDifferentTag || readIDOptionsPanel1.Options.BeepEachDetection;
                ((RadioButton)ControlByName(readIDOptionsPanel1,"_rbDifferentTag")).Checked=readIDOptionsPanel1.Options.BeepEachDifferentTag;
                ((RadioButton)ControlByName(readIDOptionsPanel1, "_rbDetection")).Checked = readIDOptionsPanel1.Options.BeepEachDetection;
                ((CheckBox)ControlByName(readIDOptionsPanel1,"_cbContinuousRead")).Checked = readIDOptionsPanel1.Options.ContinuousRead;
                _cbActiveChrono.Checked = bool.Parse(dict["read_chrono"]);
                _cbActiveChrono_CheckStateChanged(null, null);
                _txtNbTagsToRead.Text = dict["read_chrono_count"];
                _txtNbTagsToRead_TextChanged(null, null);
                _cbActiveEPCFilter.Checked = bool.Parse(dict["read_epc_filter"]);
                _cbActiveEPCFilter_CheckStateChanged(null, null);
                _txtMask.Text = dict["read_epc_mask"];
                _txtMaskLenght.Text = dict["read_epc_length"];
                _txtPosition.Text = dict["read_epc_position"];
                // The stored filter is parsed by the same handler as the Set button, so a bad
                // stored mask shows its own message box.
                _btSetEPCFilter_Click(null, null);
                readWriteOptionsPanel1.Options.HexadecimalDisplay = bool.Parse(dict["write_hex"]);
                ((RadioButton)ControlByName(readWriteOptionsPanel1, "_rbHexadecimal")).Checked = readWriteOptionsPanel1.Options.HexadecimalDisplay;
                ((RadioButton)ControlByName(readWriteOptionsPanel1, "_rbASCII")).Checked = !readWriteOptionsPanel1.Options.HexadecimalDisplay;
                _cbBankMemory.Text = dict["write_bank"];
                _cbBankMemory_SelectedIndexChanged(null, null);
                // The single stored size is applied to the TID size combo only.
                _cbTIDSize.Text = dict["write_size"];
                _cbTIDSize_SelectedIndexChanged(null, null);
                _cbUsePassword.Checked = bool.Parse(dict["write_usepwrd"]);
                _cbUsePassword_CheckStateChanged(null, null);
                _txtPassword.Text = dict["write_pwrd"];
            }
            catch (FileNotFoundException)
            {}
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message, "Error");
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Collects the current control values under the keys LoadConfig reads, then truncates and
        /// rewrites the file; a write error is shown, and the stream is closed either way.
        /// </summary>
        private void StoreConfig()
        { 
            Dictionary<String, String> dict = new Dictionary<string,string>();
            dict["reader_rfregulation"] = _cbRFRegulation.Text;
            dict["reader_power"] = _cbPower.Text;
            dict["read_hex"]=_rbHexadecimal.Checked.ToString();
            dict["read_continous"] = readIDOptionsPanel1.Options.ContinuousRead.ToString();
            dict["read_beep"] = (readIDOptionsPanel1.Options.BeepEachDetection || readIDOptionsPanel1.Options.BeepEachDifferentTag).ToString();
            dict["read_detection"] = readIDOptionsPanel1.Options.BeepEachDetection.ToString();
            dict["read_chrono"]=_cbActiveChrono.Checked.ToString();
            dict["read_chrono_count"] = _txtNbTagsToRead.Text;
            dict["read_epc_filter"] = _cbActiveEPCFilter.Checked.ToString();
            dict["read_epc_mask"] = _txtMask.Text;
            dict["read_epc_length"] = _txtMaskLenght.Text;
            dict["read_epc_position"] = _txtPosition.Text;
            dict["write_hex"]=readWriteOptionsPanel1.Options.HexadecimalDisplay.ToString();
            dict["write_bank"]=_cbBankMemory.Text;
            dict["write_size"]=_cbTIDSize.Text;
            dict["write_usepwrd"]=_cbUsePassword.Checked.ToString();
            dict["write_pwrd"]=_txtPassword.Text;
            Stream stream = null;
            try
            {
                stream = new FileStream(FILENAME, FileMode.Create);
                StreamWriter writer = new StreamWriter(stream,System.Text.Encoding.UTF8);
                writer.WriteLine(IDENTIFIER);
                foreach (String key in dict.Keys)
                    writer.WriteLine(String.Format("{0}={1}",key, dict[key]));
                writer.Flush();
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message,"Error");
            }
            finally {
                if (stream != null) stream.Close();
            }
        }

        /// <summary>
        /// Converts the write box into a buffer of the selected bank's length, like the write
        /// handler does, and throws unless EPC or USER is selected.
        /// </summary>
        private byte[] GetBytesToWrite()
        {
            string sdata = _txtWriteReadWrite.Text.Trim();
            int neeprom = 0;
            if (CurrentBankMemory == BankMemory.EPC)
                neeprom = nByteEPC;
            if (CurrentBankMemory == BankMemory.USER)
                neeprom = nByteUSER;
            if (neeprom == 0)
                throw new Exception("R/W BankMemory EPC or USER is to be selected");
            byte[] buffer = new byte[neeprom]; 
            if (opReadWriteOptions.ASCIIDisplay)
            {
                for (int i = 0; i < sdata.Length; i++)
                {
                    buffer[i] = Convert.ToByte(sdata[i]);
                }
            }
            if (opReadWriteOptions.HexadecimalDisplay)
            {
                if (sdata.Length % 2 != 0)
                    sdata += "0";
                for (int i = 0; i < sdata.Length; i += 2)
                {
                    buffer[i / 2] = byte.Parse(sdata.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                }
            }
            return buffer;
        }

        /// <summary>
        /// A .bis file holds the bank byte, a little-endian UInt16 length and the data; 12 EPC
        /// bytes give 01 0C 00 followed by the 12 bytes, 15 bytes in all.
        /// </summary>
        private void btnRWSaveAs_Click(object sender, EventArgs args)
        {
            try
            {
                byte[] buffer = GetBytesToWrite();
                if (dlgSave.ShowDialog() != DialogResult.OK)
                    return;
                // ".bis" is added only when the chosen name has no extension.
                if (!Path.HasExtension(dlgSave.FileName))
                    dlgSave.FileName += ".bis";
                // The file is closed on an error too; that error then reaches the message below.
                using (Stream stream = new FileStream(dlgSave.FileName, FileMode.Create))
                {
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write((byte)CurrentBankMemory); 
                    writer.Write((UInt16)buffer.Length);
                    writer.Write(buffer);                
                    writer.Flush();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");    
            }
        }

        /// <summary>
        /// Reads the bank byte, the length and the data; a length over 64 is rejected. The bank
        /// byte selects the bank entry, so a value over 3 throws and is shown.
        /// </summary>
        private void btnRWLoad_Click(object sender, EventArgs args)
        {
            Dictionary<String, ComboBox> dict = new Dictionary<string, ComboBox>();
            dict.Add("EPC", _cbEPCSize);
            dict.Add("USER", _cbUSERSize);
            if (dlgOpen.ShowDialog() != DialogResult.OK)
                    return;
            Stream stream = null;
            try
            {
                stream = new FileStream(dlgOpen.FileName, FileMode.Open);
                BinaryReader reader = new BinaryReader(stream);
                byte mem = reader.ReadByte();
                UInt16 size = reader.ReadUInt16();
                if (size > 64)
                    throw new Exception("Data file is corrupt");
                // A short file yields fewer bytes than size without an error.
                byte[] buffer = reader.ReadBytes(size);
                _cbBankMemory.SelectedIndex = mem;                
                _cbBankMemory_SelectedIndexChanged(null, null);
                if (CurrentBankMemory == BankMemory.EPC)
                {
                    // Maps the byte count back to a size entry, so 12 selects "96 bits"; a count
                    // not in the list gives -1, which the size handler ignores, leaving nByteEPC
                    // unchanged.
                    _cbEPCSize.SelectedIndex = (new List<UInt16>(new UInt16[] { 2, 12, 30, 64 })).IndexOf(size);
                }
                if (CurrentBankMemory == BankMemory.USER)
                    _cbUSERSize.SelectedIndex = new List<UInt16>(new UInt16[] { 12, 64 }).IndexOf(size);
                _txtWriteReadWrite.Text = "";
                if (opReadWriteOptions.ASCIIDisplay)
                {
                    for (int i = 0; i < buffer.Length; i++)
                        _txtWriteReadWrite.Text+=Convert.ToChar(buffer[i]);
                }
                if (opReadWriteOptions.HexadecimalDisplay)
                {
                    _txtWriteReadWrite.Text = System.BitConverter.ToString(buffer).Replace("-","");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Writes the ID column of each Read ID row as one line; counts are not written and no
        /// extension is added.
        /// </summary>
        private void btnRSaveAs_Click(object sender, EventArgs args)
        {
            if (dlgSave.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // The file is closed on an error too; that error then reaches the message below.
                using (Stream stream = new FileStream(dlgSave.FileName, FileMode.Create))
                {
                    StreamWriter writer = new StreamWriter(stream);
                    foreach (ListViewItem item in _lvReadID.Items)
                        writer.WriteLine(item.Text);
                    writer.Flush();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");    
            }
        }
    }
}
