// Stand-in for the handheld's device library (PsionTeklogix.WorkAboutPro): the COM1 setting and
// GPIO pin 72, which powers the RFID reader, kept in the registry (HKLM\Software\WorkAboutPro, in
// Mono's registry here) as the device keeps its settings, so that they outlast the program.
// COM1 starts off and pin 72 high (reader off). Reboot ends the program as the device's reboot would.
using System;
using Microsoft.Win32;

namespace PsionTeklogix.WorkAboutPro
{
	public class WorkAboutPro
	{
		private const string KEY = @"Software\WorkAboutPro";

		public bool COM1Active
		{
			get { return Read("COM1Active", 0) != 0; }
			set { Write("COM1Active", value); }
		}

		public void Reboot()
		{
			Environment.Exit(0);
		}

		public bool GPIO_GetPIN72State()
		{
			return Read("PIN72", 1) != 0;
		}

		public void GPIO_SetPIN72State(bool high)
		{
			Write("PIN72", high);
		}

		private static int Read(string name, int value)
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(KEY);
			if (key != null)
			{
				value = Convert.ToInt32(key.GetValue(name, value));
				key.Close();
			}
			return value;
		}

		private static void Write(string name, bool value)
		{
			RegistryKey key = Registry.LocalMachine.CreateSubKey(KEY);
			key.SetValue(name, value ? 1 : 0, RegistryValueKind.DWord);
			key.Flush();
			key.Close();
		}
	}
}
