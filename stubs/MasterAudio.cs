// A small stand-in for MasterAudio, the sound library, which no registry serves: with no sound
// device here, it prints each sound's name and volume.
namespace DarkTonic.MasterAudio {
	public class MasterAudio {
		public static void PlaySound(string soundName, float volume) => System.Console.WriteLine("sound " + soundName + " at volume " + volume);
	}
}
