// Stand-in for the SavWav script: writes an AudioClip as a 16-bit PCM WAV file.
using System;
using System.IO;
using System.Text;
using UnityEngine;

public static class SavWav {
	/// <summary>
	/// Adds ".wav" when the name lacks it and creates the folder.
	/// </summary>
	public static bool Save(string filename, AudioClip clip) {
		if (!filename.ToLower().EndsWith(".wav")) {
			filename += ".wav";
		}
		Directory.CreateDirectory(Path.GetDirectoryName(filename));
		float[] samples = new float[clip.samples * clip.channels];
		clip.GetData(samples, 0);
		using (BinaryWriter writer = new BinaryWriter(File.Create(filename))) {
			writer.Write(Encoding.ASCII.GetBytes("RIFF"));
			writer.Write(36 + samples.Length * 2);
			writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
			writer.Write(16);
			writer.Write((short)1);
			writer.Write((short)clip.channels);
			writer.Write(clip.frequency);
			writer.Write(clip.frequency * clip.channels * 2);
			writer.Write((short)(clip.channels * 2));
			writer.Write((short)16);
			writer.Write(Encoding.ASCII.GetBytes("data"));
			writer.Write(samples.Length * 2);
			foreach (float sample in samples) {
				writer.Write((short)(Math.Max(-1f, Math.Min(1f, sample)) * 32767));
			}
		}
		return true;
	}
}
