// Stand-in for the outside DirectShow wrapper (namespace DShowNET) and for a video capture device,
// neither of which can be had here. Only the members that 003's ClsVideoCapture and ClsVideoSample
// call. It offers one stand-in camera that draws its own moving pattern in the sizes it lists and
// hands each frame, bottom-up RGB24 (B,G,R bytes), to the grabber's BufferCB as DirectShow does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace DShowNET
{
	/// <summary>Device categories (only video input).</summary>
	public static class FilterCategory
	{
		public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
	}

	/// <summary>Major media types (only video).</summary>
	public static class MediaType
	{
		public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00AA00389B71");
	}

	/// <summary>Media subtypes (only 24-bit RGB).</summary>
	public static class MediaSubType
	{
		public static readonly Guid RGB24 = new Guid("E436EB7D-524F-11CE-9F53-0020AF0BA770");
	}

	/// <summary>HRESULT values the stand-in returns.</summary>
	public static class HResult
	{
		public const int S_OK = 0;
		public const int E_INVALIDARG = unchecked((int)0x80070057);
		public const int VFW_E_NOT_CONNECTED = unchecked((int)0x80040209);
		public const int VFW_E_NO_ACCEPTABLE_TYPES = unchecked((int)0x80040207);
		public const int VFW_E_NOT_STOPPED = unchecked((int)0x80040224);
	}

	/// <summary>A media type; the frame size is carried directly instead of in a format block.</summary>
	public class AMMediaType
	{
		public Guid majorType;
		public Guid subType;
		public int width;
		public int height;
	}

	public interface IMediaSample
	{
	}

	public interface ISampleGrabberCB
	{
		int SampleCB(double SampleTime, IMediaSample pSample);
		int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen);
	}

	public interface IBaseFilter
	{
	}

	public interface IAMStreamConfig
	{
		int GetNumberOfCapabilities(out int piCount);
		int GetStreamCaps(int iIndex, out AMMediaType ppmt);
		int GetFormat(out AMMediaType ppmt);
		int SetFormat(AMMediaType pmt);
	}

	public interface ISampleGrabber
	{
		int SetMediaType(AMMediaType pmt);
		int GetConnectedMediaType(AMMediaType pmt);
		int SetCallback(ISampleGrabberCB pCallback, int WhichMethodToCallback);
	}

	public interface IGraphBuilder
	{
		int AddFilter(IBaseFilter pFilter, string pName);
		int Connect(IBaseFilter pOut, IBaseFilter pIn);
	}

	public interface IMediaControl
	{
		int Run();
		int Stop();
	}

	/// <summary>A capture device found on the system: here only the stand-in camera.</summary>
	public class DsDevice
	{
		public string Name;

		public static bool GetDevicesOfCat(Guid cat, out ArrayList devs)
		{
			devs = new ArrayList();
			if (cat != FilterCategory.VideoInputDevice) return false;
			devs.Add(new DsDevice { Name = StandInCamera.NAME });
			return true;
		}

		/// <summary>Makes a new capture filter for this device.</summary>
		public IBaseFilter CreateFilter()
		{
			return new StandInCamera();
		}
	}

	/// <summary>Passes each frame that reaches it to the callback.</summary>
	public class SampleGrabber : IBaseFilter, ISampleGrabber
	{
		private AMMediaType mWanted;
		private AMMediaType mConnected;
		private ISampleGrabberCB mCallback;

		public int SetMediaType(AMMediaType pmt)
		{
			mWanted = pmt;
			return HResult.S_OK;
		}

		public int GetConnectedMediaType(AMMediaType pmt)
		{
			if (mConnected == null) return HResult.VFW_E_NOT_CONNECTED;
			pmt.majorType = mConnected.majorType;
			pmt.subType = mConnected.subType;
			pmt.width = mConnected.width;
			pmt.height = mConnected.height;
			return HResult.S_OK;
		}

		/// <summary>The stand-in delivers frames only through BufferCB (WhichMethodToCallback 1).</summary>
		public int SetCallback(ISampleGrabberCB pCallback, int WhichMethodToCallback)
		{
			if (WhichMethodToCallback != 1) return HResult.E_INVALIDARG;
			mCallback = pCallback;
			return HResult.S_OK;
		}

		/// <summary>True when the offered type fits the type set by SetMediaType.</summary>
		internal bool Accept(AMMediaType mt)
		{
			if (mWanted == null) return true;
			if (mWanted.majorType != Guid.Empty && mWanted.majorType != mt.majorType) return false;
			if (mWanted.subType != Guid.Empty && mWanted.subType != mt.subType) return false;
			return true;
		}

		internal void SetConnected(AMMediaType mt)
		{
			mConnected = mt;
		}

		internal void Deliver(double time, IntPtr buffer, int len)
		{
			ISampleGrabberCB cb = mCallback;
			if (cb != null) cb.BufferCB(time, buffer, len);
		}
	}

	/// <summary>Holds the filters, connects the camera to the grabber and runs or stops the stream.</summary>
	public class FilterGraph : IGraphBuilder, IMediaControl
	{
		private readonly List<IBaseFilter> mFilters = new List<IBaseFilter>();
		private StandInCamera mSource;
		private SampleGrabber mSink;

		public int AddFilter(IBaseFilter pFilter, string pName)
		{
			if (pFilter == null) return HResult.E_INVALIDARG;
			mFilters.Add(pFilter);
			return HResult.S_OK;
		}

		public int Connect(IBaseFilter pOut, IBaseFilter pIn)
		{
			StandInCamera cam = pOut as StandInCamera;
			SampleGrabber grab = pIn as SampleGrabber;
			if (cam == null || grab == null || !mFilters.Contains(pOut) || !mFilters.Contains(pIn)) return HResult.E_INVALIDARG;
			AMMediaType mt;
			cam.GetFormat(out mt);
			if (!grab.Accept(mt)) return HResult.VFW_E_NO_ACCEPTABLE_TYPES;
			grab.SetConnected(mt);
			cam.mSink = grab;
			mSource = cam;
			mSink = grab;
			return HResult.S_OK;
		}

		public int Run()
		{
			if (mSource == null || mSink == null) return HResult.VFW_E_NOT_CONNECTED;
			mSource.Start();
			return HResult.S_OK;
		}

		public int Stop()
		{
			if (mSource != null) mSource.Stop();
			return HResult.S_OK;
		}
	}

	/// <summary>
	/// The stand-in camera: while running, a thread draws about 30 frames a second. Picture (top
	/// down): a red band over the top eighth, below it eight colour bars that move sideways a few
	/// pixels each frame. Rows go into the buffer bottom-up, as DirectShow's RGB24 does.
	/// </summary>
	internal class StandInCamera : IBaseFilter, IAMStreamConfig
	{
		internal const string NAME = "Stand-in Camera";
		private static readonly int[,] SIZES = { { 160, 120 }, { 320, 240 }, { 640, 480 }, { 1280, 720 } };
		private static readonly byte[,] BARS = {		// B,G,R
			{ 255, 255, 255 }, { 0, 255, 255 }, { 255, 255, 0 }, { 0, 255, 0 },
			{ 255, 0, 255 }, { 0, 0, 255 }, { 255, 0, 0 }, { 0, 0, 0 } };

		internal SampleGrabber mSink;
		private int mFormat = 2;
		private Thread mThread;
		private volatile bool mRunning;

		public int GetNumberOfCapabilities(out int piCount)
		{
			piCount = SIZES.GetLength(0);
			return HResult.S_OK;
		}

		public int GetStreamCaps(int iIndex, out AMMediaType ppmt)
		{
			ppmt = null;
			if (iIndex < 0 || iIndex >= SIZES.GetLength(0)) return HResult.E_INVALIDARG;
			ppmt = MakeType(iIndex);
			return HResult.S_OK;
		}

		public int GetFormat(out AMMediaType ppmt)
		{
			ppmt = MakeType(mFormat);
			return HResult.S_OK;
		}

		public int SetFormat(AMMediaType pmt)
		{
			if (mRunning) return HResult.VFW_E_NOT_STOPPED;
			if (pmt == null || (pmt.subType != Guid.Empty && pmt.subType != MediaSubType.RGB24)) return HResult.VFW_E_NO_ACCEPTABLE_TYPES;
			for (int i = 0; i < SIZES.GetLength(0); i++)
			{
				if (SIZES[i, 0] == pmt.width && SIZES[i, 1] == pmt.height)
				{
					mFormat = i;
					return HResult.S_OK;
				}
			}
			return HResult.VFW_E_NO_ACCEPTABLE_TYPES;
		}

		private static AMMediaType MakeType(int i)
		{
			return new AMMediaType { majorType = MediaType.Video, subType = MediaSubType.RGB24, width = SIZES[i, 0], height = SIZES[i, 1] };
		}

		internal void Start()
		{
			if (mRunning) return;
			mRunning = true;
			mThread = new Thread(Loop) { IsBackground = true, Name = NAME };
			mThread.Start();
		}

		internal void Stop()
		{
			mRunning = false;
			if (mThread != null && mThread != Thread.CurrentThread) mThread.Join();
			mThread = null;
		}

		private void Loop()
		{
			int w = SIZES[mFormat, 0];
			int h = SIZES[mFormat, 1];
			int stride = w * 3;
			int len = stride * h;
			byte[] band = new byte[stride];
			byte[] bars = new byte[stride];
			for (int x = 0; x < w; x++) band[x * 3 + 2] = 255;
			IntPtr buffer = Marshal.AllocHGlobal(len);
			DateTime start = DateTime.Now;
			try
			{
				for (int frame = 0; mRunning; frame++)
				{
					int barW = Math.Max(1, w / 8);
					for (int x = 0; x < w; x++)
					{
						int b = ((x + frame * 4) / barW) % 8;
						bars[x * 3] = BARS[b, 0];
						bars[x * 3 + 1] = BARS[b, 1];
						bars[x * 3 + 2] = BARS[b, 2];
					}
					for (int y = 0; y < h; y++)
					{
						// picture row y goes to buffer row h-1-y (bottom-up)
						Marshal.Copy(y < h / 8 ? band : bars, 0, buffer + (h - 1 - y) * stride, stride);
					}
					SampleGrabber sink = mSink;
					if (sink != null) sink.Deliver((DateTime.Now - start).TotalSeconds, buffer, len);
					Thread.Sleep(33);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
		}
	}
}
