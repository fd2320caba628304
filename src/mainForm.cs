/*
 * Main window of a tool that lists wireless profiles taken from netsh output and lets the user
 * change the text size of its controls. SubSelect runs netsh through the command shell, passes the
 * text through a temporary file, and fills the checked list with the names FnSelect cuts from each
 * line; SubDel later reads that list. SubWordSize sets fonts, reflows the buttons and list,
 * adjusts the minimum window size, and stores the chosen level in the shared userD. Load reads the
 * window bounds and size level from the current user's registry key and FormClosed writes them
 * back, so both must use the same value names and int types.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace wfpfdel
{
	public partial class mainForm : Form
	{
		#region Windowsフォーム デザイナで生成されたコード
		/// <summary>
		/// 使用中のすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose; on the finalizer path
			// (disposing false), only the base cleanup runs.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
			this.button1 = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.抽出SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.文字サイズToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.大BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.中CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.小SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.バージョン情報AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.button2 = new System.Windows.Forms.Button();
			this.process1 = new System.Diagnostics.Process();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// button1
			//
			this.button1.AutoSize = true;
			this.button1.Location = new System.Drawing.Point(20, 39);
			this.button1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(120, 36);
			this.button1.TabIndex = 0;
			this.button1.Text = "抽出";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			//
			// menuStrip1
			//
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ファイルFToolStripMenuItem,
			this.toolStripMenuItem4,
			this.ヘルプHToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Padding = new System.Windows.Forms.Padding(10, 3, 0, 3);
			this.menuStrip1.Size = new System.Drawing.Size(297, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			//
			// ファイルFToolStripMenuItem
			//
			this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.抽出SToolStripMenuItem,
			this.toolStripMenuItem3,
			this.toolStripMenuItem1,
			this.終了XToolStripMenuItem});
			this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
			this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(66, 18);
			this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
			//
			// 抽出SToolStripMenuItem
			//
			this.抽出SToolStripMenuItem.Name = "抽出SToolStripMenuItem";
			this.抽出SToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
			this.抽出SToolStripMenuItem.Text = "抽出(&S)";
			this.抽出SToolStripMenuItem.Click += new System.EventHandler(this.抽出SToolStripMenuItem_Click);
			//
			// toolStripMenuItem3
			//
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(110, 22);
			this.toolStripMenuItem3.Text = "削除(&D)";
			this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
			//
			// toolStripMenuItem1
			//
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(107, 6);
			//
			// 終了XToolStripMenuItem
			//
			this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
			this.終了XToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
			this.終了XToolStripMenuItem.Text = "終了(&X)";
			this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
			//
			// toolStripMenuItem4
			//
			this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.文字サイズToolStripMenuItem});
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(56, 18);
			this.toolStripMenuItem4.Text = "設定(&S)";
			//
			// 文字サイズToolStripMenuItem
			//
			this.文字サイズToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.大BToolStripMenuItem,
			this.中CToolStripMenuItem,
			this.小SToolStripMenuItem});
			this.文字サイズToolStripMenuItem.Name = "文字サイズToolStripMenuItem";
			this.文字サイズToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
			this.文字サイズToolStripMenuItem.Text = "文字サイズ(&W)";
			//
			// 大BToolStripMenuItem
			//
			this.大BToolStripMenuItem.Name = "大BToolStripMenuItem";
			this.大BToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
			this.大BToolStripMenuItem.Text = "大(&L)";
			this.大BToolStripMenuItem.Click += new System.EventHandler(this.大BToolStripMenuItem_Click);
			//
			// 中CToolStripMenuItem
			//
			this.中CToolStripMenuItem.Name = "中CToolStripMenuItem";
			this.中CToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
			this.中CToolStripMenuItem.Text = "中(&M)";
			this.中CToolStripMenuItem.Click += new System.EventHandler(this.中CToolStripMenuItem_Click);
			//
			// 小SToolStripMenuItem
			//
			this.小SToolStripMenuItem.Name = "小SToolStripMenuItem";
			this.小SToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
			this.小SToolStripMenuItem.Text = "小(&S)";
			this.小SToolStripMenuItem.Click += new System.EventHandler(this.小SToolStripMenuItem_Click);
			//
			// ヘルプHToolStripMenuItem
			//
			this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ヘルプHToolStripMenuItem1,
			this.toolStripMenuItem2,
			this.バージョン情報AToolStripMenuItem});
			this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
			this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(62, 18);
			this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
			//
			// ヘルプHToolStripMenuItem1
			//
			this.ヘルプHToolStripMenuItem1.Name = "ヘルプHToolStripMenuItem1";
			this.ヘルプHToolStripMenuItem1.Size = new System.Drawing.Size(155, 22);
			this.ヘルプHToolStripMenuItem1.Text = "ヘルプ(&H)";
			this.ヘルプHToolStripMenuItem1.Click += new System.EventHandler(this.ヘルプHToolStripMenuItem1_Click);
			//
			// toolStripMenuItem2
			//
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(152, 6);
			//
			// バージョン情報AToolStripMenuItem
			//
			this.バージョン情報AToolStripMenuItem.Name = "バージョン情報AToolStripMenuItem";
			this.バージョン情報AToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.バージョン情報AToolStripMenuItem.Text = "バージョン情報(&A)";
			this.バージョン情報AToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報AToolStripMenuItem_Click);
			//
			// checkedListBox1
			//
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.Location = new System.Drawing.Point(20, 85);
			this.checkedListBox1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(250, 235);
			this.checkedListBox1.TabIndex = 2;
			//
			// button2
			//
			this.button2.AutoSize = true;
			this.button2.Location = new System.Drawing.Point(159, 39);
			this.button2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(120, 36);
			this.button2.TabIndex = 3;
			this.button2.Text = "削除";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			//
			// process1
			//
			this.process1.StartInfo.Domain = "";
			this.process1.StartInfo.LoadUserProfile = false;
			this.process1.StartInfo.Password = null;
			this.process1.StartInfo.StandardErrorEncoding = null;
			this.process1.StartInfo.StandardOutputEncoding = null;
			this.process1.StartInfo.UserName = "";
			this.process1.SynchronizingObject = this;
			//
			// mainForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(297, 334);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.checkedListBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.menuStrip1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.MinimumSize = new System.Drawing.Size(305, 250);
			this.Name = "mainForm";
			this.Text = "Wi-Fi Profile Delete";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.mainForm_FormClosed);
			this.Load += new System.EventHandler(this.mainForm_Load);
			this.Resize += new System.EventHandler(this.mainForm_Resize);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// InitializeComponent never assigns this field, so it stays null and the null check in
		/// Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 抽出SToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem バージョン情報AToolStripMenuItem;
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button button2;
		/// <summary>
		/// Used only by the help menu to start the help file; SynchronizingObject ties its events
		/// to this form's thread.
		/// </summary>
		private System.Diagnostics.Process process1;

		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem 文字サイズToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 大BToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 中CToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 小SToolStripMenuItem;

		//************************************************************
		//＊変数＊
		//************************************************************
		public static userj userD;

		/// <summary>
		/// Holds the text size level that SubWordSize sets and the registry load and save use; 3 is
		/// large, 2 is medium, and any other value is treated as small.
		/// </summary>
		public struct userj{
			public int wsize;				//文字サイズ
		}
		//************************************************************
		//初期処理
		//************************************************************
		public mainForm()
		{
			//
			// フォームデザイナでサポートされる InitializeComponent 呼び出しが必要です。
			//
			InitializeComponent();
		}
		
		//************************************************************
		//＊関数＊
		//************************************************************
		
		//************************************************************
		//抽出実行サブ
		//************************************************************
		public void SubSelect(bool fl){
			//初期化
			checkedListBox1.Items.Clear();
			
			// The command runs through ComSpec with /c, so the shell exits after netsh does, and
			// output is redirected with no window shown.
			System.Diagnostics.Process stProcess = new System.Diagnostics.Process();
			stProcess.StartInfo.FileName = System.Environment.GetEnvironmentVariable("ComSpec");
			stProcess.StartInfo.UseShellExecute = false;
			stProcess.StartInfo.RedirectStandardOutput = true;
			stProcess.StartInfo.RedirectStandardInput = false;
			stProcess.StartInfo.CreateNoWindow = true;
			stProcess.StartInfo.Arguments = "/c netsh wlan show profiles";
			stProcess.Start();
			// Output is read to the end before WaitForExit, because waiting first can stall if
			// netsh fills the pipe while nothing reads it.
			string sResult = stProcess.StandardOutput.ReadToEnd();
			stProcess.WaitForExit();
			stProcess.Close();
			
			string sTemp = System.IO.Path.GetTempPath() + @"\$$$wfpfdel.tmp"; // テンプ
			
			// Writing and rereading with the same Encoding.Default keeps the text intact, and
			// ReadLine below then splits it into single lines.
			System.IO.StreamWriter sw = new System.IO.StreamWriter(sTemp, false, System.Text.Encoding.Default);
			{	// 一時ファイル保存
				sw.WriteLine(sResult);

			}
			sw.Close();
			string soption = "";
			
			// ファイルを開く
			
			System.IO.StreamReader sr = new System.IO.StreamReader(sTemp, System.Text.Encoding.Default);
			
			// Peek returns -1 at the end of the stream, which ends the loop.
			while(sr.Peek() != -1){
				soption = sr.ReadLine();
				
				soption = FnSelect(soption);
				// Lines that FnSelect rejects come back as "", so only profile lines become
				// entries.
				if(soption != ""){
					checkedListBox1.Items.Add(soption);				
				}
			}
			sr.Close();
			File.Delete(sTemp);
			
			// A user click passes true to show a count, e.g. three entries give "完了しました。3件です。";
			// SubDel passes false to refresh silently.
			if(fl){
				if(checkedListBox1.Items.Count <1){
					MessageBox.Show("登録はありません。","完了", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);				
				}else{
					MessageBox.Show("完了しました。" + checkedListBox1.Items.Count.ToString() + "件です。","完了", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				}
			}
			
		}
		//************************************************************
		//文字列の取出し
		//************************************************************
		public string FnSelect(string st){
			string result ="";
			int spos = -1;
			
			// A line is used only if it contains the Japanese all-users profile label, and the
			// text after its first colon is kept, e.g. "    すべてのユーザー プロファイル     : Home" gives "
			// Home" with the leading space.
			if(st.Contains("すべてのユーザー プロファイル")){
				spos = st.IndexOf(":");
				// If there is no colon, or the colon is at index 0, the result stays "".
				if(spos > 0){
					result = st.Substring(spos+1,st.Length-spos-1);
				}
			}
			
			return result;
			
		}
		//************************************************************
		//文字サイズ
		//************************************************************
		void SubWordSize(int n){
			// jstepY is the gap between controls, and jheight is reused below for the font size,
			// the button height, the needed width and the list height.
			int jstepY = 12;
			int jwidth = 120;
			int jheight = 32;
			
			大BToolStripMenuItem.Checked = false;
			中CToolStripMenuItem.Checked = false;
			小SToolStripMenuItem.Checked = false;
			
			userD.wsize = n;
			
			// The first switch sets the font point size (3 → 32, 2 → 20, otherwise 14) and checks
			// only the matching menu item.
			switch(n){
					case 3:
						大BToolStripMenuItem.Checked = true;
						jheight = 32;
						break;
					case 2:
						中CToolStripMenuItem.Checked = true;
						jheight = 20;
						break;
					default:
						小SToolStripMenuItem.Checked = true;
						jheight = 14;
						break;
				}
				FontFamily ff = button1.Font.FontFamily;
				button1.Font = new Font(ff, jheight);
				
				ff = button2.Font.FontFamily;
				button2.Font = new Font(ff, jheight);
				
				ff = checkedListBox1.Font.FontFamily;
				checkedListBox1.Font = new Font(ff, jheight);
			
			// The second switch sets the button height (56, 46 or 36); the width is 120 in every
			// case.
			switch(n){
					case 3:
						jheight = 56;
						jwidth = 120;
						break;
					case 2:
						jheight = 46;
						jwidth = 120;
						break;
					default:
						jheight = 36;
						jwidth = 120;
						break;
				}
				button1.Height = jheight;
				button2.Height = jheight;
				
				button1.Width = jwidth;
				button2.Width = jwidth;
				checkedListBox1.Top = button1.Top + button1.Height + jstepY;
				
				// With button1 at Left 20 and width 120, button2 is placed at 20 + 120 + 12 + 3 =
				// 155.
				button2.Left = button1.Left + button1.Width +jstepY+3;
				
				// The needed form width is button2's right edge plus 20, e.g. 120 + 155 + 20 =
				// 295; the form grows if it is narrower, and the minimum width is never set below
				// 305.
				jheight = button2.Width +button2.Left + 20;
				
				if(this.Width < jheight){
					this.Width = jheight;
				}
				
				if(jheight < 305){
					
					MinimumSize = new Size(305,this.MinimumSize.Height);
				}else{
					
					MinimumSize = new Size(jheight,this.MinimumSize.Height);
				}
				
				checkedListBox1.Width = this.Width - checkedListBox1.Left * 2-3;
				// The space left for the list is measured here. If it is under 150, the form grows
				// to give exactly 150 and its minimum height is locked to that height; otherwise
				// the minimum height becomes 400.
				jheight = this.Height - checkedListBox1.Top - SystemInformation.MenuHeight-menuStrip1.Height;
				if(jheight < 150){
					jheight = 150;
					this.Height = 150 + checkedListBox1.Top + SystemInformation.MenuHeight+menuStrip1.Height;
					MinimumSize = new Size(this.MinimumSize.Width,this.Height);
					
				}else{
					MinimumSize = new Size(this.MinimumSize.Width,400);
				}
				checkedListBox1.Height = this.Height - checkedListBox1.Top - menuStrip1.Height-SystemInformation.CaptionHeight;
			
		}
		//************************************************************
		//＊イベント＊
		//************************************************************
		//************************************************************
		//クリック（抽出）
		//************************************************************
		void button1_Click(object sender, EventArgs e)
		{
			
			SubSelect(true);
		}
		//************************************************************
		//メニュー・クリック（抽出）
		//************************************************************
		void 抽出SToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SubSelect(true);
		}
		//************************************************************
		//メニュー・クリック（終了）
		//************************************************************
		void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Closing the main form raises FormClosed, so the window settings are saved.
			Close();
		}
		//************************************************************
		//メニュー・クリック（ヘルプ）
		//************************************************************
		void ヘルプHToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// The help file path is built in the program's start folder, adding a backslash only
			// when StartupPath lacks one.
			string fileName = Application.StartupPath;
			if(!fileName.EndsWith(@"\")){
				fileName += @"\";
		}
		fileName += @"wfpfdel.chm";
			
			if(File.Exists(fileName)){
				process1.StartInfo.FileName = fileName;
				process1.Start();
			}else{
				MessageBox.Show("ヘルプファイルが見つかりません！","警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
		}
		//************************************************************
		//メニュー・クリック（バージョン情報）
		//************************************************************
		void バージョン情報AToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// ShowDialog blocks the main window until the version dialog closes.
			verForm verForm = new verForm();
			verForm.ShowDialog();
		}
		//************************************************************
		//クリック（削除）
		//************************************************************
		void button2_Click(object sender, EventArgs e)
		{
			SubDel();
		}
		//************************************************************
		//メニュー・クリック（削除）
		//************************************************************
		void toolStripMenuItem3_Click(object sender, EventArgs e)
		{
			SubDel();
		}
		//************************************************************
		//ロード
		//************************************************************
		void mainForm_Load(object sender, EventArgs e)
		{
			// fl stays true for every platform except Win32Windows and Win32NT with a major
			// version below 6.
			bool fl = true;
			OperatingSystem osInfo = System.Environment.OSVersion;
			switch (osInfo.Platform)
			{
				case PlatformID.Win32Windows:		//Windows9x/Me系統
					fl = false;					
					break;
				case PlatformID.Win32NT:			//Windows NT系統
					if (osInfo.Version.Major < 6)	//Vista以前のOSバージョン
						fl = false;
					break;
			}
			
			if(fl){
			
				int W = 640;
				int H = 640;
				int T = 100;
				int L = 100;
				//レジストリ情報読込
				Microsoft.Win32.RegistryKey keyCU = Microsoft.Win32.Registry.CurrentUser;
				// If the key is missing, as on a first run, the designer size and font stay and
				// SubWordSize is not called.
				keyCU = keyCU.OpenSubKey(@"software\\dalrolix\\wfpfdel");
				
				if(keyCU != null)
				{
					
					// Each value is read on its own; a missing value returns null, the int cast
					// throws, and only that value falls back to its default.
					try{
						W = (int)keyCU.GetValue("width");
					}catch(Exception){
						W = 640;
					}
					
					try{
						H = (int)keyCU.GetValue("height");
					}catch(Exception){
						H = 640;
					}
					
					try{
						L = (int)keyCU.GetValue("left");
					}catch(Exception){
						L = 100;
					}
					
					try{
						T = (int)keyCU.GetValue("top");
					}catch(Exception){
						T = 100;
					}
					
					try{
						userD.wsize = (int)keyCU.GetValue("wsize");
					}catch(Exception){
						userD.wsize = 1;
					}
					
					
					Width = W;
					Height = H;
					Left = L;
					Top = T;
					
					checkedListBox1.Width = this.Width - checkedListBox1.Left * 2-3;
					// These fixed-offset sizes are recalculated right after by SubWordSize.
					checkedListBox1.Height = this.Height - checkedListBox1.Top - 35;
					
					SubWordSize(userD.wsize);
					keyCU.Close();
				}
			}else{
				MessageBox.Show("お使いのOSには対応しておりません。終了します。","警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				Application.Exit();
			}
			
		}
		//************************************************************
		//リサイズ
		//************************************************************
		void mainForm_Resize(object sender, EventArgs e)
		{
			// The list keeps a margin equal to its Left on each side, less 3, e.g. form width 640
			// and Left 20 give a list width of 597.
			checkedListBox1.Width = this.Width - checkedListBox1.Left * 2-3;
			checkedListBox1.Height = this.Height - checkedListBox1.Top - menuStrip1.Height-SystemInformation.CaptionHeight;
		}
		//************************************************************
		//クローズ後
		//************************************************************
		void mainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			//レジストリ記録
			Microsoft.Win32.RegistryKey keyCU = Microsoft.Win32.Registry.CurrentUser;
			// CreateSubKey opens the key or creates it, at the same path Load reads from.
			keyCU = keyCU.CreateSubKey(@"software\\dalrolix\\wfpfdel");
			
			// Values are saved as ints, which matches the (int) casts used when reading them in
			// mainForm_Load.
			// A minimized window's own bounds are not where it is restored to, so RestoreBounds is saved then.
			Rectangle rb = (this.WindowState == FormWindowState.Minimized) ? this.RestoreBounds : this.Bounds;
			keyCU.SetValue("width",rb.Width);
			keyCU.SetValue("height",rb.Height);
			keyCU.SetValue("left",rb.Left);
			keyCU.SetValue("top",rb.Top);
			keyCU.SetValue("wsize",userD.wsize);
			keyCU.Close();
		}
		
		/// <summary>
		/// The three size items pass levels 3, 2 and 1, which match the cases in SubWordSize.
		/// </summary>
		void 大BToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SubWordSize(3);
		}
		
		void 中CToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SubWordSize(2);
		}
		
		void 小SToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SubWordSize(1);
		}
	}
}
