/*
 * Starts the application: builds the main form, has it open a data file before the message loop
 * begins, then runs that form until it closes.
 */
using System;
using System.Windows.Forms;

namespace PELVORIO
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// 引数：データファイル（省略時はマイドキュメントの PELVORIO.xml）
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            PELVORIO.Main frm = new PELVORIO.Main();
            // A relative argument is resolved against the current directory.
            frm.openFile(args.Length > 0 ? System.IO.Path.GetFullPath(args[0]) :
                System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PELVORIO.xml"));
            Application.Run(frm);
        }
    }
}
