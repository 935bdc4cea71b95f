// Stand-in for the outside zlib library's ZInputStream, which no registry here serves.
// Only the members the converter calls; the inflating is handed on to DeflateStream.
using System.IO;
using System.IO.Compression;

namespace zlib
{
	public class ZInputStream
	{
		private Stream mBase;
		private DeflateStream mInflater;

		public ZInputStream(Stream clStream)
		{
			mBase = clStream;
		}

		/// <summary>
		/// Reads up to inLen inflated bytes; -1 at the end of the data.
		/// </summary>
		public int read(byte[] clBuffer, int inOffset, int inLen)
		{
			if (null == mInflater)
			{
				// the 2-byte zlib header (CMF, FLG) comes before the deflate data
				mBase.ReadByte();
				mBase.ReadByte();
				mInflater = new DeflateStream(mBase, CompressionMode.Decompress, true);
			}
			int inRead = mInflater.Read(clBuffer, inOffset, inLen);
			return (0 == inRead && 0 < inLen) ? -1 : inRead;
		}

		public void Close()
		{
			if (null != mInflater)
			{
				mInflater.Close();
			}
		}
	}
}
