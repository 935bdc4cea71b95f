/*
 * Turns one "/nyane" command line into coordinates, a file path, a loop flag and four attachment
 * strings, and writes it back out. Its layout and property set match ClsComNya, but the keyword
 * and the checks differ. The properties are shown in the property grid through
 * PropertyDisplayConverter. Each setter stores its value and calls ChkEnable, whose verdict goes
 * to FormBase.button_OK_CallBack. GetLine always writes all nine tokens.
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
    /// Edits "/nyane X Y path [loop [attach1 [attach2 [attach3 [attach4]]]]]", from 4 to 9 tokens,
    /// the same layout as "/nya".
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsComNyane : ClsBase
    {
        /// <summary>
        /// Defaults are set first so a null or unparsable line yields a blank command. The early
        /// returns skip ChkEnable and leave the OK state unchanged.
        /// </summary>
        public ClsComNyane(string clLine)
        {
            // mDataLoop is not set here; as a bool field it starts false.
            this.mDataFilePath = "";
            this.mDataX = "0";
            this.mDataY = "0";
            this.mDataAttach1 = "";
            this.mDataAttach2 = "";
            this.mDataAttach3 = "";
            this.mDataAttach4 = "";


            // With a null line, every field keeps its default and the OK button is not touched.
            if (clLine == null)
                return;



            ArrayList ar_StrSp = null;
            String[] sa_Line = ClsTool.SplitSpace(clLine, ref ar_StrSp);

            // A line with 10 or more tokens is rejected outright, not cut down to nine.
            if (sa_Line.Length < 4 || sa_Line.Length>9)
                return;

            // The keyword is matched case-insensitively; GetLine always writes it in lowercase.
            sa_Line[0] = sa_Line[0].ToLower();

            // The comparison is exact after lowering, so a "/nya" line is rejected here and keeps
            // the defaults.
            if (sa_Line[0] != "/nyane")
                return;

            // Coordinates stay as text, so "abc" is stored and then rejected by ChkEnable.
            this.mDataX = sa_Line[1];
            this.mDataY = sa_Line[2];
            // The loop token is compared only with "1": "true", "0" or any other text gives false.
            this.mDataFilePath = sa_Line[3];
            // Trailing tokens that are missing keep their defaults: loop false, attachments empty.
            if(sa_Line.Length>=5)
                this.mDataLoop = (sa_Line[4]=="1");
            // Attachments are positional, so attach1 can be read only when a loop token comes
            // before it.
            if(sa_Line.Length>=6)
                this.mDataAttach1 = sa_Line[5];
            if (sa_Line.Length >= 7)
                this.mDataAttach2 = sa_Line[6];
            if (sa_Line.Length >= 8)
                this.mDataAttach3 = sa_Line[7];
            if (sa_Line.Length >= 9)
                this.mDataAttach4 = sa_Line[8];

            // Validation runs only on a line that passed both the keyword and the token-count
            // tests.
            ChkEnable();
        }
        string mDataFilePath;
        string mDataX;
        string mDataY;
        bool mDataLoop;
        string mDataAttach1;
        string mDataAttach2;
        string mDataAttach3;
        string mDataAttach4;

        /// <summary>
        /// Unlike "/nya", only X and Y are checked here; the path is tested neither for existence
        /// nor for its extension. A true result from ChkDataX or ChkDataY disables OK.
        /// </summary>
        public void ChkEnable()
        {
            // With no path check, OK can be enabled while the path is empty.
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
        /// <summary>
        /// Always writes all nine fields with the path and attachments quoted, e.g. /nyane 0 0
        /// "b.nya" 0 "" "" "" ""; the loop flag becomes 1 or 0.
        /// </summary>
        public string GetLine()
        {
            string cl_line = "";
            cl_line += "/nyane ";
            cl_line += mX + " ";
            cl_line += mY + " ";
            cl_line += "\"" + this.mFilePath + "\" ";
            // Convert.ToInt32 turns true into 1 and false into 0, which the constructor reads back
            // as the same flag, so the value round-trips.
            cl_line += System.Convert.ToInt32(this.mLoop) + " ";
            cl_line += "\"" + this.mAttach1 + "\" ";
            cl_line += "\"" + this.mAttach2 + "\" ";
            cl_line += "\"" + this.mAttach3 + "\" ";
            cl_line += "\"" + this.mAttach4 + "\"";

            return cl_line;
        }

        /// <summary>
        /// The coordinate is a string, so the grid accepts any text and only ChkDataX judges it.
        /// </summary>
        [PropertyDisplayName("Ｘ座標")]
        [Description("アニメの左上のＸ座標を入力してください")]
        public string mX
        {
            get
            {
                return this.mDataX;
            }
            set
            {
                // Each setter revalidates, so OK follows every grid edit.
                this.mDataX = value;
                ChkEnable();
            }
        }


        [PropertyDisplayName("Ｙ座標")]
        [Description("アニメの左上のＹ座標を入力してください")]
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
        /// FileNameEditor adds a file-picker button, but whatever path is chosen, ChkEnable never
        /// inspects it.
        /// </summary>
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        [PropertyDisplayName("nya ファイルパス")]
        [Description("nya ファイルのパスを入力してください")]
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

        /// <summary>
        /// The grid edits this as true or false, while GetLine writes it as 1 or 0.
        /// </summary>
        [PropertyDisplayName("ループ")]
        [Description("ループする場合は true にしてください")]
        public bool mLoop
        {
            get
            {
                return this.mDataLoop;
            }
            set
            {
                this.mDataLoop = value;
                ChkEnable();
            }
        }

        /// <summary>
        /// The attachment is free text stored as given; FileNameEditor only helps fill it in, and
        /// ChkEnable never checks it.
        /// </summary>
        [PropertyDisplayName("アタッチ情報１")]
        [Description("アタッチ情報を記述してください\r\nシンボル=(種別)データ\r\n例）thumbnail=(net)http://icons.example/usericon/12/123456.jpg\r\n例）thumbnail=(file)C:\\sample\\123456.jpg\r\n例）username=(text,name:ＭＳ ゴシック,size:32,color:Black,sizemode:normal)sampleuser")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string mAttach1
        {
            get
            {
                return this.mDataAttach1;
            }
            set
            {
                this.mDataAttach1 = value;
                ChkEnable();
            }
        }
        [PropertyDisplayName("アタッチ情報２")]
        [Description("アタッチ情報を記述してください\r\nシンボル=(種別)データ\r\n例）thumbnail=(net)http://icons.example/usericon/12/123456.jpg\r\n例）thumbnail=(file)C:\\sample\\123456.jpg\r\n例）username=(text,name:ＭＳ ゴシック,size:32,color:Black,sizemode:normal)sampleuser")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string mAttach2
        {
            get
            {
                return this.mDataAttach2;
            }
            set
            {
                this.mDataAttach2 = value;
                ChkEnable();
            }
        }
        [PropertyDisplayName("アタッチ情報３")]
        [Description("アタッチ情報を記述してください\r\nシンボル=(種別)データ\r\n例）thumbnail=(net)http://icons.example/usericon/12/123456.jpg\r\n例）thumbnail=(file)C:\\sample\\123456.jpg\r\n例）username=(text,name:ＭＳ ゴシック,size:32,color:Black,sizemode:normal)sampleuser")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string mAttach3
        {
            get
            {
                return this.mDataAttach3;
            }
            set
            {
                this.mDataAttach3 = value;
                ChkEnable();
            }
        }
        [PropertyDisplayName("アタッチ情報４")]
        [Description("アタッチ情報を記述してください\r\nシンボル=(種別)データ\r\n例）thumbnail=(net)http://icons.example/usericon/12/123456.jpg\r\n例）thumbnail=(file)C:\\sample\\123456.jpg\r\n例）username=(text,name:ＭＳ ゴシック,size:32,color:Black,sizemode:normal)sampleuser")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string mAttach4
        {
            get
            {
                return this.mDataAttach4;
            }
            set
            {
                // Setting an attachment still calls ChkEnable, which recomputes OK from X and Y
                // alone.
                this.mDataAttach4 = value;
                ChkEnable();
            }
        }
    }
}
