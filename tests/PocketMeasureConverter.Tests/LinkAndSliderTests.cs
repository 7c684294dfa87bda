/*
 * Captures what native code prints to the standard output to check which tap on the converter
 * launches the browser. It also checks the ids ButtonsSlider raises as its rows are tapped and
 * scrolled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Talridor.Controls;
using Xunit;

namespace PocketMeasureConverter.Tests
{
	[Collection("Program")]
	public class LinkAndSliderTests
	{
		[DllImport("libc")]
		static extern int dup(int fd);
		[DllImport("libc")]
		static extern int dup2(int fd, int fd2);
		[DllImport("libc")]
		static extern int close(int fd);
		[DllImport("libc")]
		static extern int open(string path, int flags);

		/// <summary>
		/// What native code writes to the standard output while action runs.
		/// </summary>
		static string NativeOutput(Action action)
		{
			string path = Path.GetTempFileName();
			// Duplicates descriptor 1 to keep the real output, points 1 at the temp file, and
			// restores it in finally even if action throws.
			int saved = dup(1);
			int file = open(path, 1);
			dup2(file, 1);
			close(file);
			try
			{
				action();
			}
			finally
			{
				dup2(saved, 1);
				close(saved);
			}
			return File.ReadAllText(path);
		}

		static void TapConverter(int x, int y)
		{
			ProgramFixture.Invoke(frmMain.Convertor, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
		}

		[Fact]
		public void TapOnTheLinkStartsTheBrowserAndBesideItNothing()
		{
			Assert.Equal("CreateProcess: iexplore.exe www.google.com\n", NativeOutput(() => TapConverter(120, 312)));
			// Taps just beside the link print nothing.
			Assert.Equal("", NativeOutput(() => TapConverter(60, 316)));
			Assert.Equal("", NativeOutput(() => TapConverter(83, 312)));
		}

		[Fact]
		public void ButtonsSliderRaisesTheIdOfEachButtonAndScrolls()
		{
			ButtonsSlider slider = new ButtonsSlider(typeof(frmMain).Assembly);
			List<int> ids = new List<int>();
			slider.ReloadTXTBoxesEvent += id => ids.Add(id);
			// The row under Area holds no button.
			for (int row = 0; row < 11; row++)
				ProgramFixture.Tap(slider, 30, 22 + 18 * row);
			Assert.Equal(new[] { 2, 1, 3, 4, 5, 16, 6, 7, 8, 9 }, ids);

			ids.Clear();
			// After the tap at y 271, the button at y 22 raises 1, the id that sat one row lower
			// before. The tap at y 6 moves the list back, so the same spot raises 2 again.
			ProgramFixture.Tap(slider, 30, 271);
			ProgramFixture.Tap(slider, 30, 22);
			ProgramFixture.Tap(slider, 30, 6);
			ProgramFixture.Tap(slider, 30, 22);
			Assert.Equal(new[] { 1, 2 }, ids);
		}
	}
}
