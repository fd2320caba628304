using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace wfpfdel.Tests
{
	public class mainFormTests : IDisposable
	{
		const string Key = @"software\dalrolix\wfpfdel";
		readonly string store = Path.GetTempFileName();

		public mainFormTests()
		{
			string stubs = Path.Combine(Path.GetDirectoryName(Here()), "..", "stubs");
			Environment.SetEnvironmentVariable("ComSpec", Path.Combine(stubs, "cmd"));
			Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
			Environment.SetEnvironmentVariable("WLAN_PROFILES", store);
			Registry.CurrentUser.DeleteSubKeyTree(Key, false);
		}

		public void Dispose()
		{
			File.Delete(store);
			Registry.CurrentUser.DeleteSubKeyTree(Key, false);
		}

		static string Here([CallerFilePath] string path = "") => path;

		// Clicks while a Timer answers every modal form; returns those forms in the order they came up.
		static List<Form> Answer(DialogResult answer, Action click)
		{
			var shown = new List<Form>();
			var timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) => {
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.Modal) { shown.Add(f); f.DialogResult = answer; }
			};
			timer.Start();
			click();
			timer.Stop();
			timer.Dispose();
			return shown;
		}

		static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

		// Mono's ToolStripItemCollection.Find does not look into drop-down items, so the menus are walked here.
		static ToolStripMenuItem Menu(Form form, string name) => Items(form.MainMenuStrip.Items).Single(i => i.Name == name);

		static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items) =>
			items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.DropDownItems)));

		static mainForm Shown()
		{
			var form = new mainForm();
			form.Show();
			return form;
		}

		static string[] Listed(Form form) => Find<CheckedListBox>(form, "checkedListBox1").Items.Cast<string>().ToArray();

		[Fact]
		public void Start_BuildsTheFormWithItsIconAndMenus()
		{
			using (var form = Shown())
			{
				// The placeholder icon from the resource is blank.
				Assert.Equal(0, form.Icon.ToBitmap().GetPixel(8, 8).A);
				Assert.Equal(new[] { "ファイル(&F)", "設定(&S)", "ヘルプ(&H)" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Equal("抽出", Find<Button>(form, "button1").Text);
			}
		}

		[Fact]
		public void Version_OpensVerFormWithNameAndVersion()
		{
			using (var form = Shown())
			{
				var shown = Answer(DialogResult.OK, Menu(form, "バージョン情報AToolStripMenuItem").PerformClick);
				var ver = Assert.IsType<verForm>(Assert.Single(shown));
				Assert.Equal("Wi-Fi Profile Delete", ver.Controls["label1"].Text);
				Assert.Contains("1.0.0", ver.Controls["label2"].Text);
			}
		}

		[Fact]
		public void Select_ListsEachProfileInOrder_OrNoneFromAnEmptyStore()
		{
			using (var form = Shown())
			{
				File.WriteAllText(store, "Home\nOffice Net\nCafe\n");
				var shown = Answer(DialogResult.OK, Find<Button>(form, "button1").PerformClick);
				Assert.Equal(new[] { " Home", " Office Net", " Cafe" }, Listed(form));
				Assert.Equal("完了", Assert.Single(shown).Text);

				File.WriteAllText(store, "");
				shown = Answer(DialogResult.OK, Menu(form, "抽出SToolStripMenuItem").PerformClick);
				Assert.Empty(Listed(form));
				Assert.Equal("完了", Assert.Single(shown).Text);
			}
		}

		[Fact]
		public void Delete_RemovesTheTickedProfile()
		{
			using (var form = Shown())
			{
				File.WriteAllText(store, "Home\nOffice Net\nCafe\n");
				Answer(DialogResult.OK, Find<Button>(form, "button1").PerformClick);
				Find<CheckedListBox>(form, "checkedListBox1").SetItemChecked(1, true);
				var shown = Answer(DialogResult.Yes, Find<Button>(form, "button2").PerformClick);
				Assert.Equal(new[] { "確認", "完了" }, shown.Select(f => f.Text));
				Assert.Equal(new[] { "Home", "Cafe" }, File.ReadAllLines(store));
				Assert.Equal(new[] { " Home", " Cafe" }, Listed(form));
			}
		}

		[Fact]
		public void Delete_WithAnEmptyListWarnsAndRunsNoNetsh()
		{
			using (var form = Shown())
			{
				File.WriteAllText(store, "Home\n");
				var shown = Answer(DialogResult.OK, Menu(form, "toolStripMenuItem3").PerformClick);
				Assert.Equal("警告", Assert.Single(shown).Text);
				Assert.Equal("Home\n", File.ReadAllText(store));
			}
		}

		[Fact]
		public void Exit_SavesTheSettingsThatTheNextStartReadsBack()
		{
			var form = Shown();
			form.Size = new Size(520, 480);
			form.Location = new Point(30, 40);
			Menu(form, "中CToolStripMenuItem").PerformClick();
			Menu(form, "終了XToolStripMenuItem").PerformClick();
			using (var key = Registry.CurrentUser.OpenSubKey(Key))
				Assert.Equal(new object[] { 520, 480, 30, 40, 2 }, new[] { "width", "height", "left", "top", "wsize" }.Select(n => key.GetValue(n)));

			using (var again = Shown())
			{
				Assert.Equal(new Size(520, 480), again.Size);
				Assert.True(Menu(again, "中CToolStripMenuItem").Checked);
				Assert.Equal(20, Find<Button>(again, "button1").Font.SizeInPoints);
				Assert.Equal(46, Find<Button>(again, "button2").Height);
			}
		}

		[Fact]
		public void Load_FallsBackForEachMissingValueAlone()
		{
			using (var key = Registry.CurrentUser.CreateSubKey(Key))
				key.SetValue("width", 500);
			using (var form = Shown())
			{
				Assert.Equal(new Size(500, 640), form.Size);
				Assert.True(Menu(form, "小SToolStripMenuItem").Checked);
			}
		}

		[Fact]
		public void WordSize_SetsFontsAndButtonsAndTicksOnlyItsItem()
		{
			using (var form = Shown())
			{
				var button = Find<Button>(form, "button1");
				var list = Find<CheckedListBox>(form, "checkedListBox1");
				var sizes = new[] { "大BToolStripMenuItem", "中CToolStripMenuItem", "小SToolStripMenuItem" };

				Menu(form, "大BToolStripMenuItem").PerformClick();
				Assert.Equal(new[] { true, false, false }, sizes.Select(n => Menu(form, n).Checked));
				Assert.Equal(new[] { 32f, 56 }, new[] { list.Font.SizeInPoints, button.Height });
				Assert.True(list.Top > button.Bottom);

				Menu(form, "小SToolStripMenuItem").PerformClick();
				Assert.Equal(new[] { false, false, true }, sizes.Select(n => Menu(form, n).Checked));
				Assert.Equal(new[] { 14f, 36 }, new[] { list.Font.SizeInPoints, button.Height });
				Assert.True(list.Top > button.Bottom);
			}
		}

		[Fact]
		public void Resize_TheListFollowsTheWindow()
		{
			using (var form = Shown())
			{
				var list = Find<CheckedListBox>(form, "checkedListBox1");
				form.Width += 100;
				int height = list.Height;
				form.Height += list.ItemHeight * 4;
				Assert.Equal(form.Width - list.Left * 2 - 3, list.Width);
				// The list keeps whole rows (IntegralHeight), so the window grows by whole rows.
				Assert.Equal(height + list.ItemHeight * 4, list.Height);
			}
		}

		[Fact]
		public void Help_TheChmShipsBesideTheProgram()
		{
			string chm = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wfpfdel.chm");
			Assert.Equal("ITSF", Encoding.ASCII.GetString(File.ReadAllBytes(chm), 0, 4));
		}
	}
}
