/*
 * Plain data holders for a parsed animation. ClsNyaInfo keeps header values, a Hashtable of
 * definition objects and an ArrayList of frame entries, built from subclasses of ClsDefineObject
 * and ClsFrame, each also tagged by a string mType. No member checks or fills these fields.
 */
using System.Collections;

namespace PrjElvinixConverter
{
	public class ClsNyaInfo
	{
        public string mNyaVersion;
        public int mVersion;
        public int mCompressed;
        public double mFramerate;
        public int mFrames;
        public int mLeft;
        public int mRight;
        public int mTop;
        public int mBottom;

        public Hashtable mDefineObject;
        public ArrayList mFrame;

        public ClsNyaInfo()
        {
            // Both collections are made here, so a new instance never holds null collections and
            // entries can be added at once.
            mDefineObject = new Hashtable();
            mFrame = new ArrayList();
        }
        /// <summary>
        /// Only empties the two collections. It is a plain method, not IDisposable, and the
        /// instance stays usable afterwards.
        /// </summary>
        public void Dispose()
        {
            mDefineObject.Clear();
            mFrame.Clear();
        }
	}

    /// <summary>
    /// mType is set apart from the runtime subclass; nothing here ties the two together.
    /// </summary>
    public class ClsFrame
    {
        public string mType;

        public ClsFrame() {}
    }

    public class ClsExport : ClsFrame
    {
        public int mObjectID;
        public string mName;

        public ClsExport() { }
    }

    public class ClsFramePlaceObject2 : ClsFrame
    {
        public int mObjectID;
        public int mReplace;
        public int mDepth;

        public int mTransX;
        public int mTransY;

        public ClsFramePlaceObject2() { }
    }

    public class ClsFrameShowFrame : ClsFrame
    {
        public ClsFrameShowFrame() { }
    }

    public class ClsFrameEnd : ClsFrame
    {
        public ClsFrameEnd() { }
    }

    public class ClsDefineObject
    {
        public int mObjectID;
        public string mType;

        public ClsDefineObject() { }
    }

    public class ClsDefineBitsJPEG3 : ClsDefineObject
    {
        public byte[] mData;

        public ClsDefineBitsJPEG3() { }
    }

	public class ClsDefineBitsJPEG2 : ClsDefineObject
	{
        public byte[] mData;

		public ClsDefineBitsJPEG2() { }

    }

    /// <summary>
    /// Nothing checks that mData's length agrees with mWidth, mHeight or mFormat.
    /// </summary>
    public class ClsDefineBitsLossless2 : ClsDefineObject
    {
        public int mFormat;
        public int mWidth;
        public int mHeight;

        public byte[] mData;
		
		public ClsDefineBitsLossless2() { }
    }
    
    public class ClsDefineShape : ClsDefineObject
    {
        public int mLeft;
        public int mRight;
        public int mTop;
        public int mBottom;

        public int mClippedBitmapObjectID;
        
        public ClsDefineShape() { }
    }

}
