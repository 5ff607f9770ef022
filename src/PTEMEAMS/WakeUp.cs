using System;
using System.Threading;

namespace PTEMEAMS.Windows
{
	/// <summary>
	/// Raises ResumeEvent, from its own thread, when the device resumes from suspend: the wall clock
	/// goes on while the device sleeps, Environment.TickCount does not.
	/// </summary>
	public class WakeUp
	{
		private const int PERIOD = 1000;
		private const int THRESHOLD = 3000;
		private volatile bool running;

		public event EventHandler ResumeEvent;

		public void Start()
		{
			running = true;
			Thread thread = new Thread(new ThreadStart(Watch));
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			running = false;
		}

		private void Watch()
		{
			DateTime last = DateTime.Now;
			int lastTick = Environment.TickCount;
			while (running)
			{
				Thread.Sleep(PERIOD);
				DateTime now = DateTime.Now;
				int tick = Environment.TickCount;
				EventHandler handler = ResumeEvent;
				if (running && handler != null && (now - last).TotalMilliseconds - (tick - lastTick) > THRESHOLD)
					handler(this, EventArgs.Empty);
				last = now;
				lastTick = tick;
			}
		}
	}
}
