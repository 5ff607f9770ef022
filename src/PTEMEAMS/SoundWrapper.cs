using System.IO;
using System.Media;

namespace PTEMEAMS.Multimedia
{
	/// <summary>
	/// A wave file read into memory once, to be played at will.
	/// </summary>
	public class SoundWrapper
	{
		private SoundPlayer player;

		/// <summary>Throws when the file cannot be read.</summary>
		public SoundWrapper(string path)
		{
			player = new SoundPlayer(new MemoryStream(File.ReadAllBytes(path)));
			player.Load();
		}

		public void Play()
		{
			player.Play();
		}
	}
}
