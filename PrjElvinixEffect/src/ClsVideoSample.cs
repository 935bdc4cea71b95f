/*
 * Receives video frames through a sample grabber callback and keeps the latest one in a bitmap
 * that other threads can copy. BufferCB copies each RGB24 frame into that bitmap under a static
 * lock, reversing the row order. GetBitmap clones the bitmap under the same lock, so a caller
 * never sees a half-written frame.
 */
namespace PrjElvinixEffect {
    using DShowNET;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    internal class ClsVideoSample : ISampleGrabberCB {
      /// <summary>
      /// Static, so one lock is shared by every instance.
      /// </summary>
      private static readonly object SYNC_OBJ = new object();
      private int mWidth;
      private int mHeight;
      private Guid mFormat;
      private Bitmap mBmp;

      public ClsVideoSample(int inWidth, int inHeight, Guid stFormat) {
        this.mWidth = inWidth;
        this.mHeight = inHeight;
        this.mFormat = stFormat;
        var pf = PixelFormat.Undefined;
        if (this.mFormat == MediaSubType.RGB24) {
          pf = PixelFormat.Format24bppRgb;
        }
        this.mBmp = new Bitmap(inWidth, inHeight, pf);
      }

      public Bitmap GetBitmap() {
        Bitmap b = null;
        lock (SYNC_OBJ) {
          // Returns a copy, so callers can keep it while later frames overwrite the stored bitmap.
          b = (Bitmap)this.mBmp.Clone();
        }

        return b;
      }

      /// <summary>
      /// 毎フレーム実行
      /// </summary>
      public unsafe int BufferCB(double sampleTime, IntPtr buffer, int bufferLen) {
        var format = PixelFormat.Format24bppRgb;
        var stride = this.mWidth * 3;
        if (this.mFormat == MediaSubType.RGB24) {
          // A 640x480 frame must be exactly 921600 bytes.
          if (bufferLen != this.mWidth * this.mHeight * 3) {
            return -1; // Buffer length should be the same as bitmap data length
          }

          format = PixelFormat.Format24bppRgb;
          stride = this.mWidth * 3;
        } else {
          return -1; // Unsupported format
        }

        lock (SYNC_OBJ) {
          var rect = new Rectangle(0, 0, this.mWidth, this.mHeight);

          var bmpData = this.mBmp.LockBits(rect, ImageLockMode.WriteOnly, format);

          var intScanLine = this.mHeight;
          var ptrScan0 = (byte*)(void*)bmpData.Scan0;
          var ptrBuffer = (byte*)(void*)buffer;
          for (var line = 0; line < intScanLine; line++) {
            for (var i = 0; i < stride; i++) {
              // The destination offset uses bmpData.Stride, which may include row padding, while
              // the source rows are packed at width*3 bytes.
              ptrScan0[i + line * bmpData.Stride] = ptrBuffer[i + (intScanLine - 1 - line) * stride];
            }
          }

          this.mBmp.UnlockBits(bmpData);

          return 0;
        }
      }

      public int SampleCB(double SampleTime, IMediaSample pSample) {
        return 0;
      }
    }
}
