/*
 * Models one "/text" command. The constructor parses X, Y, font name, integer font size, color and
 * optional text from a space-split line. MakeBitmap renders a preview of the text into mBmp, and
 * GetLine writes the fields back in the same order. The text, color and font setters rebuild the
 * preview before ChkEnable, which checks only the two coordinates; the X and Y setters leave the
 * preview alone.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsComText : ClsBase
    {
        public ClsComText(string clLine)
        {
            // A null or unmatched line keeps these defaults and returns before MakeBitmap, so mBmp
            // stays null until a text, color or font setter runs.
            this.mDataText = "";
            this.mDataX = "0";
            this.mDataY = "0";
            this.mDataColor = Color.White;
            this.mDataFont = new Font("ＭＳ ゴシック", 16);

            if (clLine == null)
                return;



            ArrayList ar_StrSp = null;
            String[] sa_Line = ClsTool.SplitSpace(clLine, ref ar_StrSp);

            // Six tokens mean no text and seven include it. Convert.ToInt32 throws FormatException
            // on a non-numeric size token.
            if (sa_Line.Length != 6 && sa_Line.Length != 7)
                return;

            sa_Line[0] = sa_Line[0].ToLower();

            if (sa_Line[0] != "/text")
                return;


            this.mDataX = sa_Line[1];
            this.mDataY = sa_Line[2];
            string cl_font = sa_Line[3];
            int in_fontsize = System.Convert.ToInt32(sa_Line[4]);
            this.mDataFont = new Font(cl_font, in_fontsize);
            this.mDataColor = ClsTool.String2Color(sa_Line[5]);
            if (sa_Line.Length == 7)
                this.mDataText = sa_Line[6];

            MakeBitmap();
            ChkEnable();
        }
        string mDataText;
        string mDataX;
        string mDataY;
        Color mDataColor;
        Font mDataFont;


        /// <summary>
        /// Preview image owned by this object; MakeBitmap disposes the previous one before
        /// replacing it, so an old reference must not be used after a text, color or font change.
        /// </summary>
        public Bitmap mBmp;
        public void ChkEnable()
        {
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

            //色々と突っ込みたくなるけどスルー
            FormBase.button_OK_CallBack(true);
        }
        public string GetLine()
        {
            string cl_line = "";
            cl_line += "/text ";
            cl_line += mX + " ";
            cl_line += mY + " ";
            // Only the font name and size are written, so bold, italic or other font settings
            // chosen in the grid are lost on output.
            cl_line += "\"" + this.mFont.Name + "\" ";
            // The size is written as an integer, as the constructor and 003 read it with Convert.ToInt32.
            cl_line += (int)this.mFont.Size  + " ";
            cl_line += "\"" + ClsTool.Color2String(this.mColor) + "\" ";
            // Text is the last token, matching the constructor, which reads it only when a seventh
            // token exists.
            cl_line += "\"" + this.mText + "\"";

            return cl_line;

        }

        /// <summary>
        /// Measures the text on a throwaway 256x256 surface, then makes a bitmap of the truncated
        /// measured size and draws the text at its top-left in mDataColor. Example: a measure of
        /// 100.7 by 21.3 gives a 100 by 21 bitmap.
        /// </summary>
        private void MakeBitmap()
        {
            //前のプレビューを開放
            if (mBmp != null) mBmp.Dispose();

            //テキストがない場合に定数サイズが帰ってこないのを防止
            if (mDataText == null || mDataText == "")
            {
                mBmp = new Bitmap(256, 256);                
                return;
            }

            SizeF measure;
            using (Bitmap bmp = new Bitmap(256, 256))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    //描画時の文字列の折り返し方法を指定
                    System.Drawing.StringFormat sf = new System.Drawing.StringFormat();

                    // The 1280 width limit wraps longer text onto more lines, which raises the
                    // measured height instead of the width.
                    measure = g.MeasureString(this.mDataText, this.mDataFont, 1280, sf);
                }
            }

            //描画先とするImageオブジェクトを作成する
            PointF point = new PointF(0, 0);

            Brush brush = new SolidBrush(this.mDataColor);
            //文字列を紡ぐ大きさをつかむ
            this.mBmp = new Bitmap((int)measure.Width, (int)measure.Height);
            //Graphicsオブジェクトを作成する
            using (Graphics g = Graphics.FromImage(this.mBmp))
            {
                //文字列を描く
                g.DrawString(this.mDataText, this.mDataFont, brush, point);
            }
            brush.Dispose();

        }

        [PropertyDisplayName("Ｘ座標")]
        [Description("テキストの左上のＸ座標を入力してください")]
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
        [Description("テキストの左上のＹ座標を入力してください")]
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

        [PropertyDisplayName("テキスト")]
        [Description("テキストを入力してください")]
        public string mText
        {
            get
            {
                return this.mDataText;
            }
            set
            {
                this.mDataText = value;
                MakeBitmap();
                ChkEnable();
            }
        }


        [PropertyDisplayName("色")]
        [Description("テキストの色を入力してください")]
        public Color mColor
        {
            get
            {
                return this.mDataColor;
            }
            set
            {
                this.mDataColor = value;
                MakeBitmap();
                ChkEnable();
            }
        }


        [PropertyDisplayName("フォント")]
        [Description("フォントタイプを指定してください\r\nタイプとサイズしか反映されません")]
        public Font mFont
        {
            get
            {
                return this.mDataFont;
            }
            set
            {
                this.mDataFont = value;
                MakeBitmap();
                ChkEnable();
            }
        }
    }
}
