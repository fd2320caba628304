/*
 * Deletes each checked wireless profile by running netsh once per checked entry, then rebuilds the
 * list through SubSelect without its summary message.
 */
using System;
using System.Windows.Forms;  
using System.Diagnostics;  


namespace wfpfdel
{
	public partial class mainForm:Form
	{
		#region sbDel	削除実行サブ
		//************************************************************
		//削除実行サブ
		//************************************************************
		public void SubDel(){
		
			// Only SubSelect adds items, so an empty list means no extraction has filled it yet;
			// the method stops before asking for confirmation.
			if(checkedListBox1.Items.Count <1){
				MessageBox.Show("抽出を先に行ってください！","警告", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return;
			}	
			
			DialogResult ret = MessageBox.Show("削除してもよろしいですか？","確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			
			if(ret == DialogResult.Yes){
				System.Diagnostics.Process stProcess;
				string soption;
				
				foreach(var item in checkedListBox1.CheckedItems){
					stProcess = new System.Diagnostics.Process();
					stProcess.StartInfo.FileName = "netsh";
					stProcess.StartInfo.UseShellExecute = false;
					stProcess.StartInfo.RedirectStandardOutput = true;
					stProcess.StartInfo.RedirectStandardInput = false;
					stProcess.StartInfo.CreateNoWindow = true;
					soption = "wlan delete profile name=";
					soption += "\"";
					// Entries come from FnSelect, which keeps the leading space after the colon;
					// Substring(1, ...) drops that character, so " Home" becomes Home, and the
					// quotes keep a name with spaces as one argument.
					soption += item.ToString().Substring(1,item.ToString().Length - 1)  + "\"";
					
					stProcess.StartInfo.Arguments = soption;
					stProcess.Start();
					// Waiting for each netsh run before closing it runs the deletions one after
					// another, so the refresh below starts after all of them have ended.
					stProcess.WaitForExit();
					stProcess.Close();
				}

				//一回削除に失敗するので再抽出
				SubSelect(false);
				
				MessageBox.Show("完了しました。","完了", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
	
			}
		}
		#endregion

	}
}
