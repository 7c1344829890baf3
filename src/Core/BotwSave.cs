/*
 * Reads a save folder and tells Wii U from Switch by the first byte of option.sav. It lists each
 * slot's game version and converts the whole folder to the other platform by reversing the byte
 * order of 4-byte words in .sav files. The constructor fixes the platform. ConvertPlatform then
 * flips it and points the object at the copy, so later reads use the new byte order.
 */
using System.Buffers.Binary;

namespace BotwSaveManager.Core
{
	public enum SaveType
	{
		WiiU,
		Switch
	}

	public class BotwSave
	{
		private static readonly Dictionary<uint, string> Versions = new()
		{
			[0x24E2] = "v1.0",
			[0x24EE] = "v1.1",
			[0x2588] = "v1.2",
			[0x29C0] = "v1.3",
			[0x3EF8] = "v1.3.3",
			[0x471A] = "v1.4",
			[0x471B] = "v1.5",
			[0x471E] = "v1.6"
		};

		public BotwSave(string sourceFolder)
		{
			SourceFolder = sourceFolder;
			string option = Path.Combine(sourceFolder, "option.sav");
			if (!File.Exists(option))
			{
				throw new FileNotFoundException($"{sourceFolder} is no save folder: it holds no option.sav.", option);
			}
			// A zero first byte means Wii U, so [0,0,0,3] is Wii U and [3,0,0,0] is Switch.
			SaveType = File.ReadAllBytes(option)[0] == 0 ? SaveType.WiiU : SaveType.Switch;
		}

		public string SourceFolder { get; private set; }

		public SaveType SaveType { get; private set; }

		/// <summary>
		/// Each game_data.sav below the folder is one slot, named by its parent folder; its first
		/// 32-bit word, read in the platform's byte order, is looked up as the version.
		/// </summary>
		public List<string> VersionList => Directory.GetFiles(SourceFolder, "game_data.sav", SearchOption.AllDirectories)
			.Order(StringComparer.Ordinal)
			.Select(file => $"Save {Path.GetFileName(Path.GetDirectoryName(file))}: {Versions.GetValueOrDefault(ReadVersion(file), "unknown version")}")
			.ToList();

		public void ConvertPlatform(string dst)
		{
			foreach (string file in Directory.GetFiles(SourceFolder, "*", SearchOption.AllDirectories))
			{
				string target = Path.Combine(dst, Path.GetRelativePath(SourceFolder, file));
				Directory.CreateDirectory(Path.GetDirectoryName(target)!);
				byte[] data = File.ReadAllBytes(file);
				if (file.EndsWith(".sav"))
				{
					bool text = false;
					// Words are swapped in place; the words at offsets 12, 20, 28 and on are first
					// tested as text, and text words are left as they are so ASCII names keep
					// their order.
					for (int i = 0; i + 4 <= data.Length; i += 4)
					{
						if (i > 4 && i % 8 == 4)
						{
							text = IsText(data, i, text);
							if (text)
							{
								continue;
							}
						}
						Array.Reverse(data, i, 4);
					}
				}
				File.WriteAllBytes(target, data);
			}
			// Later version reads and conversions work on the copy, in its new byte order.
			SourceFolder = dst;
			SaveType = SaveType == SaveType.WiiU ? SaveType.Switch : SaveType.WiiU;
		}

		private uint ReadVersion(string file)
		{
			byte[] data = File.ReadAllBytes(file);
			return SaveType == SaveType.WiiU ? BinaryPrimitives.ReadUInt32BigEndian(data) : BinaryPrimitives.ReadUInt32LittleEndian(data);
		}

		private static bool IsText(byte[] data, int offset, bool previousText)
		{
			int chars = 0;
			while (chars < 4 && (char.IsAsciiLetterOrDigit((char)data[offset + chars]) || data[offset + chars] == '_'))
			{
				chars++;
			}
			// A word is text when all four bytes are letters, digits or underscores, or when the
			// prior tested word was text and this one has at least one such byte followed only by
			// zeros, as "A1\0\0" after "Obj_".
			return chars == 4 || previousText && chars > 0 && data.Skip(offset + chars).Take(4 - chars).All(b => b == 0);
		}
	}
}
