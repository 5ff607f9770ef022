using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Win32;

/// <summary>
/// Utility class to create UsbSerial Client driver and to connect them on a virtual COM port
/// </summary>
class UsbSerialDrivers
{
	#region Enums & Structs

	/// <summary>
	/// DEVMGR_DEVICE_INFORMATION.dwFlags
	/// </summary>
	internal enum DeviceSearchType
	{
		DeviceSearchByLegacyName = 0,							// use szLegacyName
		DeviceSearchByDeviceName = 1,							// use szDeviceName
		DeviceSearchByBusName = 2,							// use szBusName
		DeviceSearchByGuid = 3,							// use Guid
		DeviceSearchByParent = 4								// use hParentDevice
	};

	/// <summary>
	/// Define the row structure for search result
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	internal struct DEVMGR_DEVICE_INFORMATION
	{
        /// <summary>
        /// This must be set to Marshal.SizeOf before FindFirstDevice is called. Field order and the
        /// SizeConst values must match the native struct layout.
        /// </summary>
        public uint dwSize;
        public IntPtr hDevice;
        public IntPtr hParentDevice;
		/// <summary>
		/// With CharSet.Auto these are wide-character buffers on CE.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
		public string szLegacyName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szDeviceKey;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szDeviceName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szBusName;
	};

	#endregion

	#region API

	/// <summary>
	/// Begins a search for the specified device. An application can specify
	/// a search criterion for the search.
	/// </summary>
	///<param name="searchType">Type of the search.</param>
	///<param name="searchParam">Search parameter corresponding to the type of the search.</param>
	///<param name="pdi">Device information.</param>
    [DllImport("coredll", SetLastError = true)]
    internal static extern IntPtr FindFirstDevice(DeviceSearchType searchType,
        IntPtr searchParam,
        ref DEVMGR_DEVICE_INFORMATION pdi);

	/// <summary>
	/// Retrieves the next device in a device search. The device returned
	/// by this method was specified in a previous call to the 
	/// FindFirstDevice(coredll.dll) function.
	/// </summary>
	///<param name="h">The handle to a search that was returned by the FindFirstDevice(coredll.dll) function.</param>
	///<param name="pdi">Device information.</param>
	[DllImport("coredll", SetLastError = true)]
    internal static extern bool FindNextDevice(IntPtr h,
        ref DEVMGR_DEVICE_INFORMATION pdi);

	/// <summary>
	/// Closes a search handle that was returned by the FindFirstDevice(coredll.dll) function.
	/// </summary>
	[DllImport("coredll", SetLastError = true)]
	internal static extern bool FindClose(IntPtr h);

	/// <summary>
	/// The GetLastError method retrieves the calling thread's last-error code
	/// value. The last-error code is maintained on a per-thread basis. 
	/// Multiple threads do not overwrite each other's last-error code.
	/// </summary>
    [DllImport("coredll", SetLastError = true)]
    internal static extern int GetLastError();

	/// <summary>
	/// Activates a driver service.
	/// </summary>
	[DllImport("coredll.dll", EntryPoint = "ActivateDeviceEx", SetLastError = true)]
	internal static extern IntPtr ActivateDeviceEx(String pszDevKey,
				 IntPtr lpRegEnts,
				 uint cRegEnts,
				 IntPtr lpvParam);

	/// <summary>
	/// Deactivates a device driver.
	/// </summary>
	[DllImport("coredll.dll", EntryPoint = "DeactivateDevice", SetLastError = true)]
	internal static extern bool DeactivateDevice(IntPtr hDevice);

	#endregion

	#region Methods

	/// <summary>
	/// Search the name of a UsbSerial device
	/// </summary>
	public static string SearchFirstUSBSerial()
	{
        // The search looks for devices whose name matches "COM*".
        DeviceSearchType type = DeviceSearchType.DeviceSearchByDeviceName;
		DEVMGR_DEVICE_INFORMATION devInfo = new DEVMGR_DEVICE_INFORMATION();
		devInfo.dwSize = (uint)Marshal.SizeOf(devInfo);

		string sParam = "COM*";
		IntPtr param = Marshal.StringToBSTR(sParam);

		int err = GetLastError();
		IntPtr nextDevice = FindFirstDevice(type, param, ref devInfo);
		Marshal.FreeBSTR(param);
		// A handle of -1 means the search failed. Error 18 means no COM device exists at all, and
		// then an empty string is returned. Null is returned instead when COM devices exist but
		// none of them matches a marker. Callers must handle both cases.
		if (nextDevice.ToInt32() == -1)
		{
			err = GetLastError();
			if (err == 18)//ERROR_NO_MORE_FILES
			{
				// there is no device
				return "";
			}
			else
			{
				throw new Exception("Search failure! Error " + err + ".\r\nUse this template 'COM*' to search serial device.");
			}
		}

		bool goOn = false;
		try
		{
			do
			{
				// The match is made on substrings of the driver's registry key. The first device found
				// in enumeration order wins.
				if (devInfo.szDeviceKey.IndexOf("PtxRfidHF_UsbSerial") != -1)
				{
					return devInfo.szDeviceName;
				}
				if (devInfo.szDeviceKey.IndexOf("PtxRfidLF_UsbSerial") != -1)
				{
					return devInfo.szDeviceName;
				}
				if (devInfo.szDeviceKey.IndexOf("PtxRfidUHF_UsbSerial") != -1)
				{
					return devInfo.szDeviceName;
				}
				if (devInfo.szDeviceKey.IndexOf("PsionTeklogixUsbSerial") != -1)
				{
					return devInfo.szDeviceName;
				}
				// FindNextDevice overwrites devInfo in place.
				goOn = FindNextDevice(nextDevice, ref devInfo);
			}
			while (goOn);
		}
		finally
		{
			FindClose(nextDevice);
		}


		// USB not found
		return null;
	}

	/// <summary>
	/// Search the name of a UsbSerial devices
	/// </summary>
	public static ArrayList SearchAllUSBSerial()
	{
		// Each entry is a string[2] of { device name, driver key }. The result is an empty list
		// when no COM device exists, and null when devices exist but none matches a marker.
		ArrayList list = new ArrayList();
        DeviceSearchType type = DeviceSearchType.DeviceSearchByDeviceName;
		DEVMGR_DEVICE_INFORMATION devInfo = new DEVMGR_DEVICE_INFORMATION();
		devInfo.dwSize = (uint)Marshal.SizeOf(devInfo);

		string sParam = "COM*";
		IntPtr param = Marshal.StringToBSTR(sParam);

		int err = GetLastError();
        IntPtr nextDevice = FindFirstDevice(type, param, ref devInfo);
		Marshal.FreeBSTR(param);
		if (nextDevice.ToInt32() == -1)
		{
			err = GetLastError();
			if (err == 18)//ERROR_NO_MORE_FILES
			{
				// there is no device
				return list;
			}
			else
			{
				throw new Exception("Search failure! Error " + err + ".\r\nUse this template 'COM*' to search serial device.");
			}
		}

		bool goOn = false;
		do
		{
			if (devInfo.szDeviceKey.IndexOf("PtxRfidHF_UsbSerial") != -1)
			{
				list.Add(new string[] { devInfo.szDeviceName, devInfo.szDeviceKey });
			}
			if (devInfo.szDeviceKey.IndexOf("PtxRfidLF_UsbSerial") != -1)
			{
				list.Add(new string[] { devInfo.szDeviceName, devInfo.szDeviceKey });
			}
			if (devInfo.szDeviceKey.IndexOf("PtxRfidUHF_UsbSerial") != -1)
			{
				list.Add(new string[] { devInfo.szDeviceName, devInfo.szDeviceKey });
			}
			if (devInfo.szDeviceKey.IndexOf("PsionTeklogixUsbSerial") != -1)
			{
				list.Add(new string[] { devInfo.szDeviceName, devInfo.szDeviceKey });
			}
			goOn = FindNextDevice(nextDevice, ref devInfo);
		}
		while (goOn);
		FindClose(nextDevice);

		if (list.Count == 0)
		{
			// there is no device
			return null;
		}

		return list;
	}

	/// <summary>
	/// Activate the RFIDvPort driver to connect a USB reader on a virual COM port
	/// </summary>
	public static bool ActivateRFIDvPort(string DriverName, int RealComPort, int VirtualComPort)
	{
		RegistryKey key_setting;

		// This creates the HKLM\Drivers\Builtin\<DriverName> key, or reuses it if it exists. It
		// binds vport.dll to the real port and exposes it as COM<VirtualComPort>.
		RegistryKey key_drivers = Registry.LocalMachine.OpenSubKey("Drivers");
		RegistryKey key_builtin = key_drivers.OpenSubKey("Builtin", true);
		key_setting = key_builtin.CreateSubKey(DriverName);
		key_setting.SetValue("DeviceArrayIndex", 0, RegistryValueKind.DWord);
		// For example, 12 gives "\$device\COM12" and 3 gives "COM3:".
		if (RealComPort > 9) key_setting.SetValue("RealPortName", "\\$device\\COM" + RealComPort, RegistryValueKind.String);
		else key_setting.SetValue("RealPortName", "COM" + RealComPort + ":", RegistryValueKind.String);
		key_setting.SetValue("Index", VirtualComPort, RegistryValueKind.DWord);
		key_setting.SetValue("Prefix", "COM", RegistryValueKind.String);
		key_setting.SetValue("Dll", "vport.dll", RegistryValueKind.String);

		// The values are flushed before ActivateDeviceEx reads this key.
		key_setting.Flush();
		key_setting.Close();
		key_builtin.Close();
		key_drivers.Close();

		// This path must match the string compared in DeactivateRFIDvPort.
		IntPtr hnd = ActivateDeviceEx("Drivers\\BuiltIn\\" + DriverName, IntPtr.Zero, 0, IntPtr.Zero);

		if (hnd == IntPtr.Zero)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Deactivate the RFIDvPort driver
	/// </summary>
	public static bool DeactivateRFIDvPort(string DriverName)
	{
		IntPtr hnd = IntPtr.Zero;

		RegistryKey key_drivers = Registry.LocalMachine.OpenSubKey("Drivers");
		RegistryKey key_setting_active = key_drivers.OpenSubKey("Active", true);
		// Each Drivers\Active entry has a "Key" value naming its source key and an "Hnd" value
		// holding the device handle.
		foreach (string key in key_setting_active.GetSubKeyNames())
		{
			using (RegistryKey key_entry = key_setting_active.OpenSubKey( key, true ))
			{
				if ((string)key_entry.GetValue("Key") == "Drivers\\BuiltIn\\" + DriverName)
				{
					hnd = (IntPtr)Convert.ToInt32(key_entry.GetValue("Hnd"));
					break;
				}
			}
		}
		key_setting_active.Close();

		// When the driver is not active, nothing is deleted and false is returned. On success only
		// the values are removed and the key itself stays.
		if (hnd != IntPtr.Zero)
		{
			DeactivateDevice(hnd);

			// delete key
			RegistryKey key_builtin = key_drivers.OpenSubKey("BuiltIn");
			RegistryKey key_setting = key_builtin.OpenSubKey(DriverName, true);
			key_setting.DeleteValue("DeviceArrayIndex");
			key_setting.DeleteValue("RealPortName");
			key_setting.DeleteValue("Index");
			key_setting.DeleteValue("Prefix");
			key_setting.DeleteValue("Dll");

			key_setting.Flush();
			key_setting.Close();
			key_builtin.Close();
			key_drivers.Close();
			return true;
		}

		key_drivers.Close();
		return false;
	}

	/// <summary>
	/// Connect a USB reader on a virual COM port
	/// </summary>
	public static void Remap(int RealComPort, int VirtualComPort)
	{
		ArrayList list = null;

		// USBSerial drivers are not immediatly detected
		// WORKAROUND : search the driver during 5 seconds
		int time = Environment.TickCount;
		// The search runs at least once, then every 500 ms for about 5 seconds while it finds no
		// reader.
		do
		{
			// search driver
			list = SearchAllUSBSerial();
			System.Threading.Thread.Sleep(500);
		}
		while ((list == null || list.Count == 0) && Environment.TickCount - time < 5000);

		if (list == null || list.Count == 0)
		{
			// there is no device
			throw new Exception("No USB reader found");
		}


		// check if the comport is not the VirtualComPort and match with a USBSerial port
		bool found = false;
		int comPort = 0;
		// The loop scans every entry. If the real port equals the virtual port, it throws as soon
		// as that match is found.
		foreach (string[] sItem in list)
		{
            // For example, "$device\COM12" becomes 12.
            comPort = Convert.ToInt16(sItem[0].Replace("$device\\COM", ""));
            if (comPort == RealComPort)
			{
				if (comPort == VirtualComPort)
				{
					throw new Exception("Invalid COM Port\nUSB can't use the COM" + VirtualComPort + ":");
				}
				found = true;
			}
		}


		if (found == false)
		{
			// MessageBox
			string msg = "";
			msg += "The com port " + RealComPort + " is not connected to an USB reader.\n";
			msg += "Please select on COM Port combo box, one of the following:\n";
			foreach (string[] sItem in list)
			{
				// For example, "$device\COM5" with key
				// "Drivers\USB\ClientDrivers\PtxRfidUHF_UsbSerial" is listed as " - COM5
				// [PtxRfidUHF_UsbSerial]".
				msg += " - " + sItem[0].Replace("$device\\", "") + " [" + sItem[1].Replace("Drivers\\USB\\ClientDrivers\\", "") + "]\n";
			}
			throw new Exception(msg);
		}

		// Deactivate RFIDvPort
		DeactivateRFIDvPort("PtxRFIDvPort");

		// Activate RFIDvPort
		if (!ActivateRFIDvPort("PtxRFIDvPort", RealComPort, VirtualComPort))
		{
			throw new Exception("Error creating virtual com port");
		}
	}
	
	#endregion

	#region Public methods

	/// <summary>
	/// This registers UsbSerial.dll for deviceID under
	/// LoadClients\&lt;deviceID&gt;\Default\255_0\&lt;driverKey&gt;, and as a COM&lt;portNumber&gt;
	/// client under ClientDrivers\&lt;driverKey&gt;. Both paths must use the same driverKey. The
	/// search methods report the port only if driverKey contains one of their four markers.
	/// </summary>
	public static void CreateUSBDriver(string deviceLabel, string deviceID, string driverKey, int portNumber)
	{
		RegistryKey keyUSBDriver = Registry.LocalMachine.OpenSubKey("Drivers").OpenSubKey("USB", true);

		RegistryKey keyLoadClients = keyUSBDriver.OpenSubKey("LoadClients", true)
													.CreateSubKey(deviceID)
													.CreateSubKey("Default")
													.CreateSubKey("255_0")
													.CreateSubKey(driverKey);
		keyLoadClients.SetValue("Dll", "UsbSerial.dll");

		RegistryKey keyClientDrivers = keyUSBDriver.OpenSubKey("ClientDrivers", true)
													.CreateSubKey(driverKey);
		keyClientDrivers.SetValue("Dll", "UsbSerial.dll");
		keyClientDrivers.SetValue("Prefix", "COM");
		keyClientDrivers.SetValue("Index", portNumber);
		keyClientDrivers.SetValue("DeviceArrayIndex", 0);
		keyClientDrivers.SetValue("Priority256", 80); // same as USBFN.dll -> UsbSerial.dll
		keyClientDrivers.SetValue("FriendlyName", deviceLabel);
	}

	#endregion
}
