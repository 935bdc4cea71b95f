/*
 * Turns one "/filter" command line into coordinate strings, a mode word and a Size, and writes it
 * back out. The constructor parses the line, and the properties are shown in the property grid
 * through PropertyDisplayConverter with Japanese labels. Each setter stores its value and calls
 * ChkEnable, which passes the result to FormBase.button_OK_CallBack. GetLine always emits six
 * tokens, whatever the input had.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;

using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
    /// <summary>
    /// Edits "/filter X Y mode [width [height]]", from 4 to 6 tokens.
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsComFilter : ClsBase
    {

        /// <summary>
        /// The early returns skip ChkEnable, so a null or rejected line leaves the OK button
        /// unchanged and keeps the defaults.
        /// </summary>
        public ClsComFilter(string clLine)
        {
            this.mDataGra = "";
            this.mDataX = "0";
            this.mDataY = "0";
            // 256x256 stays in force for any size token that is missing.
            this.mDataSize = new Size(256, 256);


            if (clLine == null)
                return;



            ArrayList ar_StrSp = null;
            String[] sa_Line = ClsTool.SplitSpace(clLine, ref ar_StrSp);

            // For example, "/filter 0 0 nega" with 4 tokens is read, while 3 or 7 tokens are
            // rejected as a whole.
            if (sa_Line.Length < 4 || sa_Line.Length>6)
                return;

            sa_Line[0] = sa_Line[0].ToLower();

            if (sa_Line[0] != "/filter")
                return;

            this.mDataX = sa_Line[1];
            this.mDataY = sa_Line[2];
            this.mDataGra = sa_Line[3];
            // A width given alone keeps the default height: "/filter 0 0 nega 128" gives 128x256.
            // A size token that is not an integer makes Convert.ToInt32 throw out of the
            // constructor.
            if(sa_Line.Length>=5)
                this.mDataSize.Width = System.Convert.ToInt32(sa_Line[4]);
            if (sa_Line.Length >= 6)
                this.mDataSize.Height = System.Convert.ToInt32(sa_Line[5]);

            ChkEnable();
        }
        string mDataGra;
        string mDataX;
        string mDataY;
        /// <summary>
        /// Size is a struct, so assigning Width and Height in place compiles only on this field;
        /// through the mSize property it would not.
        /// </summary>
        private Size mDataSize;

        public void ChkEnable()
        {
            // A true result from ChkDataX or ChkDataY counts as invalid, and the first failing
            // check returns at once.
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

            // The mode must be exactly one of these four words. It is not lowercased, so "Nega" is
            // rejected.
            if (mDataGra != "normal" && mDataGra != "nega" && mDataGra != "mosaic" && mDataGra != "nejire")
            {
                FormBase.button_OK_CallBack(false);
                return;
            }

            //色々と突っ込みたくなるけどスルー
            FormBase.button_OK_CallBack(true);
        }
        /// <summary>
        /// Both size values are written even when the source line had none, e.g. /filter 0 0 mosaic
        /// 256 256; the mode is written unquoted.
        /// </summary>
        public string GetLine()
        {
            string cl_line = "";
            cl_line += "/filter ";
            cl_line += mX + " ";
            cl_line += mY + " ";
            cl_line += mDataGra + " ";
            // GetLine reads the size through mSize, which returns the same field.
            cl_line += this.mSize.Width + " ";
            cl_line += this.mSize.Height;

            return cl_line;
        }

        [PropertyDisplayName("Ｘ座標")]
        [Description("画像の左上のＸ座標を入力してください")]
        public string mX
        {
            get
            {
                return this.mDataX;
            }
            set
            {
                this.mDataX = value;
                ChkEnable();
            }
        }


        [PropertyDisplayName("Ｙ座標")]
        [Description("画像の左上のＹ座標を入力してください")]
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


        [PropertyDisplayName("描画方法")]
        [Description("nega か mosaic か nejire を指定してください")]
        public string mGra
        {
            get
            {
                return this.mDataGra;
            }
            set
            {
                this.mDataGra = value;
                ChkEnable();
            }
        }


        [Description("画像のサイズを入力してください")]
        [PropertyDisplayName("サイズ")]
        public Size mSize
        {
            get
            {
                return this.mDataSize;
            }
            set
            {
                // The grid replaces the whole Size at once. ChkEnable runs even though it does not
                // look at the size.
                this.mDataSize = value;
                ChkEnable();
            }
        }
    }
}
