/*
 * Models a "/time" command that stores playback length in milliseconds and shows it in the grid as
 * seconds. A bare "/time" means the effect does not end, while "/time 3000" sets 3000 ms. OK is
 * always enabled, both in the constructor and in ChkEnable.
 */
using System;
using System.Collections;
using System.ComponentModel;

using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsComTime : ClsBase
    {
        int mDataTime;
        bool mDataNotEnd;
        public ClsComTime(string clLine)
        {
            mDataTime = 5000;
            FormBase.button_OK_CallBack(true);

            if (clLine == null)
                return;

            ArrayList ar_StrSp = null;
            string[] sa_Line = ClsTool.SplitSpace(clLine, ref ar_StrSp);

            if (sa_Line.Length<1 || sa_Line.Length>2)
            {
                return;
            }

            sa_Line[0] = sa_Line[0].ToLower();

            if (sa_Line[0] != "/time")
            {
                return;
            }

            if (sa_Line.Length == 1)
            {
                mDataNotEnd = true;
                mDataTime = 0;
            }
            else
            {
                mDataNotEnd = false;
                mDataTime = System.Convert.ToInt32(sa_Line[1]);
            }
            
        }

        public void ChkEnable()
        {
            FormBase.button_OK_CallBack(true);
        }

        public string GetLine()
        {
            string cl_line = "";
            cl_line += "/time";
            if (mNotEnd == false)
            {
                cl_line += " ";
                // mTime is in seconds, so multiplying by 1000 gives milliseconds back: a parsed
                // 2500 reads as 2.5 and is written as 2500. When mNotEnd is true the number is
                // left out.
                cl_line += (int)(mTime*1000);
            }
            return cl_line;
        }

        [PropertyDisplayName("終了させない")]
        [Description("エフェクトを終了させない場合は true にしてください")]
        public bool mNotEnd
        {
            get
            {
                return mDataNotEnd;
            }
            set
            {
                mDataNotEnd = value;
                ChkEnable();
            }
        }
        [PropertyDisplayName("秒")]
        [Description("エフェクトの再生時間を入力してください")]
        public double mTime
        {
            get
            {
                return (this.mDataTime/1000.0);
            }
            set
            {
                // The cast truncates: 1.2345 seconds is stored as 1234 ms, not rounded.
                this.mDataTime = (int)(value*1000.0);
                ChkEnable();
            }
        }
    }
}
