// Stand-in for the Unity engine's audio and loading: clips, sources and filters (nothing is heard: a
// source plays for the clip's length over its pitch in player time), WWW over local files, and a
// microphone that hears a WAV file that the host names.
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class AudioClip : Object {
		float[] data = new float[0];
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public bool isReadyToPlay { get; private set; }

		public float length {
			get { return (float)samples / frequency; }
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) {
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels], isReadyToPlay = true };
		}

		public bool GetData(float[] data, int offsetSamples) {
			Array.Copy(this.data, offsetSamples * channels, data, 0, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
			return true;
		}

		public bool SetData(float[] data, int offsetSamples) {
			Array.Copy(data, 0, this.data, offsetSamples * channels, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
			return true;
		}

		/// <summary>
		/// Decodes a 16-bit PCM WAV; anything else gives a clip that is never ready.
		/// </summary>
		internal static AudioClip FromWav(string name, byte[] bytes) {
			if (bytes.Length < 44 || BitConverter.ToInt16(bytes, 34) != 16) {
				return new AudioClip { name = name };
			}
			for (int at = 12; at + 8 <= bytes.Length; at += 8 + BitConverter.ToInt32(bytes, at + 4)) {
				if (System.Text.Encoding.ASCII.GetString(bytes, at, 4) == "data") {
					int channels = BitConverter.ToInt16(bytes, 22);
					int count = Math.Min(BitConverter.ToInt32(bytes, at + 4), bytes.Length - at - 8) / 2;
					AudioClip clip = Create(name, count / channels, channels, BitConverter.ToInt32(bytes, 24), false, false);
					for (int i = 0; i < count; i++) {
						clip.data[i] = BitConverter.ToInt16(bytes, at + 8 + 2 * i) / 32768f;
					}
					return clip;
				}
			}
			return new AudioClip { name = name };
		}
	}

	public sealed class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		double endsAt;

		public bool isPlaying {
			get { return Player.now < endsAt; }
		}

		public void Play() {
			if (clip != null)
				endsAt = Player.now + clip.length / Math.Abs(pitch);
		}

		public void Stop() {
			endsAt = 0;
		}
	}

	public sealed class AudioEchoFilter : Behaviour {
		public float delay = 500;
	}

	public sealed class AudioReverbFilter : Behaviour {
	}

	public sealed class AudioChorusFilter : Behaviour {
	}

	public static class Microphone {
		/// <summary>
		/// Host setting: the WAV file the microphone hears; silence past its end, or without one.
		/// </summary>
		public static string inputFile;

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) {
			AudioClip clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
			if (inputFile != null) {
				AudioClip heard = AudioClip.FromWav("heard", File.ReadAllBytes(inputFile));
				float[] samples = new float[heard.samples * heard.channels];
				heard.GetData(samples, 0);
				float[] mono = new float[Math.Min(heard.samples, clip.samples)];
				for (int i = 0; i < mono.Length; i++) {
					mono[i] = samples[i * heard.channels];
				}
				clip.SetData(mono, 0);
			}
			return clip;
		}

		public static void End(string deviceName) {
		}
	}

	/// <summary>
	/// Reads a file:// address or a plain path at once.
	/// </summary>
	public class WWW {
		readonly string path;
		public byte[] bytes { get; private set; }
		public string error { get; private set; }

		public WWW(string url) {
			path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
			try {
				bytes = File.ReadAllBytes(path);
			} catch (Exception e) {
				error = e.Message;
				bytes = new byte[0];
			}
		}

		public bool isDone {
			get { return true; }
		}

		public AudioClip audioClip {
			get { return AudioClip.FromWav(Path.GetFileNameWithoutExtension(path), bytes); }
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) {
			return new WWW(url);
		}
	}
}
