using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace KeyBoardTest.Tests
{
	public class MainFormTests
	{
		// Writes text to a temporary file, points the form's dialog at it and runs the FileOk
		// handler, as choosing the file in the dialog does. Returns the Dvorak and QWERTY boxes.
		static string[] OpenFile(string text)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, text);
			try
			{
				using (MainForm form = new MainForm())
				{
					BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
					OpenFileDialog dialog = (OpenFileDialog)typeof(MainForm).GetField("openFileDialog1", flags).GetValue(form);
					dialog.FileName = path;
					typeof(MainForm).GetMethod("OpenFileDialog1FileOk", flags).Invoke(form, new object[] { dialog, new CancelEventArgs() });
					return new string[] {
						((TextBox)typeof(MainForm).GetField("textBoxDvorak", flags).GetValue(form)).Text,
						((TextBox)typeof(MainForm).GetField("textBoxQW", flags).GetValue(form)).Text
					};
				}
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void OpenFillsBothBoxesWithTruncatedShares()
		{
			// Spaces, '2' and '!' are in no set. The 11 counted characters fall as:
			// Dvorak rows: top y , .  home H i o u e d s  bottom Z; hands: left i y o u , e .  right H Z d s
			// QWERTY rows: top i y o u e  home H d s  bottom , Z .; hands: left Z e d s  right H i y o u , .
			string[] boxes = OpenFile("Hi 2 you, Zeds. !");
			Assert.Equal("gornja:27%   srednja:63%   donja:9%        leva:63%   desna:36%", boxes[0]);
			Assert.Equal("gornja:45%   srednja:27%   donja:27%        leva:36%   desna:63%", boxes[1]);
		}

		[Fact]
		public void OpenShowsZeroSharesForAFileWithNoCountedCharacter()
		{
			string[] boxes = OpenFile("");
			Assert.Equal("gornja:0%   srednja:0%   donja:0%        leva:0%   desna:0%", boxes[0]);
			Assert.Equal("gornja:0%   srednja:0%   donja:0%        leva:0%   desna:0%", boxes[1]);
		}

		[Fact]
		public void OpenCountsOnlyTheCharactersOfAShortLastRead()
		{
			// 1024 'a' fill the first read; the last read brings only 100 'p' and must not count
			// the 924 'a' still left in the buffer (that would give gornja 4% and srednja 95%).
			string[] boxes = OpenFile(new string('a', 1024) + new string('p', 100));
			Assert.Equal("gornja:8%   srednja:91%   donja:0%        leva:100%   desna:0%", boxes[0]);
			Assert.Equal("gornja:8%   srednja:91%   donja:0%        leva:91%   desna:8%", boxes[1]);
		}
	}
}
