// Stand-in for the SoundManager asset package: sound output is a device, so it keeps each volume and prints the change.
public class SoundManager {
	static float music = 1, sfx = 1;

	public static void SetVolumeMusic (float volume) => System.Console.WriteLine("SoundManager: music volume " + (music = volume));

	public static void SetVolumeSFX (float volume) => System.Console.WriteLine("SoundManager: SFX volume " + (sfx = volume));
}
