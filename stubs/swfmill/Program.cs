// Stand-in for swfmill, the outside SWF-to-XML tool that no registry here serves.
// Only what the converter (002) runs and reads: "swfmill swf2xml FILE" prints the SWF's header
// and tags as XML on standard output (/swf, /swf/Header, /swf/Header/size/Rectangle,
// /swf/Header/tags with one element per tag). FWS and CWS (zlib body) files are read.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;

namespace swfmill
{
	static class Program
	{
		// Names of the tags the converter does not read itself, so that it can report them.
		static readonly Dictionary<int, string> mTagNames = new Dictionary<int, string>
		{
			{ 4, "PlaceObject" }, { 5, "RemoveObject" }, { 6, "DefineBits" }, { 7, "DefineButton" },
			{ 8, "JPEGTables" }, { 10, "DefineFont" }, { 11, "DefineText" }, { 12, "DoAction" },
			{ 14, "DefineSound" }, { 15, "StartSound" }, { 18, "SoundStreamHead" }, { 19, "SoundStreamBlock" },
			{ 20, "DefineBitsLossless" }, { 22, "DefineShape2" }, { 24, "Protect" }, { 32, "DefineShape3" },
			{ 37, "DefineEditText" }, { 39, "DefineSprite" }, { 43, "FrameLabel" }, { 45, "SoundStreamHead2" },
			{ 48, "DefineFont2" }, { 70, "PlaceObject3" }, { 76, "SymbolClass" }, { 77, "Metadata" },
			{ 82, "DoABC" }, { 83, "DefineShape4" }, { 86, "DefineSceneAndFrameLabelData" },
		};

		static int Main(string[] clArgs)
		{
			if (clArgs.Length < 2 || clArgs[0] != "swf2xml")
			{
				Console.Error.WriteLine("usage: swfmill swf2xml FILE");
				return 1;
			}
			try
			{
				byte[] clFile = File.ReadAllBytes(clArgs[1]);
				StringBuilder clXml = new StringBuilder();
				XmlWriterSettings clSettings = new XmlWriterSettings();
				clSettings.Indent = true;
				// The XML declaration is left out here, while swfmill's own output begins with
				// one.
				clSettings.OmitXmlDeclaration = true;
				using (XmlWriter clWriter = XmlWriter.Create(clXml, clSettings))
				{
					WriteSwf(clFile, clWriter);
				}
				Console.Out.WriteLine(clXml.ToString());
				return 0;
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("swfmill: " + ex.Message);
				return 2;
			}
		}

		static void WriteSwf(byte[] clFile, XmlWriter clWriter)
		{
			string clSignature = Encoding.ASCII.GetString(clFile, 0, 3);
			if (clSignature != "FWS" && clSignature != "CWS") throw new InvalidDataException("not a SWF file");
			bool boCompressed = clSignature == "CWS";
			byte[] clBody = new byte[clFile.Length - 8];
			Array.Copy(clFile, 8, clBody, 0, clBody.Length);
			if (boCompressed)
			{
				// the 2-byte zlib header (CMF, FLG) comes before the deflate data
				using (DeflateStream clInflater = new DeflateStream(new MemoryStream(clBody, 2, clBody.Length - 2), CompressionMode.Decompress))
				using (MemoryStream clOut = new MemoryStream())
				{
					clInflater.CopyTo(clOut);
					clBody = clOut.ToArray();
				}
			}

			ClsBits clBits = new ClsBits(clBody);
			clWriter.WriteStartElement("swf");
			clWriter.WriteAttributeString("version", "" + clFile[3]);
			clWriter.WriteAttributeString("compressed", boCompressed ? "1" : "0");
			clWriter.WriteStartElement("Header");
			int[] inSize = clBits.ReadRect();
			// frame rate: the two bytes as they stand in the file, the first one high
			int inFramerate = (clBits.ReadU8() << 8) | clBits.ReadU8();
			clWriter.WriteAttributeString("framerate", "" + inFramerate);
			clWriter.WriteAttributeString("frames", "" + clBits.ReadU16());
			clWriter.WriteStartElement("size");
			WriteRect(clWriter, inSize);
			clWriter.WriteEndElement();
			clWriter.WriteStartElement("tags");
			while (clBits.mPos < clBody.Length)
			{
				int inCodeLength = clBits.ReadU16();
				int inCode = inCodeLength >> 6;
				int inLength = inCodeLength & 0x3F;
				if (0x3F == inLength) inLength = (int)clBits.ReadU32();
				if (clBits.mPos + inLength > clBody.Length) throw new InvalidDataException("tag " + inCode + " runs past the end of the file");
				ClsBits clTag = new ClsBits(clBody, clBits.mPos, inLength);
				clBits.mPos += inLength;
				WriteTag(clWriter, inCode, clTag);
				if (0 == inCode) break;
			}
			clWriter.WriteEndElement();
			clWriter.WriteEndElement();
			clWriter.WriteEndElement();
		}

		static void WriteTag(XmlWriter clWriter, int inCode, ClsBits clTag)
		{
			switch (inCode)
			{
				case 0: clWriter.WriteElementString("End", ""); break;
				case 1: clWriter.WriteElementString("ShowFrame", ""); break;
				case 69: clWriter.WriteElementString("FileAttributes", ""); break;
				case 9:
					clWriter.WriteStartElement("SetBackgroundColor");
					clWriter.WriteAttributeString("red", "" + clTag.ReadU8());
					clWriter.WriteAttributeString("green", "" + clTag.ReadU8());
					clWriter.WriteAttributeString("blue", "" + clTag.ReadU8());
					clWriter.WriteEndElement();
					break;
				case 21:
				case 35:
					// objectID, (JPEG3: the offset of the alpha data,) then the image bytes as they stand in the tag
					clWriter.WriteStartElement(21 == inCode ? "DefineBitsJPEG2" : "DefineBitsJPEG3");
					clWriter.WriteAttributeString("objectID", "" + clTag.ReadU16());
					if (35 == inCode) clWriter.WriteAttributeString("offset_to_alpha", "" + clTag.ReadU32());
					WriteData(clWriter, clTag.ReadRest());
					clWriter.WriteEndElement();
					break;
				case 36:
					{
						clWriter.WriteStartElement("DefineBitsLossless2");
						clWriter.WriteAttributeString("objectID", "" + clTag.ReadU16());
						int inFormat = clTag.ReadU8();
						clWriter.WriteAttributeString("format", "" + inFormat);
						clWriter.WriteAttributeString("width", "" + clTag.ReadU16());
						clWriter.WriteAttributeString("height", "" + clTag.ReadU16());
						if (3 == inFormat) clWriter.WriteAttributeString("n_colormap", "" + clTag.ReadU8());
						// the zlib-compressed pixels
						WriteData(clWriter, clTag.ReadRest());
						clWriter.WriteEndElement();
					}
					break;
				case 2:
					// Only the bounds and fill styles are written; swfmill also writes the shape's
					// line styles and its shape records.
					clWriter.WriteStartElement("DefineShape");
					clWriter.WriteAttributeString("objectID", "" + clTag.ReadU16());
					clWriter.WriteStartElement("bounds");
					WriteRect(clWriter, clTag.ReadRect());
					clWriter.WriteEndElement();
					clWriter.WriteStartElement("styles");
					clWriter.WriteStartElement("StyleList");
					clWriter.WriteStartElement("fillStyles");
					WriteFillStyles(clWriter, clTag);
					clWriter.WriteEndElement();
					clWriter.WriteEndElement();
					clWriter.WriteEndElement();
					clWriter.WriteEndElement();
					break;
				case 56:
					{
						clWriter.WriteStartElement("Export");
						clWriter.WriteStartElement("symbols");
						int inCount = clTag.ReadU16();
						for (int i = 0; i < inCount; i++)
						{
							clWriter.WriteStartElement("Symbol");
							clWriter.WriteAttributeString("objectID", "" + clTag.ReadU16());
							clWriter.WriteAttributeString("name", clTag.ReadString());
							clWriter.WriteEndElement();
						}
						clWriter.WriteEndElement();
						clWriter.WriteEndElement();
					}
					break;
				case 26:
					{
						int inFlags = clTag.ReadU8();
						clWriter.WriteStartElement("PlaceObject2");
						clWriter.WriteAttributeString("replace", "" + (inFlags & 0x01));
						clWriter.WriteAttributeString("depth", "" + clTag.ReadU16());
						if (0 != (inFlags & 0x02)) clWriter.WriteAttributeString("objectID", "" + clTag.ReadU16());
						if (0 != (inFlags & 0x04))
						{
							// Only the translation is written; scale and rotate fields are
							// skipped, while swfmill also writes them when the matrix has them.
							int[] inTrans = clTag.ReadMatrixTranslate();
							clWriter.WriteStartElement("transform");
							clWriter.WriteStartElement("Transform");
							clWriter.WriteAttributeString("transX", "" + inTrans[0]);
							clWriter.WriteAttributeString("transY", "" + inTrans[1]);
							clWriter.WriteEndElement();
							clWriter.WriteEndElement();
						}
						clWriter.WriteEndElement();
					}
					break;
				case 28:
					clWriter.WriteStartElement("RemoveObject2");
					clWriter.WriteAttributeString("depth", "" + clTag.ReadU16());
					clWriter.WriteEndElement();
					break;
				default:
					{
						string clName;
						if (!mTagNames.TryGetValue(inCode, out clName)) clName = "UnknownTag";
						// Tags named in mTagNames, and any other code, get an empty element
						// carrying just their code, without their contents, unlike swfmill, which
						// decodes each tag it knows.
						clWriter.WriteStartElement(clName);
						clWriter.WriteAttributeString("id", "" + inCode);
						clWriter.WriteEndElement();
					}
					break;
			}
		}

		/// <summary>
		/// DefineShape's fill styles (RGB colours): one element each, bitmap fills with their objectID.
		/// </summary>
		static void WriteFillStyles(XmlWriter clWriter, ClsBits clTag)
		{
			int inCount = clTag.ReadU8();
			for (int i = 0; i < inCount; i++)
			{
				int inType = clTag.ReadU8();
				if (0x00 == inType)
				{
					// The three colour bytes are skipped, so Solid comes out empty, whereas
					// swfmill writes the colour inside the Solid element.
					clWriter.WriteStartElement("Solid");
					clTag.mPos += 3;
					clWriter.WriteEndElement();
				}
				else if (0x10 == inType || 0x12 == inType)
				{
					// The gradient's matrix and colour records are read past and not written;
					// swfmill writes them as child elements.
					clWriter.WriteStartElement(0x10 == inType ? "LinearGradient" : "RadialGradient");
					clTag.ReadMatrixTranslate();
					int inGradients = clTag.ReadU8() & 0x0F;
					clTag.mPos += inGradients * 4;
					clWriter.WriteEndElement();
				}
				else if (0x40 <= inType && inType <= 0x43)
				{
					// 0x41 and 0x43 are clipped, 0x40 and 0x42 repeat
					clWriter.WriteStartElement(0 != (inType & 0x01) ? "ClippedBitmap" : "TiledBitmap");
					// The bitmap fill's matrix is read past and not written, while swfmill writes
					// it as a transform.
					clWriter.WriteAttributeString("objectID", "" + clTag.ReadU16());
					clTag.ReadMatrixTranslate();
					clWriter.WriteEndElement();
				}
				else
				{
					throw new InvalidDataException("unknown fill style type " + inType);
				}
			}
		}

		static void WriteRect(XmlWriter clWriter, int[] inRect)
		{
			clWriter.WriteStartElement("Rectangle");
			clWriter.WriteAttributeString("left", "" + inRect[0]);
			clWriter.WriteAttributeString("right", "" + inRect[1]);
			clWriter.WriteAttributeString("top", "" + inRect[2]);
			clWriter.WriteAttributeString("bottom", "" + inRect[3]);
			clWriter.WriteEndElement();
		}

		static void WriteData(XmlWriter clWriter, byte[] clData)
		{
			clWriter.WriteStartElement("data");
			clWriter.WriteElementString("data", Convert.ToBase64String(clData));
			clWriter.WriteEndElement();
		}
	}

	/// <summary>
	/// Reads SWF values (little-endian bytes, bit fields high bit first) from a part of a byte array.
	/// </summary>
	class ClsBits
	{
		byte[] mData;
		public int mPos;
		int mEnd;
		int mBit;	// bits already taken from mData[mPos]; 0 when byte-aligned

		public ClsBits(byte[] clData) : this(clData, 0, clData.Length) { }

		public ClsBits(byte[] clData, int inStart, int inLength)
		{
			mData = clData;
			mPos = inStart;
			mEnd = inStart + inLength;
		}

		void Align()
		{
			if (0 != mBit) { mPos++; mBit = 0; }
		}

		byte Next()
		{
			if (mPos >= mEnd) throw new InvalidDataException("unexpected end of data");
			return mData[mPos++];
		}

		public int ReadU8() { Align(); return Next(); }
		public int ReadU16() { Align(); return Next() | (Next() << 8); }
		public uint ReadU32() { Align(); return (uint)(Next() | (Next() << 8) | (Next() << 16) | (Next() << 24)); }

		public byte[] ReadRest()
		{
			Align();
			byte[] clRest = new byte[Math.Max(0, mEnd - mPos)];
			Array.Copy(mData, mPos, clRest, 0, clRest.Length);
			mPos = mEnd;
			return clRest;
		}

		/// <summary>Null-terminated UTF-8 string.</summary>
		public string ReadString()
		{
			Align();
			int inStart = mPos;
			while (0 != Next()) { }
			return Encoding.UTF8.GetString(mData, inStart, mPos - 1 - inStart);
		}

		public int ReadUBits(int inCount)
		{
			int inValue = 0;
			for (int i = 0; i < inCount; i++)
			{
				if (mPos >= mEnd) throw new InvalidDataException("unexpected end of data");
				inValue = (inValue << 1) | ((mData[mPos] >> (7 - mBit)) & 1);
				if (8 == ++mBit) { mBit = 0; mPos++; }
			}
			return inValue;
		}

		public int ReadSBits(int inCount)
		{
			int inValue = ReadUBits(inCount);
			if (0 < inCount && 0 != (inValue & (1 << (inCount - 1)))) inValue -= 1 << inCount;
			return inValue;
		}

		/// <summary>RECT: Xmin, Xmax, Ymin, Ymax in twips.</summary>
		public int[] ReadRect()
		{
			Align();
			int inBits = ReadUBits(5);
			int[] inRect = new int[4];
			for (int i = 0; i < 4; i++) inRect[i] = ReadSBits(inBits);
			Align();
			return inRect;
		}

		/// <summary>MATRIX: skips scale and rotate, returns { TranslateX, TranslateY } in twips.</summary>
		public int[] ReadMatrixTranslate()
		{
			Align();
			if (1 == ReadUBits(1)) { int inBits = ReadUBits(5); ReadUBits(inBits * 2); }
			if (1 == ReadUBits(1)) { int inBits = ReadUBits(5); ReadUBits(inBits * 2); }
			int inTransBits = ReadUBits(5);
			int[] inTrans = new int[] { ReadSBits(inTransBits), ReadSBits(inTransBits) };
			Align();
			return inTrans;
		}
	}
}
