/*
 * Builds save folders in temp directories and checks platform detection, slot version listing and
 * the missing option.sav error. It also checks a Switch-to-Wii U round trip that leaves text words
 * and non-.sav files untouched.
 */
using BotwSaveManager.Core;
using BotwSaveManager.ViewModels;
using Xunit;

namespace BotwSaveManager.Tests
{
	public class BotwSaveTests
	{
		/// <summary>
		/// Writes each relative path and its bytes into a fresh temp folder, creating subfolders as
		/// needed.
		/// </summary>
		private static string Folder(params (string Path, byte[] Data)[] files)
		{
			string folder = Directory.CreateTempSubdirectory().FullName;
			foreach ((string path, byte[] data) in files)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, path))!);
				File.WriteAllBytes(Path.Combine(folder, path), data);
			}
			return folder;
		}

		[Fact]
		public void OpensAWiiUSaveWithTheVersionOfEachSlot()
		{
			// Slot 1 holds 0x1234, which is not a known version; slot 0 holds big-endian 0x471E,
			// which is v1.6, and its trailing bytes are ignored.
			BotwSave save = new(Folder(("option.sav", [0, 0, 0, 3]), ("1/game_data.sav", [0, 0, 0x12, 0x34]), ("0/game_data.sav", [0, 0, 0x47, 0x1E, 0, 0, 0, 0])));

			Assert.Equal(SaveType.WiiU, save.SaveType);
			// Slots come back sorted by path, so slot 0 comes before slot 1 though it was written
			// after.
			Assert.Equal(["Save 0: v1.6", "Save 1: unknown version"], save.VersionList);
			Assert.Equal("#009AC7", new BotwSaveViewModel(save).AccentBrush);
		}

		[Fact]
		public void AFolderWithoutOptionSavIsNoSave()
		{
			var error = Assert.Throws<FileNotFoundException>(() => new BotwSave(Folder()));
			Assert.Contains("no save folder", error.Message);
		}

		[Fact]
		public void ConvertsASwitchSaveToWiiUAndBack()
		{
			// The words at 12, 20 and 28 are tested as text: "A\0\0\0" has no text before it and
			// is swapped, "Obj_" is text, and "A1\0\0" counts as text after it.
			byte[] switchData = [0x1E, 0x47, 0, 0, 0x31, 0x32, 0x33, 0x34, 0xD4, 0xC3, 0xB2, 0xA1, 0x41, 0, 0, 0, 0x44, 0x33, 0x22, 0x11, (byte)'O', (byte)'b', (byte)'j', (byte)'_', 0x44, 0x33, 0x22, 0x11, (byte)'A', (byte)'1', 0, 0];
			byte[] wiiUData = [0, 0, 0x47, 0x1E, 0x34, 0x33, 0x32, 0x31, 0xA1, 0xB2, 0xC3, 0xD4, 0, 0, 0, 0x41, 0x11, 0x22, 0x33, 0x44, (byte)'O', (byte)'b', (byte)'j', (byte)'_', 0x11, 0x22, 0x33, 0x44, (byte)'A', (byte)'1', 0, 0];
			string source = Folder(("option.sav", [3, 0, 0, 0]), ("0/game_data.sav", switchData), ("0/caption.jpg", [1, 2, 3, 4]));
			BotwSave save = new(source);
			Assert.Equal(SaveType.Switch, save.SaveType);

			string wiiU = Folder();
			save.ConvertPlatform(wiiU);

			Assert.Equal(SaveType.WiiU, save.SaveType);
			Assert.Equal(wiiUData, File.ReadAllBytes(Path.Combine(wiiU, "0", "game_data.sav")));
			Assert.Equal([1, 2, 3, 4], File.ReadAllBytes(Path.Combine(wiiU, "0", "caption.jpg")));
			Assert.Equal(["Save 0: v1.6"], new BotwSave(wiiU).VersionList);
			string back = Folder();
			// Converting again uses the flipped SaveType and must restore the original bytes.
			save.ConvertPlatform(back);
			Assert.Equal(switchData, File.ReadAllBytes(Path.Combine(back, "0", "game_data.sav")));
		}
	}
}
