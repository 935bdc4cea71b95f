/*
 * Builds a small compressed SWF byte by byte, feeds it to the converter form through its drop and
 * Convert handlers, and reads back the .nya it writes as length-prefixed records. Zlib, Tag, U16
 * and Bits assemble the SWF. The last check hands the output to the effect program's own reader,
 * so both ends of the format are tested together. Each test deletes its .nya first, so a file left
 * by an earlier run cannot pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PrjElvinixConverter;
using Xunit;

namespace Elvinix.Tests
{
	public class ConverterTests
	{
		static readonly string mDir = Path.Combine(Path.GetTempPath(), "ElvinixConverterTests");

		/// <summary>zlib stream: header, deflate data, Adler-32.</summary>
		static byte[] Zlib(byte[] clData)
		{
			MemoryStream clOut = new MemoryStream();
			// zlib header for deflate with a 32 KiB window; read big-endian, 0x789C is 31 × 996, a
			// multiple of 31 as zlib requires.
			clOut.WriteByte(0x78); clOut.WriteByte(0x9C);
			// Disposing the deflate stream flushes its last block, so the checksum must be written
			// after this statement; leaveOpen keeps clOut usable.
			using (DeflateStream clDeflate = new DeflateStream(clOut, CompressionMode.Compress, true)) clDeflate.Write(clData, 0, clData.Length);
			uint a = 1, b = 0;
			// Adler-32: a starts at 1 and adds each byte, b adds each new a, both mod 65521; the
			// single byte 1 gives a = 2, b = 2, so 0x00020002.
			foreach (byte c in clData) { a = (a + c) % 65521; b = (b + a) % 65521; }
			// zlib stores the checksum big-endian, so BitConverter's little-endian bytes are
			// reversed.
			clOut.Write(Enumerable.Reverse(BitConverter.GetBytes((b << 16) | a)).ToArray(), 0, 4);
			return clOut.ToArray();
		}

		/// <summary>
		/// Long-form tag header: the code in the upper ten bits and 0x3F in the length bits, then a
		/// 32-bit body length; code 36 gives 0x093F, written 3F 09.
		/// </summary>
		static byte[] Tag(int inCode, params byte[][] clParts)
		{
			byte[] clBody = clParts.SelectMany(p => p).ToArray();
			return BitConverter.GetBytes((ushort)((inCode << 6) | 0x3F)).Concat(BitConverter.GetBytes(clBody.Length)).Concat(clBody).ToArray();
		}

		static byte[] U16(int v) { return BitConverter.GetBytes((ushort)v); }

		/// <summary>Bit fields, high bit first, padded to a byte.</summary>
		static byte[] Bits(params int[] inPairs)
		{
			List<bool> clBits = new List<bool>();
			for (int i = 0; i < inPairs.Length; i += 2)
				for (int n = inPairs[i + 1] - 1; n >= 0; n--) clBits.Add(0 != ((inPairs[i] >> n) & 1));
			byte[] clOut = new byte[(clBits.Count + 7) / 8];
			// Bit i lands in byte i/8 counting from its top bit, so Bits(5, 3) gives 0xA0.
			for (int i = 0; i < clBits.Count; i++) if (clBits[i]) clOut[i / 8] |= (byte)(0x80 >> (i % 8));
			return clOut;
		}

		/// <summary>
		/// A compressed SWF at 12.5 fps, 320x240 px: a 2x1 image (id 1), a shape filled with it (id 2)
		/// placed at depth 1 at (100, 50) px, a JPEG with alpha (id 3), one frame.
		/// </summary>
		static string WriteSwf(byte[] clPixels, byte[] clJpeg)
		{
			// Twips are pixels × 20: the 15-bit stage rectangle 6400 × 4800 is 320 × 240 px and
			// the shape's 40 × 20 is 2 × 1; 0x80 0x0C is the 8.8 frame rate 12 + 128/256 = 12.5.
			// The JPEG3 alpha offset 4 + length covers the FF D9 FF D8 prefix and the JPEG, then
			// six alpha bytes serve 3 × 2 pixels; PlaceObject2 flags 0x06 give a character and a
			// matrix moving it 2000, 1000 twips, which is 100, 50 px.
			byte[] clBody = Bits(15, 5, 0, 15, 6400, 15, 0, 15, 4800, 15)
				.Concat(new byte[] { 0x80, 0x0C }).Concat(U16(1))
				.Concat(Tag(36, U16(1), new byte[] { 5 }, U16(2), U16(1), Zlib(clPixels)))
				.Concat(Tag(2, U16(2), Bits(7, 5, 0, 7, 40, 7, 0, 7, 20, 7), new byte[] { 1, 0x41 }, U16(1), Bits(0, 1, 0, 1, 0, 5), new byte[] { 0, 0x10, 0 }))
				.Concat(Tag(35, U16(3), BitConverter.GetBytes(4 + clJpeg.Length), new byte[] { 0xFF, 0xD9, 0xFF, 0xD8 }, clJpeg, Zlib(new byte[6])))
				.Concat(Tag(26, new byte[] { 0x06 }, U16(1), U16(2), Bits(0, 1, 0, 1, 13, 5, 2000, 13, 1000, 13)))
				.Concat(Tag(1)).Concat(Tag(0)).ToArray();
			byte[] clZ = Zlib(clBody);
			string clPath = Path.Combine(mDir, "movie.swf");
			Directory.CreateDirectory(mDir);
			File.WriteAllBytes(clPath, Encoding.ASCII.GetBytes("CWS").Concat(new byte[] { 8 }).Concat(BitConverter.GetBytes(8 + clBody.Length)).Concat(clZ).ToArray());
			return clPath;
		}

		static FormConverter Drop(string clPath)
		{
			FormConverter clForm = new FormConverter();
			DataObject clData = new DataObject(DataFormats.FileDrop, new string[] { clPath });
			Ui.Call(clForm, "FormConverter_DragDrop", clForm, new DragEventArgs(clData, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
			return clForm;
		}

		static List<string> Convert(FormConverter clForm)
		{
			return Ui.Dialogs(() => Ui.Call(clForm, "button_Convert_Click", clForm, EventArgs.Empty));
		}

		[Fact]
		public void ConvertWritesNyaWithHeaderDefinesAndFrames()
		{
			byte[] clPixels = { 0xFF, 0x10, 0x20, 0x30, 0x80, 0x40, 0x50, 0x60 };
			MemoryStream clJpeg = new MemoryStream();
			using (Bitmap clBmp = new Bitmap(3, 2)) clBmp.Save(clJpeg, ImageFormat.Jpeg);
			string clSwf = WriteSwf(clPixels, clJpeg.ToArray());
			string clNya = Path.ChangeExtension(clSwf, ".nya");
			File.Delete(clNya);
			using (FormConverter clForm = Drop(clSwf))
			{
				List<string> clSeen = Convert(clForm);
				Assert.Contains("正常にコンバートできました！", string.Join("\n", clSeen));
			}

			List<byte[]> clRecords = new List<byte[]>();
			// Each record is an Int32 length followed by that many bytes, read until the end of
			// the file.
			using (BinaryReader clReader = new BinaryReader(File.OpenRead(clNya)))
				while (clReader.BaseStream.Position < clReader.BaseStream.Length) clRecords.Add(clReader.ReadBytes(clReader.ReadInt32()));
			List<string> clLines = clRecords.Select(r => Encoding.UTF8.GetString(r)).ToList();
			// Record 16 is the raw pixel data that follows "Data=", so it is compared as bytes,
			// not text.
			Assert.Equal(new[] {
				"HEAD Start", "NYA_VERSION=1.0.0", "Framerate=12.5", "Frames=1", "Left=0", "Right=320", "Top=0", "Bottom=240", "HEAD End",
				"DEFINE Start", "Type=DefineBitsLossless2", "objectID=1", "Format=5", "Width=2", "Height=1", "Data=" }, clLines.Take(16));
			Assert.Equal(clPixels, clRecords[16]);
			Assert.Equal(new[] { "----",
				"Type=DefineShape", "objectID=2", "Left=0", "Right=2", "Top=0", "Bottom=1", "ClippedBitmapObjectID=1", "----",
				"Type=DefineBitsJPEG3", "objectID=3", "Data=" }, clLines.Skip(17).Take(12));
			// Records 17 to 28 were checked above and record 29 is the JPEG3 data, so Skip(30)
			// leaves only the closing records, which must match exactly.
			Assert.Equal(new[] { "----", "DEFINE End",
				"FRAME Start", "PlaceObject2,2,0,1,100,50", "ShowFrame", "End", "FRAME End" }, clLines.Skip(30));
			//--- the JPEG3 image loads in 003 at the JPEG's size
			object clDefine = PrjElvinixEffect.ClsEffectNya.CreateNyaInfo(clNya).mDefineObject[3];
			// LoadNya is private and reached by reflection; 3 × 2 is the size of the JPEG saved at
			// the start.
			using (Bitmap clImage = (Bitmap)Ui.Call(typeof(PrjElvinixEffect.CustomTabControl), "LoadNya", clDefine, clNya, 3))
				Assert.Equal(new Size(3, 2), clImage.Size);
		}

		[Fact]
		public void ConvertWithMissingInputFileShowsErrorAndWritesNothing()
		{
			string clSwf = Path.Combine(mDir, "missing.swf");
			string clNya = Path.ChangeExtension(clSwf, ".nya");
			File.Delete(clNya);
			using (FormConverter clForm = Drop(clSwf))
			{
				List<string> clSeen = Convert(clForm);
				Assert.Single(clSeen);
				Assert.Contains("入力ファイル" + Environment.NewLine + clSwf + Environment.NewLine + "が見つかりませんでした", clSeen[0]);
				// The Convert button must be usable again after the failure.
				Assert.True(Ui.Get<Button>(clForm, "button_Convert").Enabled);
			}
			Assert.False(File.Exists(clNya));
		}
	}
}
