using System;
using System.Windows.Forms;

namespace wfpfdel
{
	static class Program
	{
		//************************************************************
		//アプリケーションのメイン エントリ ポイント
		//************************************************************
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new mainForm());
		}
	}
}
