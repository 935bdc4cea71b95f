/*
 * Turns one "/exe X Y path" command line into three editable strings and writes it back out. The
 * constructor splits and checks the line, and the properties feed the property grid through
 * PropertyDisplayConverter, which shows the Japanese labels. Each setter stores the new value and
 * calls ChkEnable, which reports through FormBase.button_OK_CallBack whether OK may be pressed.
 * GetLine rebuilds the line from the current values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
    /// <summary>
    /// Edits "/exe X Y path"; any token count other than 4 leaves the defaults in place.
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsComExe : ClsBase
    {
        /// <summary>
        /// Defaults are set first, so a null line, a wrong token count or a wrong keyword leaves X
        /// and Y at "0" and an empty path. Those early returns skip ChkEnable, so the OK button
        /// keeps whatever state it had.
        /// </summary>
        public ClsComExe(string clLine)
        {
            this.mDataFilePath = "";
            this.mDataX = "0";
            this.mDataY = "0";


            if (clLine == null)
                return;



            ArrayList ar_StrSp = null;
            String[] sa_Line = ClsTool.SplitSpace(clLine, ref ar_StrSp);

            // For example, "/exe 10 20 a.exe" gives 4 tokens and is read, while "/exe 10 20" gives
            // 3 and keeps the defaults.
            if (sa_Line.Length != 4)
                return;

            // The keyword is matched case-insensitively, so "/EXE" is accepted; GetLine always
            // writes it in lowercase.
            sa_Line[0] = sa_Line[0].ToLower();

            if (sa_Line[0] != "/exe")
                return;

            // Tokens are stored as raw text, and ChkEnable alone decides whether they are valid.
            this.mDataX = sa_Line[1];
            this.mDataY = sa_Line[2];
            this.mDataFilePath = sa_Line[3];

            ChkEnable();
        }
        string mDataFilePath;
        string mDataX;
        string mDataY;
        /// <summary>
        /// OK needs X and Y to pass ChkDataX and ChkDataY and the path to name an existing file; the extension
        /// is not checked.
        /// </summary>
        public void ChkEnable()
        {
            // The checks run in order and the first failure disables OK. A true result from
            // ChkDataX counts as invalid.
            if (ChkDataX(mDataX))
            {
                FormBase.button_OK_CallBack(false);
                return;
            }

            if (ChkDataY(mDataY))
            {
                FormBase.button_OK_CallBack(false);
                return;
            }

            // The file test is reached only after both coordinates pass.
            if (ClsTool.FileExists(mDataFilePath) == false)
            {
                FormBase.button_OK_CallBack(false);
                return;
            }

            //色々と突っ込みたくなるけどスルー
            FormBase.button_OK_CallBack(true);
        }
        /// <summary>
        /// The path is always quoted, e.g. /exe 0 0 "tool.exe".
        /// </summary>
        public string GetLine()
        {
            string cl_line = "";
            cl_line += "/exe ";
            cl_line += mX + " ";
            cl_line += mY + " ";
            cl_line += "\"" + this.mFilePath + "\"";

            return cl_line;
        }

        [Description("ウィンドウの左上のＸ座標を入力してください")]
        [PropertyDisplayName("Ｘ座標")]
        public string mX
        {
            get
            {
                return this.mDataX;
            }
            set
            {
                // Every setter revalidates, so the OK button follows each edit made in the grid.
                this.mDataX = value;
                ChkEnable();
            }
        }


        [PropertyDisplayName("Ｙ座標")]
        [Description("ウィンドウの左上のＹ座標を入力してください")]
        public string mY
        {
            get
            {
                return this.mDataY;
            }
            set
            {
                this.mDataY = value;
                ChkEnable();
            }
        }

        /// <summary>
        /// FileNameEditor gives this string a file-picker button in the grid; typed text is still
        /// accepted.
        /// </summary>
        [PropertyDisplayName("実行ファイルパス")]
        [Description("実行するファイルのパスを入力してください")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string mFilePath
        {
            get
            {
                return this.mDataFilePath;
            }
            set
            {
                this.mDataFilePath = value;
                ChkEnable();
            }
        }
    }
}
