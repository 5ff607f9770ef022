using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using Xunit;

public class UsbSerialDriversTests
{
	const string Uhf = @"$device\COM12 Drivers\USB\ClientDrivers\PtxRfidUHF_UsbSerial";
	const string Serial = @"$device\COM1 Drivers\BuiltIn\Serial1";

	/// <summary>The devices the coredll stand-in lists, and the CE registry keys the helper opens.</summary>
	static void Devices(params string[] lines)
	{
		string file = Path.Combine(Ui.Temp, "devices.txt");
		File.WriteAllLines(file, lines);
		Environment.SetEnvironmentVariable("COREDLL_DEVICES", file);
		foreach (string key in new string[] { @"Drivers\BuiltIn", @"Drivers\Active", @"Drivers\USB\LoadClients", @"Drivers\USB\ClientDrivers" })
			Registry.LocalMachine.CreateSubKey(key).Close();
	}

	[Fact]
	public void SearchFindsTheUsbReadersAmongTheDevices()
	{
		Devices(Serial, Uhf, @"$device\COM7 Drivers\USB\ClientDrivers\PtxRfidHF_UsbSerial", @"$device\BKL1 Drivers\USB\ClientDrivers\PtxRfidLF_UsbSerial");
		Assert.Equal(@"$device\COM12", UsbSerialDrivers.SearchFirstUSBSerial());
		ArrayList all = UsbSerialDrivers.SearchAllUSBSerial();
		Assert.Equal(2, all.Count);
		Assert.Equal(new string[] { @"$device\COM7", @"Drivers\USB\ClientDrivers\PtxRfidHF_UsbSerial" }, (string[])all[1]);

		Devices(Serial);
		Assert.Null(UsbSerialDrivers.SearchFirstUSBSerial());
		Assert.Null(UsbSerialDrivers.SearchAllUSBSerial());
		Devices();
		Assert.Equal("", UsbSerialDrivers.SearchFirstUSBSerial());
		Assert.Empty(UsbSerialDrivers.SearchAllUSBSerial());
	}

	[Fact]
	public void CreateUSBDriverRegistersTheClientDriver()
	{
		Devices();
		UsbSerialDrivers.CreateUSBDriver("RFID reader", "1234_5678_0100", "PtxRfidUHF_UsbSerial", 9);
		RegistryKey usb = Registry.LocalMachine.OpenSubKey(@"Drivers\USB");
		Assert.Equal("UsbSerial.dll", usb.OpenSubKey(@"LoadClients\1234_5678_0100\Default\255_0\PtxRfidUHF_UsbSerial").GetValue("Dll"));
		RegistryKey client = usb.OpenSubKey(@"ClientDrivers\PtxRfidUHF_UsbSerial");
		Assert.Equal(new object[] { "UsbSerial.dll", "COM", 9, "RFID reader" },
			new object[] { client.GetValue("Dll"), client.GetValue("Prefix"), client.GetValue("Index"), client.GetValue("FriendlyName") });
	}

	[Fact]
	public void RemapPutsTheUsbReaderOnAVirtualPort()
	{
		Devices(Serial, Uhf);
		Assert.Equal("Invalid COM Port\nUSB can't use the COM12:", Assert.Throws<Exception>(() => UsbSerialDrivers.Remap(12, 12)).Message);
		Assert.Equal("The com port 7 is not connected to an USB reader.\nPlease select on COM Port combo box, one of the following:\n - COM12 [PtxRfidUHF_UsbSerial]\n",
			Assert.Throws<Exception>(() => UsbSerialDrivers.Remap(7, 8)).Message);

		UsbSerialDrivers.Remap(12, 3);
		RegistryKey vport = Registry.LocalMachine.OpenSubKey(@"Drivers\BuiltIn\PtxRFIDvPort");
		Assert.Equal(new object[] { @"\$device\COM12", 3, "vport.dll" }, new object[] { vport.GetValue("RealPortName"), vport.GetValue("Index"), vport.GetValue("Dll") });

		// the active port is deactivated before the new one
		RegistryKey active = Registry.LocalMachine.CreateSubKey(@"Drivers\Active\42");
		active.SetValue("Key", @"Drivers\BuiltIn\PtxRFIDvPort");
		active.SetValue("Hnd", 1);
		UsbSerialDrivers.Remap(12, 4);
		Assert.Equal(4, Registry.LocalMachine.OpenSubKey(@"Drivers\BuiltIn\PtxRFIDvPort").GetValue("Index"));
	}
}
