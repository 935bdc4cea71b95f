/*
 * Starts the editor: turns on visual styles, keeps controls on GDI text rendering, and runs
 * FormMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixXmlEditor
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
