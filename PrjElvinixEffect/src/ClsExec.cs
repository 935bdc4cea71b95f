/*
 * Holds the settings of one effect run and can download an image on a background thread: the
 * caller sets mUrlGetImage, runs ThreadGetImage on mThreadGetImage, and later reads mBmpGetImage;
 * Dispose waits for that thread.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Drawing;

namespace PrjElvinixEffect
{
    public class ClsExec
    {
        public bool mActive;
        public bool mLoop;
        public int mLayer;
        public string mBackColor;
        public string mForeColor;
        public double mTime;
        public double mVolume;
        public string mText;
        public FormEffectTextInput mTextInput;
        public ClsAction mAct;
        public ClsCommentInfo mChatInfo;
        public int mActHash;
        public int mNextComNo;
        public string mUrlGetImage;
        public Thread mThreadGetImage;
        public Bitmap mBmpGetImage;
        public string mBmpTag;

        /// <summary>
        /// Polls every 100 ms until the download thread ends rather than stopping it, so a slow
        /// download delays this call; a null or unstarted thread returns at once.
        /// </summary>
        public void Dispose()
        {
            if (mThreadGetImage != null)
            {
                while (mThreadGetImage.IsAlive)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// On any failure the error is only logged, and mBmpGetImage keeps whatever value it held
        /// before.
        /// </summary>
        public void ThreadGetImage()
        {
            WebClient wc = null;
            Stream stream = null;
            try 
            {
                wc = new WebClient();
                stream = wc.OpenRead(mUrlGetImage);
                // The Bitmap keeps a copy of the data, since finally closes the stream.
                MemoryStream clMemory = new MemoryStream();
                stream.CopyTo(clMemory);
                mBmpGetImage = new Bitmap(clMemory);
            }
            catch (Exception e)
            {
                ClsTool.Error("WPFEffect", "ThreadGetImage", e.Message);
            }
            finally
            {
                // Either reference may still be null here if the WebClient constructor or OpenRead
                // threw.
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (wc != null)
                {
                    wc.Dispose();
                    wc = null;
                }
            }
        }
    }
}
