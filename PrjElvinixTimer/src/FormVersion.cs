/*
 * Fills the version dialog's label with the product name and the executing assembly's version once
 * the designer controls exist.
 */
using System;
using System.Windows.Forms;

namespace PrjElvinixTimer {

    /// <summary>
    /// バージョン情報フォーム
    /// </summary>
    public partial class FormVersion : Form {

        public FormVersion() {

            InitializeComponent();

            // アセンブリの名前とバージョンを表示する
            this.label_Version.Text = Application.ProductName + "  Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

        }

    }

}
