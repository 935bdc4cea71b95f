/*
 * Holds the file path, volume and loop flag of a /snd command line for property editing and writes
 * them back as one line. The constructor fills the fields through the public properties, so each
 * assignment runs ChkEnable. ChkEnable reports to FormBase.button_OK_CallBack whether the path
 * names an existing file. GetLine joins the current values into the output text.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace PrjElvinixXmlEditor
{
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsComSnd : ClsBase
    {
        
        public ClsComSnd(string clLine)
        {
            mDataFilePath = "";
            // These defaults stay when the line is null or malformed, or when it leaves out the
            // volume; the loop flag stays false unless a fourth token sets it.
            mDataVolume = 80;

            if (clLine == null)
            {
                return;
            }

            ArrayList clParam = null;
            string[] clData = PrjElvinixEffect.ClsTool.SplitSpace(clLine, ref clParam);

            // The command word and path are required, and volume and loop flag are optional,
            // giving two to four tokens.
            if (clData.Length < 2 || clData.Length > 4)
            {
                return;
            }

            clData[0] = clData[0].ToLower();

            if (clData[0] != "/snd")
            {
                return;
            }

            mFilePath = clData[1];

            if (clData.Length >= 3)
            {
                // Convert.ToInt32 throws FormatException on a non-numeric token, and nothing here
                // catches it.
                mVolume = Convert.ToInt32(clData[2]);
            }

            if (clData.Length >= 4)
            {
                // Only the exact token 1 turns looping on; 0, true or any other text leaves it
                // false.
                mLoop = (clData[3]=="1");
            }

            ChkEnable();
        }

        private string mDataFilePath;
        [Description("サウンドファイルのパスを入力してください")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        [PropertyDisplayName("サウンドファイルパス")]
        public string mFilePath
        {
            get { return mDataFilePath; }
            set
            {
                mDataFilePath = value;
                ChkEnable();
            }
        }

        private int mDataVolume;
        [Description("ボリュームを入力してください\r\n0～100の%で入力してください")]
        [PropertyDisplayName("ボリューム")]
        public int mVolume
        {
            get { return mDataVolume; }
            set 
            {
                mDataVolume = value;
                ChkEnable();
            }
        }

        private bool mDataLoop;
        [Description("ループする場合は true にしてください")]
        [PropertyDisplayName("ループ")]
        public bool mLoop
        {
            get { return mDataLoop; }
            set
            {
                mDataLoop = value;
                ChkEnable();
            }
        }

        public void ChkEnable()
        {
            // Only the path decides the result; volume and loop never change it.
            if(PrjElvinixEffect.ClsTool.FileExists(mDataFilePath) == false)
            {
                FormBase.button_OK_CallBack(false);

                return;
            }

            FormBase.button_OK_CallBack(true);
        }

        public string GetLine()
        {
            string clRet;

            clRet = "";

            clRet += "/snd ";
            clRet += "\"" + this.mFilePath + "\" ";
            clRet += this.mVolume + " ";
            // Convert.ToInt32 writes the flag as 1 or 0, the form the constructor reads back. For
            // example, path a.wav, volume 50 and loop on give /snd "a.wav" 50 1.
            clRet += Convert.ToInt32(this.mLoop);

            return clRet;
        }
    }
}
