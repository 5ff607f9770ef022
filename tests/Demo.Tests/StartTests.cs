using System;
using System.Collections.Generic;
using System.Reflection;
using Demo;
using PsionTeklogix.WorkAboutPro;
using Xunit;

public class StartTests
{
	static readonly Type Program = typeof(MainForm).Assembly.GetType("Demo.Program");

	[Fact]
	public void StartupChecksTheDeviceAndPowersTheReader()
	{
		WorkAboutPro device = new WorkAboutPro();
		Environment.SetEnvironmentVariable("COREDLL_OEMINFO", "OTHER HANDHELD");
		Exception e = Assert.Throws<TargetInvocationException>(() => Ui.Call(Program, "Startup")).InnerException;
		Assert.Equal("Invalid Mobile Information.\nThis demo is available only for WAP\nInfo : OTHER HANDHELD", e.Message);
		Environment.SetEnvironmentVariable("COREDLL_OEMINFO", null);

		// COM1 off: the user refuses the configuration and its reboot
		device.COM1Active = false;
		List<string> dialogs = Ui.Do(delegate { e = Assert.Throws<TargetInvocationException>(() => Ui.Call(Program, "Startup")).InnerException; });
		Assert.StartsWith("A COM Port Configuration is required!", dialogs[0]);
		Assert.Equal("Cancelled by user", e.Message);

		device.COM1Active = true;
		device.GPIO_SetPIN72State(true);
		Ui.Call(Program, "Startup");
		Assert.False(device.GPIO_GetPIN72State());
		Ui.Call(Program, "Shutdown");
		Assert.True(device.GPIO_GetPIN72State());
	}

	[Fact]
	public void ASecondHolderOfTheProgramMutexIsRefused()
	{
		string name = "Demo.Tests " + Guid.NewGuid();
		Assert.True(PTEMEAMS.Tools.Tools.Mutex.CreateMutex(name));
		Assert.False(PTEMEAMS.Tools.Tools.Mutex.CreateMutex(name));
	}
}
