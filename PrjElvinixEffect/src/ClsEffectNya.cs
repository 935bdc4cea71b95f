/*
 * Plays a frame-based animation script: CreateNyaInfo parses a script file into a ClsNyaInfo of
 * defined objects and frames, the constructor takes it from FormEffect.mFileManager's cache or
 * parses and caches it, and Exec picks the frame for the elapsed time and draws its placed
 * bitmaps. Export entries bind object IDs to names in mSymbolTable, which lets Exec swap a placed
 * bitmap for one registered in the file manager under that name. The symbol table and start time
 * are per-instance state that persists across Exec calls.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using PrjElvinixConverter;

namespace PrjElvinixEffect
{
	//Nyaスクリプト情報
	public class ClsEffectNya
	{
		/// <summary>
		/// Combined with the script path and an export name to form the file-manager key of a
		/// replacement bitmap.
		/// </summary>
		private int mHashCode;
		/// <summary>
		/// Start time of the current playback pass; reset when a looping animation wraps.
		/// </summary>
		private DateTime mOldTime;						//前回経過時間
		private string mPath;							//動画表示パス
		private ClsNyaInfo mNyaInfo;					//Nyaスクリプト
		private int mX;									//X
		private int mY;									//Y
		private bool mLoop;								//繰返し
		/// <summary>
		/// Maps a placed object ID to its exported name; entries accumulate across frames and
		/// calls.
		/// </summary>
		private Hashtable mSymbolTable;					//識別ID表

		/// <summary>
		/// Reads the file line by line with a small state machine: inNo is 0 between sections, 1
		/// inside HEAD, 2 inside DEFINE and 3 inside FRAME, with each section's Start line entering
		/// its state and its End line returning to 0.
		/// </summary>
		public static ClsNyaInfo CreateNyaInfo(string clPath)
		{
			ClsNyaInfo clNyaInfo = new ClsNyaInfo();
			try
			{
				// CloseNyaFile in the finally runs even when a Convert call throws on a malformed
				// value; the exception still propagates to the caller.
				ClsTool.OpenNyaFile(clPath);
				ClsDefineBitsJPEG3 objDefineBitsJPEG3 = null;
				ClsDefineBitsJPEG2 objDefineBitsJPEG2 = null;
				ClsDefineBitsLossless2 objDefineBitsLossless2 = null;
				ClsDefineShape objDefineShape = null;
				int inNo = 0;
				string clLine;
				string clKey,clVal;
				string clDefineType = "";
				ArrayList objArrayFrame = new ArrayList();
				// ReadNyaString returning null marks the end of the file and stops the loop.
				for (clLine = ClsTool.ReadNyaString(); clLine != null; clLine = ClsTool.ReadNyaString())
				{
					if (inNo == 0)
					{
						if (clLine == "HEAD Start")
						{
							inNo = 1;
						}
						if (clLine == "DEFINE Start")
						{
							inNo = 2;
						}
						if (clLine == "FRAME Start")
						{
							inNo = 3;
						}
					}
					else if (inNo == 1)
					{
						if (clLine == "HEAD End")
						{
							inNo = 0;
						}
						// HEAD lines are key/value pairs; keys not listed below are ignored.
						ClsTool.GetKeyValue(clLine, out clKey, out clVal);
						if (clKey == "NYA_VERSION")
						{
							clNyaInfo.mNyaVersion = clVal;
						}
						else if (clKey == "Framerate")
						{
							clNyaInfo.mFramerate = Convert.ToDouble(clVal);
						}
						else if (clKey == "Frames")
						{
							clNyaInfo.mFrames = Convert.ToInt32(clVal);
						}
						else if (clKey == "Left")
						{
							clNyaInfo.mLeft = Convert.ToInt32(clVal);
						}
						else if (clKey == "Right")
						{
							clNyaInfo.mRight = Convert.ToInt32(clVal);
						}
						else if (clKey == "Top")
						{
							clNyaInfo.mTop = Convert.ToInt32(clVal);
						}
						else if (clKey == "Bottom")
						{
							clNyaInfo.mBottom = Convert.ToInt32(clVal);
						}
					}
					else if (inNo == 2)
					{
						if (clLine == "DEFINE End")
						{
							inNo = 0;
						}
						ClsTool.GetKeyValue(clLine, out clKey, out clVal);
						// A Type line starts a new object of that kind and selects which branch
						// below fills it; the object is stored only when its ---- line arrives.
						if (clKey == "Type")
						{
							clDefineType = clVal;
							if (clDefineType == "DefineBitsJPEG3")
							{
								objDefineBitsJPEG3 = new ClsDefineBitsJPEG3();
								objDefineBitsJPEG3.mType = clDefineType;
							}
							else if (clDefineType == "DefineBitsJPEG2")
							{
								objDefineBitsJPEG2 = new ClsDefineBitsJPEG2();
								objDefineBitsJPEG2.mType = clDefineType;
							}
							else if (clDefineType == "DefineBitsLossless2")
							{
								objDefineBitsLossless2 = new ClsDefineBitsLossless2();
								objDefineBitsLossless2.mType = clDefineType;
							}
							else if (clDefineType == "DefineShape")
							{
								objDefineShape = new ClsDefineShape();
								objDefineShape.mType = clDefineType;
							}
						}
						if (clDefineType == "DefineBitsJPEG3")
						{
							// On the ---- separator the object goes into mDefineObject under its
							// objectID, so a later object with the same ID replaces the earlier
							// one; the other three types follow the same pattern.
							if (clLine == "----")
							{
								int inObjectID = objDefineBitsJPEG3.mObjectID;
								clNyaInfo.mDefineObject[inObjectID] = objDefineBitsJPEG3;
							}
							else if (clKey == "objectID")
							{
								objDefineBitsJPEG3.mObjectID = Convert.ToInt32(clVal);
							}
							else if (clKey == "Data")
							{
								// The bytes come from ReadNyaBytes on the open file rather than
								// from clVal on the key line.
								objDefineBitsJPEG3.mData = ClsTool.ReadNyaBytes();
							}
						}
						else if (clDefineType == "DefineBitsJPEG2")
						{
							if (clLine == "----")
							{
								int inObjectID = objDefineBitsJPEG2.mObjectID;
								clNyaInfo.mDefineObject[inObjectID] = objDefineBitsJPEG2;
							}
							else if (clKey == "objectID")
							{
								objDefineBitsJPEG2.mObjectID = Convert.ToInt32(clVal);
							}
							else if (clKey == "Data")
							{
								objDefineBitsJPEG2.mData = ClsTool.ReadNyaBytes();
							}
						}
						else if (clDefineType == "DefineBitsLossless2")
						{
							if (clLine == "----")
							{
								int inObjectID = objDefineBitsLossless2.mObjectID;
								clNyaInfo.mDefineObject[inObjectID] = objDefineBitsLossless2;
							}
							else if (clKey == "objectID")
							{
								objDefineBitsLossless2.mObjectID = Convert.ToInt32(clVal);
							}
							else if (clKey == "Format")
							{
								objDefineBitsLossless2.mFormat = Convert.ToInt32(clVal);
							}
							else if (clKey == "Width")
							{
								objDefineBitsLossless2.mWidth = Convert.ToInt32(clVal);
							}
							else if (clKey == "Height")
							{
								objDefineBitsLossless2.mHeight = Convert.ToInt32(clVal);
							}
							else if (clKey == "Data")
							{
								objDefineBitsLossless2.mData = ClsTool.ReadNyaBytes();
							}
						}
						else if (clDefineType == "DefineShape")
						{
							if (clLine == "----")
							{
								int inObjectID = objDefineShape.mObjectID;
								clNyaInfo.mDefineObject[inObjectID] = objDefineShape;
							}
							else if (clKey == "objectID")
							{
								objDefineShape.mObjectID = Convert.ToInt32(clVal);
							}
							else if (clKey == "Left")
							{
								objDefineShape.mLeft = Convert.ToInt32(clVal);
							}
							else if (clKey == "Right")
							{
								objDefineShape.mRight = Convert.ToInt32(clVal);
							}
							else if (clKey == "Top")
							{
								objDefineShape.mTop = Convert.ToInt32(clVal);
							}
							else if (clKey == "Bottom")
							{
								objDefineShape.mBottom = Convert.ToInt32(clVal);
							}
							else if (clKey == "ClippedBitmapObjectID")
							{
								objDefineShape.mClippedBitmapObjectID = Convert.ToInt32(clVal);
							}
						}
					}
					else if (inNo == 3)
					{
						if (clLine == "FRAME End")
						{
							inNo = 0;
						}
						// Frame lines are split into fields by position: Export takes objectID
						// then name, PlaceObject2 takes objectID, replace, depth, x offset and y
						// offset.
						string[] clSplit = ClsTool.GetSplit(clLine);
						if (clSplit[0] == "Export")
						{
							ClsExport objExport = new ClsExport();
							objExport.mType = clSplit[0];
							objExport.mObjectID = Convert.ToInt32(clSplit[1]);
							objExport.mName = clSplit[2];
							objArrayFrame.Add(objExport);
						}
						else if (clSplit[0] == "PlaceObject2")
						{
							ClsFramePlaceObject2 objPlaceObject2 = new ClsFramePlaceObject2();
							objPlaceObject2.mType = clSplit[0];
							objPlaceObject2.mObjectID = Convert.ToInt32(clSplit[1]);
							objPlaceObject2.mReplace = Convert.ToInt32(clSplit[2]);
							objPlaceObject2.mDepth = Convert.ToInt32(clSplit[3]);
							objPlaceObject2.mTransX = Convert.ToInt32(clSplit[4]);
							objPlaceObject2.mTransY = Convert.ToInt32(clSplit[5]);
							objArrayFrame.Add(objPlaceObject2);
						}
						else if (clSplit[0] == "ShowFrame")
						{
							// ShowFrame commits the collected entries as one frame and starts a
							// new list; End commits the list the same way, even when it is empty.
							clNyaInfo.mFrame.Add(objArrayFrame);
							objArrayFrame = new ArrayList();
						}
						else if (clSplit[0] == "End")
						{
							clNyaInfo.mFrame.Add(objArrayFrame);
							objArrayFrame = new ArrayList();
						}
					}
				}
			}
			finally
			{
				ClsTool.CloseNyaFile();
			}
			return clNyaInfo;
		}

		//コンストラクタ
		public ClsEffectNya(int inHashCode, int inX, int inY, string clPath, bool boLoop)
		{
			mHashCode = inHashCode;
			mOldTime = DateTime.Now;
			mX = inX;
			mY = inY;
			mPath = clPath;
			mLoop = boLoop;
			mSymbolTable = new Hashtable();
			// Parsed scripts are shared through the file manager keyed by path, so while the cache
			// holds an entry every instance for that path uses the same ClsNyaInfo without
			// reparsing.
			mNyaInfo = FormEffect.mFileManager.GetScript(clPath);
			if (mNyaInfo == null)
			{
				mNyaInfo = CreateNyaInfo(clPath);
				FormEffect.mFileManager.SetScript(clPath, mNyaInfo);
			}
		}

		//ディストラクタ
		public void Dispose()
		{
		}

		//シーケンスの実行
		public void Exec(Graphics clGraphic, ClsExec clExec, int inComNo, bool boDraw)
		{
			// A script with no frames draws nothing.
			if (mNyaInfo == null || mNyaInfo.mFrame.Count == 0) return;

			//フレーム取得
			TimeSpan objTimeSpan = DateTime.Now - mOldTime;
			// The frame index is frame rate times elapsed seconds, truncated: at 12 fps after 2.5
			// seconds it is frame 30.
			int inFrame = (int)(mNyaInfo.mFramerate * objTimeSpan.TotalSeconds);
			// Past the last frame a non-looping animation draws nothing from then on, while a
			// looping one restarts at frame 0 and resets the clock.
			if (inFrame >= mNyaInfo.mFrame.Count)
			{
				if (mLoop == false)
				{
					return;
				}
				else
				{
					inFrame = 0;
					mOldTime = DateTime.Now;
				}
			}
			
			//Exportを記録
			int inObjectID, inX, inY;
			string clName;
			ArrayList objArrayFrame = mNyaInfo.mFrame[inFrame] as ArrayList;
			int inCount = objArrayFrame.Count;
			// Exports are recorded before the drawing loop, so a name exported in this frame
			// already applies to this frame's placements.
			for (int i = 0; i < inCount; i++)
			{
				ClsFrame objFrame = objArrayFrame[i] as ClsFrame;
				if (objFrame is ClsExport)
				{
					ClsExport objExport = objFrame as ClsExport;
					inObjectID = objExport.mObjectID;
					clName = objExport.mName;
					mSymbolTable[inObjectID] = clName;
				}
			}

			//置換処理
			for (int i = inCount - 1; i >= 0; i--)
			{
				// The loop runs from the last entry to the first, so the first placement in the
				// list is drawn last and ends up on top.
				ClsFrame objFrame = objArrayFrame[i] as ClsFrame;
				if (objFrame is ClsFramePlaceObject2)
				{
					// With boDraw false the frame timing and export table still advance, but
					// nothing is drawn.
					if (boDraw == true)
					{
						ClsFramePlaceObject2 objPlaceObject2 = objFrame as ClsFramePlaceObject2;
						inObjectID = objPlaceObject2.mObjectID;
						// Placement offsets are added to this instance's origin.
						inX = mX + objPlaceObject2.mTransX;
						inY = mY + objPlaceObject2.mTransY;
						ClsDefineObject objDefineObject = mNyaInfo.mDefineObject[inObjectID] as ClsDefineObject;
						// Only shape objects are drawn; their ClippedBitmapObjectID names the
						// definition to draw, which must be one of the three bitmap types.
						if ((objDefineObject != null) && (objDefineObject is ClsDefineShape))
						{
							ClsDefineShape objDefineShape = objDefineObject as ClsDefineShape;
							inObjectID = objDefineShape.mClippedBitmapObjectID;
							objDefineObject = mNyaInfo.mDefineObject[inObjectID] as ClsDefineObject;
							if ((objDefineObject is ClsDefineBitsJPEG3) || (objDefineObject is ClsDefineBitsJPEG2) || (objDefineObject is ClsDefineBitsLossless2))
							{
								int inW = 0;
								int inH = 0;
								Bitmap clBmp = null;
								//アニメーション
								if (clBmp == null)
								{
									// The cache key is the path with the bitmap's object ID
									// appended as text, so anim.nya with ID 5 gives anim.nya5; on
									// a miss CustomTabControl.LoadNya builds the bitmap from the
									// definition.
									clBmp = FormEffect.mFileManager.GetBitmap(mPath + inObjectID);
									if (clBmp != null)
									{
										inW = clBmp.Width;
										inH = clBmp.Height;
									}
								}
								//アニメーション
								if (clBmp == null)
								{
									clBmp = CustomTabControl.LoadNya(objDefineObject, mPath, inObjectID);
									if (clBmp != null)
									{
										inW = clBmp.Width;
										inH = clBmp.Height;
									}
								}
								//置換
								if (mSymbolTable != null)
								{
									// The replacement is found by the placed object's ID, not the
									// bitmap ID, and its key is path, hash code and export name
									// concatenated.
									if (mSymbolTable[objPlaceObject2.mObjectID] != null)
									{
										string clExportName = mSymbolTable[objPlaceObject2.mObjectID] as string;
										PictureBoxSizeMode enSizeMode;
										clBmp = FormEffect.mFileManager.GetBitmap(mPath + mHashCode + clExportName, out enSizeMode);
										// The replacement's own size is used only when its size
										// mode is Normal, otherwise it is drawn at the original
										// bitmap's width and height; if the lookup returns null,
										// nothing is drawn for this placement.
										if ((clBmp != null) && (enSizeMode == PictureBoxSizeMode.Normal))
										{
											inW = clBmp.Width;
											inH = clBmp.Height;
										}
									}
								}
								//描画
								if (clBmp != null)
								{
									ClsTool.DrawImage(clGraphic, clBmp, new Rectangle(inX, inY, inW, inH));
								}
							}
						}
					}
				}
			}
		}
	}
}
