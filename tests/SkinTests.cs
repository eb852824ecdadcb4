/*
 * Tests SkinResources loading from the shipped skin folder and from damaged copies of it.
 * TestSkin.Skin reads the folder into the shared skin on each access, while CopyTo makes a private
 * temporary copy that a test can break and load through the non-public constructor. A malformed
 * colour file must yield black for all 34 colour slots and be rewritten, and a missing image file
 * must empty only that image.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using CyreZo;
using Xunit;

namespace CyreZo.Tests
{
	/// <summary>
	/// The shipped skin, read once per process as a caller does, from the copy beside the tests.
	/// </summary>
	static class TestSkin
	{
		public static string Folder { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skin"); } }

		public static SkinResources Skin
		{
			get
			{
				// ReadSkin runs on every access before GetSkin returns the shared instance.
				SkinResources.ReadSkin(Folder);
				return SkinResources.GetSkin();
			}
		}

		public static string CopyTo(string strName)
		{
			// The Guid in "N" form makes each copy's folder unique, and only the top-level files
			// and the Images folder are copied.
			string dir = Path.Combine(Path.GetTempPath(), "cyrezo-" + strName + "-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "Images"));
			foreach (string f in Directory.GetFiles(Folder))
				File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
			foreach (string f in Directory.GetFiles(Path.Combine(Folder, "Images")))
				File.Copy(f, Path.Combine(dir, "Images", Path.GetFileName(f)));
			return dir;
		}
	}

	public class SkinTests
	{
		[Fact]
		public void ShippedSkinServesFontsColoursImagesAndIcons()
		{
			SkinResources skin = TestSkin.Skin;
			Assert.True(skin.FONTS_DATA_BOLD.Bold);
			Assert.Equal(Color.FromArgb(20, 20, 40), skin.COLORS_FORE_DEFAULT_TEXT);
			Assert.Equal(16, skin.IMAGES_MINIMIZED_OFF.Width);
			// Each read of IMAGES_RESIZECONTROL gives a new object.
			Assert.NotSame(skin.IMAGES_RESIZECONTROL, skin.IMAGES_RESIZECONTROL);
			Assert.Equal(16, skin.IMAGES_ICON.Width);
			Assert.NotNull(skin.IMAGES_ADHOC);
			// Every public property of the loaded skin is non-null.
			foreach (PropertyInfo p in typeof(SkinResources).GetProperties())
				Assert.NotNull(p.GetValue(skin));
		}

		[Fact]
		public void BrokenColoursFallBackToAllSlotsAndAreWrittenBack()
		{
			string dir = TestSkin.CopyTo("colours");
			// The colour file is cut to an unclosed tag, so it cannot be parsed as XML.
			File.WriteAllText(Path.Combine(dir, "Colors.xml"), "<Colors");
			// The non-public constructor loads from the given folder without going through the
			// shared instance.
			SkinResources skin = (SkinResources)Activator.CreateInstance(typeof(SkinResources),
				BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { dir }, null);

			Assert.True(skin.FONTS_DATA_BOLD.Bold);
			PropertyInfo[] colours = typeof(SkinResources).GetProperties().Where(p => p.Name.StartsWith("COLORS_")).ToArray();
			Assert.Equal(34, colours.Length);
			foreach (PropertyInfo p in colours)
				Assert.Equal(Color.Black.ToArgb(), ((Color)p.GetValue(skin)).ToArgb());
			string written = File.ReadAllText(Path.Combine(dir, "Colors.xml"));
			// Splitting on the element opening yields one more piece than there are Color
			// elements, so 34 elements are expected.
			Assert.Equal(34, written.Split(new[] { "<Color " }, StringSplitOptions.None).Length - 1);
			Assert.Contains("PanelHeader", written);
		}

		[Fact]
		public void AMissingImageFileLeavesOnlyItsOwnImageEmpty()
		{
			string dir = TestSkin.CopyTo("image");
			string file = Path.Combine(dir, "Images.xml");
			File.WriteAllText(file, File.ReadAllText(file).Replace("Id=\"MinimizedOff\" Src=\"blank.png\"", "Id=\"MinimizedOff\" Src=\"missing.png\""));
			SkinResources skin = (SkinResources)Activator.CreateInstance(typeof(SkinResources),
				BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { dir }, null);

			// Only MinimizedOff loses its image; the other images still load.
			Assert.Null(skin.IMAGES_MINIMIZED_OFF);
			Assert.NotNull(skin.IMAGES_CLOSEOFF);
			Assert.NotNull(skin.IMAGES_UP);
			// The skin's own description is kept, not replaced by defaults.
			Assert.Contains("missing.png", File.ReadAllText(file));
			skin.DisposeSkin();
		}
	}
}
