using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PocketMeasureConverter;
using Xunit;

namespace PocketMeasureConverter.Tests
{
	/// <summary>
	/// The program, started once: its categories, currencies and glyph table are static tables
	/// that can only be filled once per process.
	/// </summary>
	public class ProgramFixture
	{
		public frmMain Main;

		public ProgramFixture()
		{
			Main = new frmMain();
			Main.Show();
		}

		/// <summary>
		/// Taps the control under (x, y) of parent as a stylus would: down, click, up.
		/// </summary>
		public static void Tap(Control parent, int x, int y)
		{
			Control target = parent;
			Point p = new Point(x, y);
			for (bool found = true; found; )
			{
				found = false;
				foreach (Control child in target.Controls)
				{
					if (child.Visible && child.Bounds.Contains(p))
					{
						p.Offset(-child.Left, -child.Top);
						target = child;
						found = true;
						break;
					}
				}
			}
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
			Invoke(target, "OnMouseDown", e);
			Invoke(target, "OnClick", EventArgs.Empty);
			Invoke(target, "OnMouseUp", e);
		}

		public static void Invoke(Control target, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { e });
		}

		/// <summary>
		/// The first control of type T in the tree under parent.
		/// </summary>
		public static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				T found = child as T ?? Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// The folder of the repository, where stubs/ lies.
		/// </summary>
		public static string RepositoryPath()
		{
			string path = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(path, "stubs")))
				path = Path.GetDirectoryName(path.TrimEnd(Path.DirectorySeparatorChar));
			return path;
		}
	}

	[CollectionDefinition("Program")]
	public class ProgramCollection : ICollectionFixture<ProgramFixture>
	{
	}
}
