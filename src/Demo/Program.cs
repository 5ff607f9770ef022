/*
 * Starts the program on the device. It refuses to start a second instance, shows a splash screen,
 * checks the OEM info string, makes sure COM1 is active and drives pin 72 to false, then runs the
 * main form. Any failure before or during the main form ends in a message box. Shutdown then runs
 * in every case and sets pin 72 back to true. The static wap is created in Startup and read and
 * cleared in Shutdown.
 */
using System;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using PTEMEAMS;
using PsionTeklogix.WorkAboutPro;

namespace Demo
{
	static class Program
	{
		#region Variables - Constants

		const UInt32 SPI_GETPLATFORMTYPE = 0x0101;
		/// <summary>
		/// Action code passed to SystemParametersInfo to read the device's OEM info string into a
		/// StringBuilder.
		/// </summary>
		const UInt32 SPI_GETOEMINFO = 0x0102;

		const string ERROR_RUNNING = "Program is already running";
		const string ERROR_WRONGDEVICE = "Invalid Mobile Information.\nThis demo is available only for WAP\nInfo : {0}";
		const string ERROR_CANCEL = "Cancelled by user";
		const string CONFIRM_COM = "A COM Port Configuration is required!\nA reboot is necessary!\nDo you want to proceed?";

		#endregion

		#region Variables - Private

		/// <summary>
		/// Stays null if Startup fails before creating it, and Shutdown treats null as nothing to
		/// undo.
		/// </summary>
		private static WorkAboutPro wap;

		#endregion

		#region Helper

		/// <summary>
		/// Imports SystemParametersInfo from coredll.dll, the Windows CE core library.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("coredll.dll")]
		private static extern bool SystemParametersInfo(UInt32 uiAction, UInt32 uiParam, StringBuilder pvParam, UInt32 fWinIni);

		#endregion

		#region Startup

		[MTAThread]
		static void Main()
		{
			// Each failure below is caught at the end of this block so that Shutdown still runs.
			try
			{

				/////////////////////////////
				/////// mutex creation //////
				/////////////////////////////
				if( !PTEMEAMS.Tools.Tools.Mutex.CreateMutex("Elnovex BIS U RFID") )
				{
                    throw new Exception( ERROR_RUNNING );
				}


				/////////////////////////////
				/// splashscreen creation ///
				/////////////////////////////
				Form SplashScreen = new StartupForm();
				SplashScreen.Show();
				// Lets the splash screen paint before Startup blocks the thread.
				Application.DoEvents();

				
				/////////////////////////////
				//////// init device ////////
				/////////////////////////////
				Startup();


				/////////////////////////////
				///// init main form ////////
				/////////////////////////////
				Form MyMainForm = new MainForm(1);


				/////////////////////////////
				///closing splash and start//
				/////////////////////////////
				SplashScreen.Hide();
				// Blocks until the main form closes.
				Application.Run( MyMainForm );
			}
			catch( Exception E )
			{
				MessageBox.Show( E.Message );
			}

			// shut down device
			Shutdown();
		}
        
		static void Startup()
		{
			//--------------------------------------------------
			// Device check
			//--------------------------------------------------
			StringBuilder SB = new StringBuilder( 200 );
			// The buffer holds up to 200 characters.
			SystemParametersInfo( SPI_GETOEMINFO, 200, SB, 0 );
			string Info = SB.ToString();


			Version Ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
 
			string WindowTitle = string.Format( "{0}.{1:00}", Ver.Major, Ver.Minor );

			// The match is case-sensitive. An OEM string containing either "WORKABOUT PRO" or
			// "7527" passes.
			if( Info.IndexOf( "WORKABOUT PRO" ) == -1 && Info.IndexOf( "7527" ) == -1 )
			{
				throw new Exception( string.Format( ERROR_WRONGDEVICE, Info ) );
			}


			//--------------------------------------------------
			// COM1 check
			//--------------------------------------------------
			wap = new WorkAboutPro();
			if( !wap.COM1Active )
			{
				if( DialogResult.Yes == MessageBox.Show( CONFIRM_COM, "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 ) )
				{
					// Per CONFIRM_COM, enabling COM1 only takes effect after the reboot.
					wap.COM1Active = true;
					wap.Reboot();
				}
				else
				{
					// wap already exists at this point, so Shutdown still runs its pin 72 step.
					throw new Exception( ERROR_CANCEL );
				}
			}


			//--------------------------------------------------
			// Power Check
			//--------------------------------------------------
			try
			{
				// Shutdown reverses this step, so the pin is false only while the program runs.
				if( wap.GPIO_GetPIN72State() )
				{
					wap.GPIO_SetPIN72State( false );
				}
			}
			catch( Exception E )
			{
				// The prefix tells the user that the failure came from the pin step.
				throw new Exception( "Power : " + E.Message );
			}

		}

		#endregion

		#region Shutdown

		static void Shutdown()
		{
			//--------------------------------------------------
			// security : wap not defined
			//--------------------------------------------------
			if( wap == null ) return;


			//--------------------------------------------------
			// Power Check
			//--------------------------------------------------
			try
			{
				// Errors are swallowed so that program exit is never blocked.
				if( !wap.GPIO_GetPIN72State() )
				{
					wap.GPIO_SetPIN72State( true );
				}
			}
			catch( Exception )
			{
			}

			// Clearing wap makes a second call do nothing.
			wap = null;
		}

		#endregion
	}
}
