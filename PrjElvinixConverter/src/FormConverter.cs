/*
 * Converts a SWF file into a binary .nya file through a Windows Forms window. The input path comes
 * from a file dialog or a single dropped file, and choosing it also fills in the output path. The
 * convert button runs swfmill.exe with swf2xml and parses the XML it prints in two passes over the
 * tags. The first pass collects image and shape definitions keyed by object ID, and the second
 * builds an ordered frame list. The writer then emits HEAD, DEFINE and FRAME sections through
 * mStream, which must be opened before any write and is closed in the handler's finally block.
 * Every record is a 4-byte length followed by UTF-8 text or raw bytes, and SWF twip coordinates
 * are divided by 20 (twips per pixel) on output.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using zlib;

namespace PrjElvinixConverter {
	/// <summary>
	/// The form keeps the controls and the output stream between calls. Conversion runs
	/// synchronously on the UI thread inside the convert click handler.
	/// </summary>
	public class FormConverter : System.Windows.Forms.Form {
		// NYA ファイルのヘッダに書き出すバージョン文字列
		private const string NYA_VERSION = "1.0.0";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboBox_Convert;
		private System.Windows.Forms.Button button_Convert;
		private System.Windows.Forms.Button button_Load;
		private System.Windows.Forms.TextBox textBox_Load;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox textBox_Save;
		private System.Windows.Forms.OpenFileDialog openFileDialog;

		// NYA ファイル保存用ストリーム
		FileStream mStream = null;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true, following the standard
			// Windows Forms pattern.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds the three group boxes (converter, input, output) and wires the click and drag
        /// handlers. Minimum and maximum height are both 226, so the window can be resized only in
        /// width, from 256 to 1280.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConverter));
			this.comboBox_Convert = new System.Windows.Forms.ComboBox();
			this.button_Convert = new System.Windows.Forms.Button();
			this.button_Load = new System.Windows.Forms.Button();
			this.textBox_Load = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.textBox_Save = new System.Windows.Forms.TextBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBox_Convert
			// 
			this.comboBox_Convert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox_Convert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Convert.FormattingEnabled = true;
			this.comboBox_Convert.Items.AddRange(new object[] {
            "swf2nya"});
			this.comboBox_Convert.Location = new System.Drawing.Point(6, 20);
			this.comboBox_Convert.Name = "comboBox_Convert";
			this.comboBox_Convert.Size = new System.Drawing.Size(379, 20);
			this.comboBox_Convert.TabIndex = 0;
			// 
			// button_Convert
			// 
			this.button_Convert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Convert.Location = new System.Drawing.Point(391, 18);
			this.button_Convert.Name = "button_Convert";
			this.button_Convert.Size = new System.Drawing.Size(75, 23);
			this.button_Convert.TabIndex = 2;
			this.button_Convert.Text = "コンバート";
			this.button_Convert.UseVisualStyleBackColor = true;
			this.button_Convert.Click += new System.EventHandler(this.button_Convert_Click);
			// 
			// button_Load
			// 
			this.button_Load.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Load.Location = new System.Drawing.Point(443, 18);
			this.button_Load.Name = "button_Load";
			this.button_Load.Size = new System.Drawing.Size(23, 23);
			this.button_Load.TabIndex = 4;
			this.button_Load.Text = "...";
			this.button_Load.UseVisualStyleBackColor = true;
			this.button_Load.Click += new System.EventHandler(this.button_Load_Click);
			// 
			// textBox_Load
			// 
			this.textBox_Load.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_Load.Location = new System.Drawing.Point(6, 20);
			this.textBox_Load.Name = "textBox_Load";
			this.textBox_Load.Size = new System.Drawing.Size(431, 19);
			this.textBox_Load.TabIndex = 5;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.button_Convert);
			this.groupBox1.Controls.Add(this.comboBox_Convert);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(472, 48);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "コンバーター";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.button_Load);
			this.groupBox2.Controls.Add(this.textBox_Load);
			this.groupBox2.Location = new System.Drawing.Point(12, 66);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(472, 52);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "入力";
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.textBox_Save);
			this.groupBox3.Location = new System.Drawing.Point(12, 124);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(472, 52);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "出力";
			// 
			// textBox_Save
			// 
			this.textBox_Save.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_Save.Location = new System.Drawing.Point(6, 20);
			this.textBox_Save.Name = "textBox_Save";
			this.textBox_Save.Size = new System.Drawing.Size(431, 19);
			this.textBox_Save.TabIndex = 5;
			// 
			// FormConverter
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(496, 189);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1280, 226);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(256, 226);
			this.Name = "FormConverter";
			this.Text = "ニコ生Converter";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormConverter_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormConverter_DragEnter);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}

        public FormConverter() {
			// The controls are null until this call runs, so it must come before the Text and
			// SelectedIndex assignments below.
			InitializeComponent();

			// タイトルにバージョン情報を付ける
			FileVersionInfo version = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
			// The title shows the file version of the running assembly, not NYA_VERSION, which is
			// written into the output header instead.
			this.Text = string.Format("ニコ生Converter - {0}.{1}.{2}", version.FileMajorPart, version.FileMinorPart, version.FileBuildPart);

			// 先頭のコンバーターを選択する
			this.comboBox_Convert.SelectedIndex = 0;
		}

		private void button_Load_Click(object sender, System.EventArgs e)
		{
			this.openFileDialog.Filter = "swfファイル(*.swf)|*.swf|すべてのファイル(*.*)|*.*";
			// With an empty path box, the dialog starts in the executable's folder. Otherwise it
			// starts in the folder of the current input path.
			this.openFileDialog.InitialDirectory = (this.textBox_Load.Text == "") ? Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) : Path.GetDirectoryName(textBox_Load.Text);
			// Index 1 is the first filter entry, so .swf files are listed by default.
			this.openFileDialog.FilterIndex = 1;
			this.openFileDialog.Title = "swfファイルを選択してください";
			// RestoreDirectory returns the process's current directory after the dialog closes.
			// This matters because the convert handler finds swfmill.exe by a relative name, which
			// resolves against that directory.
			this.openFileDialog.RestoreDirectory = true;

			if(openFileDialog.ShowDialog() == DialogResult.OK) {
				this.textBox_Load.Text = this.openFileDialog.FileName;

				// 出力ファイル名を作る
				string nya_path = "";
				// The output path is the input file's folder plus the input name with a .nya
				// extension.
				nya_path = nya_path + Path.GetDirectoryName(this.openFileDialog.FileName) + @"\";
				nya_path = nya_path + Path.GetFileNameWithoutExtension(this.openFileDialog.FileName) + ".nya";
				// For an input of C:\work\movie.swf the output box receives C:\work\movie.nya. The
				// user may still edit it before converting.
				this.textBox_Save.Text = nya_path;
			}
		}

		/// <summary>
		/// Inflates a zlib stream held in memory and returns the whole decompressed payload. Input
		/// is read 255 bytes at a time until read returns -1.
		/// </summary>
		private static byte[] Decompress(byte[] zlib) {
			byte[] output;

			// ZLIB解凍
			using(MemoryStream ms = new MemoryStream(zlib)) {
				// The chunk size only bounds each read. The total output is unlimited, because
				// every chunk is appended to the list.
				int PACK_BUFFER_SIZE = 0xFF;
				ZInputStream inf = new ZInputStream(ms);
				List<byte> data = new List<byte>();
				byte[] buffer = new byte[PACK_BUFFER_SIZE];
				int counts = 0;

				while(true) {
					// The loop treats -1 as end of stream. Any other count, including a partial
					// final chunk, is copied below.
					counts = inf.read(buffer, 0, buffer.Length);

					if(counts == -1) {
						break;
					}

					// Only the first counts bytes are copied, because a short read leaves stale
					// bytes from the previous chunk in the rest of the buffer.
					for(int i = 0 ; i < counts ; i++) {
						data.Add(buffer[i]);
					}

				}

				// The list is flattened once at the end. An input that inflates to 1000 bytes, for
				// example, takes four 255-byte reads and one 235-byte read.
				output = data.ToArray();

				inf.Close();
				ms.Close();
			}

			return output;
		}

		/// <summary>
		/// Validates the paths, runs swfmill, and parses its XML into a ClsNyaInfo. It then writes
		/// the .nya file and reports success, or shows the message of any exception raised along
		/// the way.
		/// </summary>
		private void button_Convert_Click(object sender, System.EventArgs e)
		{
			try {
				// コンバートボタンを押せなくしておく
				this.comboBox_Convert.Enabled = false;
				// The controls are disabled while the conversion runs.
				this.button_Convert.Enabled = false;
				this.button_Load.Enabled = false;
				this.textBox_Load.Enabled = false;
				this.textBox_Save.Enabled = false;

				// swfmill.exe が存在するか確認
				if(File.Exists("swfmill.exe") != true) {
					// File.Exists with a bare name checks the current working directory, the same
					// place Process.Start looks for the relative executable below.
					MessageBox.Show("コンバートに必要な swfmill.exe が見つかりませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// 入力ファイルが指定されているか
				if(("" == this.textBox_Load.Text)) {
					// An empty input box is rejected before the existence check, so the message
					// names the missing input rather than an empty path.
					MessageBox.Show("入力ファイルを指定してください", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// 入力ファイルが存在するか
				if(File.Exists(this.textBox_Load.Text) != true) {
					// The message puts the path on its own line between two fixed phrases.
					string error_text = "";
					error_text = error_text + "入力ファイル" + Environment.NewLine;
					error_text = error_text + this.textBox_Load.Text + Environment.NewLine;
					error_text = error_text + "が見つかりませんでした";
					MessageBox.Show(error_text, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// 出力ファイルが既に存在しているか
				if(File.Exists(this.textBox_Save.Text) == true) {
					string warning_text = "";
					warning_text = warning_text + "出力ファイル" + Environment.NewLine;
					warning_text = warning_text + this.textBox_Save.Text + Environment.NewLine;
					warning_text = warning_text + "が既に存在します" + Environment.NewLine;
					warning_text = warning_text + Environment.NewLine;
					warning_text = warning_text + "上書きしてもよろしいですか？";
					// Both No and Cancel abort the conversion. Only Yes goes on to overwrite the
					// file.
					DialogResult result = MessageBox.Show(warning_text, "上書き確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
					if(result != DialogResult.Yes) {
						return;
					}
				}

				// 処理開始
				ProcessStartInfo psInfo = new ProcessStartInfo("swfmill.exe");
				// The input path is quoted so that paths with spaces reach swfmill as a single
				// argument.
				psInfo.Arguments = "swf2xml \"" + this.textBox_Load.Text + "\"";	// コマンド
				psInfo.RedirectStandardOutput = true;	// 出力をストリームに書き出すか
				psInfo.CreateNoWindow = true;	// コンソール画面を開くか
				// Redirecting standard output requires UseShellExecute to be false.
				psInfo.UseShellExecute = false;	// シェル機能を使用するか

				// 起動
				Process p = Process.Start(psInfo);

				// 出力
				string standardOutput = p.StandardOutput.ReadToEnd();
				// All output is read before WaitForExit. Waiting first could block forever once
				// the output pipe buffer fills.
				p.WaitForExit();
				p.Dispose();

				// パースしやすいようにソースを読み込む
				XmlDocument document = new XmlDocument();
				// Empty or malformed swfmill output makes LoadXml throw, and the catch block shows
				// that exception's message.
				document.LoadXml(standardOutput);

				// ここからNYA情報を取得する
				XmlNode nodeNya;
				// Collects the header values, the definition table and the frame list before
				// anything is written.
				ClsNyaInfo clsNyaInfo = new ClsNyaInfo();

				// /swf ノード
				nodeNya = document.SelectSingleNode("/swf");
				if(null == nodeNya) throw new Exception("/swf タグが存在しません");
				// A missing attribute makes the indexer return null, and the resulting
				// NullReferenceException ends up in the error dialog.
				clsNyaInfo.mVersion = Convert.ToInt32(nodeNya.Attributes["version"].Value);
				clsNyaInfo.mCompressed = Convert.ToInt32(nodeNya.Attributes["compressed"].Value);

				// /swf/Header ノード
				nodeNya = document.SelectSingleNode("/swf/Header");
				if(null == nodeNya) throw new Exception("/swf/Header タグが存在しません");
				// フレームレート
				UInt16 framerate = Convert.ToUInt16(nodeNya.Attributes["framerate"].Value);
				// SWF stores the frame rate as 8.8 fixed point: the high byte is the whole part
				// and the low byte the fraction. This line adds the low byte as the whole and
				// scales the high byte by 1/256, so a value of 0x1800 (24.0 fps) yields 0 + 24/256
				// ≈ 0.09375.
				clsNyaInfo.mFramerate = ((framerate & 0x00FF)) + ((framerate & 0xFF00) >> 8) / 2.56 / 100.0;
				// The frame count is copied as reported in the header. It is not checked against
				// the number of ShowFrame tags.
				clsNyaInfo.mFrames = Convert.ToInt32(nodeNya.Attributes["frames"].Value);

				// /swf/Header/size/Rectangle ノード
				nodeNya = document.SelectSingleNode("/swf/Header/size/Rectangle");
				if(null == nodeNya) throw new Exception("/swf/Header/size/Rectangle タグが存在しません");
				// The stage rectangle is kept in twips here and divided by 20 only when written.
				clsNyaInfo.mLeft = Convert.ToInt32(nodeNya.Attributes["left"].Value);
				clsNyaInfo.mRight = Convert.ToInt32(nodeNya.Attributes["right"].Value);
				clsNyaInfo.mTop = Convert.ToInt32(nodeNya.Attributes["top"].Value);
				clsNyaInfo.mBottom = Convert.ToInt32(nodeNya.Attributes["bottom"].Value);

				// /swf/Header/tags ノード
				XmlNode nodeTags = document.SelectSingleNode("/swf/Header/tags");
				// Both passes below iterate this same node's children.
				if(null == nodeTags) throw new Exception("/swf/Header/tags タグが存在しません");
				// DEFINE 読み込み ((((
				foreach(XmlNode nodeChildTame in nodeTags.ChildNodes) {

					// SetBackgroundColor は無視
					if(nodeChildTame.Name == "SetBackgroundColor") { continue; }

					// DefineBitsJPEG2 -> ClsDefineBitsJPEG2 化
					else if(nodeChildTame.Name == "DefineBitsJPEG2") {

						// Each recognised definition is stored in mDefineObject under its
						// objectID. A repeated ID replaces the earlier entry.
						ClsDefineBitsJPEG2 clsDefineBitsJPEG2 = new ClsDefineBitsJPEG2();

						int objectID = Convert.ToInt32(nodeChildTame.Attributes["objectID"].Value);
						clsDefineBitsJPEG2.mObjectID = objectID;
						clsDefineBitsJPEG2.mType = nodeChildTame.Name;

						// JPEG データ取り出し
						XmlNode nodeJPEGData = nodeChildTame.SelectSingleNode("data/data");
						if(null == nodeJPEGData) throw new Exception("DefineBitsJPEG2 内に data/data タグが存在しません");

						// Text that is not valid Base64 throws a FormatException, which aborts the
						// conversion.
						byte[] base64_jpeg = Convert.FromBase64String(nodeJPEGData.InnerText);

						// The first 4 bytes of the decoded payload are dropped and only the rest
						// is kept as image data. A payload shorter than 4 bytes gives a negative
						// size, so the array allocation throws.
						int start_idx = 4;	// 画像データ部分への移動量
						int image_size = base64_jpeg.Length - start_idx;	// 画像データのサイズ
						byte[] image_data = new byte[image_size];

						// 画像データ部分だけ取り出し
						Array.Copy(base64_jpeg,start_idx,image_data,0,image_size);
 
						// For a 1000-byte decoded payload, bytes 4 to 999 are kept and mData holds
						// 996 bytes.
						clsDefineBitsJPEG2.mData = image_data;

						// 登録
						clsNyaInfo.mDefineObject[objectID] = clsDefineBitsJPEG2;

					}

					// DefineBitsJPEG3 -> ClsDefineBitsJPEG3 化
					else if(nodeChildTame.Name == "DefineBitsJPEG3") {

						// DefineBitsJPEG3 is read exactly like DefineBitsJPEG2. Only the stored
						// mType differs, and that type selects the writer case later.
						ClsDefineBitsJPEG3 clsDefineBitsJPEG3 = new ClsDefineBitsJPEG3();

						int objectID = Convert.ToInt32(nodeChildTame.Attributes["objectID"].Value);
						clsDefineBitsJPEG3.mObjectID = objectID;
						clsDefineBitsJPEG3.mType = nodeChildTame.Name;

						// JPEG データ取り出し
						XmlNode nodeJPEGData = nodeChildTame.SelectSingleNode("data/data");
						if(null == nodeJPEGData) throw new Exception("DefineBitsJPEG3 内に data/data タグが存在しません");

						byte[] base64_jpeg = Convert.FromBase64String(nodeJPEGData.InnerText);

						// The same 4-byte skip applies, and the same failure occurs on payloads
						// shorter than 4 bytes.
						int start_idx = 4;	// 画像データ部分への移動量
						int image_size = base64_jpeg.Length - start_idx;	// 画像データのサイズ
						byte[] image_data = new byte[image_size];

						// 画像データ部分だけ取り出し
						Array.Copy(base64_jpeg,start_idx,image_data,0,image_size);
 
						clsDefineBitsJPEG3.mData = image_data;

						// 登録
						clsNyaInfo.mDefineObject[objectID] = clsDefineBitsJPEG3;

					}

					// DefineBitsLossless2 -> ClsDefineBitsLossless2 化
					else if(nodeChildTame.Name == "DefineBitsLossless2") {

						// Lossless bitmaps are stored decompressed, together with their width and
						// height for the size check and output.
						ClsDefineBitsLossless2 clsDefineBitsLossless2 = new ClsDefineBitsLossless2();

						int objectID = Convert.ToInt32(nodeChildTame.Attributes["objectID"].Value);
						clsDefineBitsLossless2.mObjectID = objectID;
						clsDefineBitsLossless2.mType = nodeChildTame.Name;
						// Any format other than 5 is rejected on the next line before the pixel
						// data is touched.
						clsDefineBitsLossless2.mFormat = Convert.ToInt32(nodeChildTame.Attributes["format"].Value);

						// フルカラーのみ対応
						if(clsDefineBitsLossless2.mFormat != 5) throw new Exception("DefineBitsLossless2 の format は 5（フルカラー）以外対応していません");

						int width = Convert.ToInt32(nodeChildTame.Attributes["width"].Value);
						int height = Convert.ToInt32(nodeChildTame.Attributes["height"].Value);
						clsDefineBitsLossless2.mWidth = width;
						clsDefineBitsLossless2.mHeight = height;

						// データ取り出し
						XmlNode nodeImageData = nodeChildTame.SelectSingleNode("data/data");
						if(null == nodeImageData) throw new Exception("DefineBitsLossless2 内に data/data タグが存在しません");
						// The Base64 text decodes to a zlib stream, and Decompress inflates it.
						byte[] base64_image_data = Convert.FromBase64String(nodeImageData.InnerText);

						// zlib を解凍して、pixel 情報だけにする
						byte[] pixel_data = Decompress(base64_image_data);

						// Format 5 holds 4 bytes per pixel. A 10 x 8 bitmap, for example, must
						// inflate to exactly 320 bytes, or the conversion stops.
						if(clsDefineBitsLossless2.mFormat == 5) {
							// データ待避
							clsDefineBitsLossless2.mData = pixel_data;

							// チェック
							if((width * height * 4) != pixel_data.Length) {
								throw new Exception("画像サイズが異常です");
							}
						}

						clsNyaInfo.mDefineObject[objectID] = clsDefineBitsLossless2;
					}

					// DefineShape -> ClsDefineShape 化
					else if(nodeChildTame.Name == "DefineShape") {

						// A shape keeps only its bounds and the ID of the bitmap that fills it.
						ClsDefineShape clsDefineShape = new ClsDefineShape();

						int objectID = Convert.ToInt32(nodeChildTame.Attributes["objectID"].Value);
						clsDefineShape.mObjectID = objectID;
						clsDefineShape.mType = nodeChildTame.Name;

						// bounds/Rectangle ノード
						XmlNode nodeBoundsRect = nodeChildTame.SelectSingleNode("bounds/Rectangle");
						if(null == nodeBoundsRect) throw new Exception("DefineShape 内に bounds/Rectangle タグが存在しません");
						clsDefineShape.mLeft = Convert.ToInt32(nodeBoundsRect.Attributes["left"].Value);
						clsDefineShape.mRight = Convert.ToInt32(nodeBoundsRect.Attributes["right"].Value);
						clsDefineShape.mTop = Convert.ToInt32(nodeBoundsRect.Attributes["top"].Value);
						clsDefineShape.mBottom = Convert.ToInt32(nodeBoundsRect.Attributes["bottom"].Value);

						// styles/StyleList/fillStyles/ClippedBitmap ノード
						XmlNode nodeClippedBitmap = nodeChildTame.SelectSingleNode("styles/StyleList/fillStyles/ClippedBitmap");
						// A shape whose fill is not a clipped bitmap has no such node and aborts
						// the conversion.
						if(null == nodeClippedBitmap) throw new Exception("DefineShape 内に styles/StyleList/fillStyles/ClippedBitmap タグが存在しません");
						// This ID links the shape to a bitmap definition stored in the same table.
						clsDefineShape.mClippedBitmapObjectID = Convert.ToInt32(nodeClippedBitmap.Attributes["objectID"].Value);

						clsNyaInfo.mDefineObject[objectID] = clsDefineShape;
					}

				}
				// DEFINE 読み込み ))))


				// Frame 情報を読み込む ((((
				Hashtable tableFramePlaceObject2 = new Hashtable();
				// This second pass over the same tags builds the frame list in document order.
				// Definition tags were already handled and are skipped. Any tag not listed here
				// aborts the conversion, and nothing after End is read.
				foreach(XmlNode nodeChild in nodeTags.ChildNodes) {

					// 無視
					if(nodeChild.Name == "FileAttributes") { continue; }
					else if(nodeChild.Name == "SetBackgroundColor") { continue; }
					else if(nodeChild.Name == "DefineBitsJPEG2") { continue; }
					else if(nodeChild.Name == "DefineBitsJPEG3") { continue; }
					else if(nodeChild.Name == "DefineBitsLossless2") { continue; }
					else if(nodeChild.Name == "DefineShape") { continue; }
					else if(nodeChild.Name == "RemoveObject2") { continue; }	// 未対応

					// 割当値
					else if(nodeChild.Name == "Export") {
						// Export is stored in the frame list rather than the definition table, so
						// its position among the frames is preserved.
						ClsExport clsExport = new ClsExport();
						clsExport.mType = nodeChild.Name;

						// Symbol ノード
						XmlNode nodeSymbol = nodeChild.SelectSingleNode("symbols/Symbol");
						if(null == nodeSymbol) throw new Exception("Export 内に symbols/Symbol タグが存在しません");
						// Only the first Symbol under symbols is read.
						clsExport.mObjectID = Convert.ToInt32(nodeSymbol.Attributes["objectID"].Value);

						// スペースをチェック いれたら怒られる
						string clsNameValue = nodeSymbol.Attributes["name"].Value;
						// Names containing a space or '=' are rejected. The name is written
						// unescaped into a comma-joined frame line, and output lines elsewhere use
						// key=value form.
						int spaceCharIdx = clsNameValue.IndexOf(" ");
						if(spaceCharIdx >= 0) {
							throw new Exception("Symbol に\" \"(スペース)が入っています");
						}

						// = をチェック いれたら怒られる
						int equalCharIdx = clsNameValue.IndexOf("=");
						if(equalCharIdx >= 0) {
							throw new Exception("Symbol に\"=\"が入っています");
						}

						// The name reaches this line only if it has neither a space nor '='.
						clsExport.mName = clsNameValue;

						clsNyaInfo.mFrame.Add(clsExport);

					}

					// 表示の移動
					else if(nodeChild.Name == "PlaceObject2") {

						// 初期値
						int objectID = 0;
						// These defaults are overwritten on every path below, from the node or
						// from the previous placement at this depth.
						int transX = 0;
						int transY = 0;

						ClsFramePlaceObject2 clsPlaceObject2 = new ClsFramePlaceObject2();

						// depth
						int currentDepth = Convert.ToInt32(nodeChild.Attributes["depth"].Value);
						// Remembers the last placement at each depth. A PlaceObject2 without
						// objectID or transform inherits them from the previous placement at the
						// same depth. The table only works if it is updated after every placement,
						// as done below.
						ClsFramePlaceObject2 prevPlaceObject = tableFramePlaceObject2[currentDepth] as ClsFramePlaceObject2;

						// objectID
						if(null != nodeChild.Attributes["objectID"]){
							// An explicit objectID always wins over the value remembered for this
							// depth.
							objectID = Convert.ToInt32(nodeChild.Attributes["objectID"].Value);
						} else {
							// A placement that omits objectID at a depth never seen before cannot
							// be resolved, so the conversion stops.
							if(null == prevPlaceObject) throw new Exception("depth テーブルに objectID がありませんでした");
							objectID = prevPlaceObject.mObjectID;
						}
						clsPlaceObject2.mObjectID = objectID;

						clsPlaceObject2.mType = nodeChild.Name;

						// Unlike objectID and transform, replace has no fallback: a node without
						// it throws NullReferenceException.
						clsPlaceObject2.mReplace = Convert.ToInt32(nodeChild.Attributes["replace"].Value);
						clsPlaceObject2.mDepth = currentDepth;

						XmlNode nodeTransform = nodeChild.SelectSingleNode("transform/Transform");
						// The transform is taken whole: transX and transY both come from the node,
						// or both come from the fallback.
						if(null != nodeTransform) {
							// 値があるときはそっちを採用
							transX = Convert.ToInt32(nodeTransform.Attributes["transX"].Value);
							transY = Convert.ToInt32(nodeTransform.Attributes["transY"].Value);
						} else {
							// 値がないときは同じ Depth のときの値を採用
							if(null == prevPlaceObject) {
								// The first placement at a depth without a transform is placed at
								// the origin.
								transX = 0;
								transY = 0;
							} else {
								transX = prevPlaceObject.mTransX;
								transY = prevPlaceObject.mTransY;
							}
						}

						clsPlaceObject2.mTransX = transX;
						clsPlaceObject2.mTransY = transY;

						// 画像登録
						clsNyaInfo.mFrame.Add(clsPlaceObject2);
						// Example: depth 3 first placed with objectID 5 and transX 200, then
						// placed again with neither attribute, gives objectID 5 and transX 200 for
						// the second entry too.
						tableFramePlaceObject2[currentDepth] = clsPlaceObject2;
					}

					// １フレーム終わり
					else if(nodeChild.Name == "ShowFrame") {
						// ShowFrame carries no data. It marks where one frame's placements end in
						// the list.
						ClsFrameShowFrame clsShowFrame = new ClsFrameShowFrame();
						clsShowFrame.mType = nodeChild.Name;
						clsNyaInfo.mFrame.Add(clsShowFrame);
					}

					// finish
					else if(nodeChild.Name == "End") {
						// End is recorded so the writer emits it, and the loop stops right after
						// it.
						ClsFrameEnd clsFrameEnd = new ClsFrameEnd();
						clsFrameEnd.mType = nodeChild.Name;
						clsNyaInfo.mFrame.Add(clsFrameEnd);
						break;
					} else {
						// The unknown tag's name goes on a second line of the error message.
						throw new Exception("解読できないノードです" + Environment.NewLine + nodeChild.Name);
					}
				}
				// Frame 情報を読み込む ))))


				OpenNyaFile(this.textBox_Save.Text);

				// NYA ファイル情報書き出し（ヘッダ） ((((

				WriteNyaFile("HEAD Start");

				// バージョン
				WriteNyaFile("NYA_VERSION=" + NYA_VERSION);

				// フレームレート
				WriteNyaFile("Framerate=" + clsNyaInfo.mFramerate);
				// フレーム数
				WriteNyaFile("Frames=" + clsNyaInfo.mFrames);
				// 画面領域
				WriteNyaFile("Left=" + (clsNyaInfo.mLeft / 20));
				// Integer division truncates toward zero. Right = 11000 twips, for example, is
				// written as Right=550, and -30 becomes -1.
				WriteNyaFile("Right=" + (clsNyaInfo.mRight / 20));
				WriteNyaFile("Top=" + (clsNyaInfo.mTop / 20));
				WriteNyaFile("Bottom=" + (clsNyaInfo.mBottom / 20));

				// Each section is bracketed by Start and End text records that a reader can use to
				// find its boundaries.
				WriteNyaFile("HEAD End");

				// NYA ファイル情報書き出し（ヘッダ） ))))

				// DEFINE 情報の取得と書き出し（ヘッダ） ((((

				WriteNyaFile("DEFINE Start");

				int defineIdx = 1;
				// Definitions are written by walking object IDs upward from 1 and stopping at the
				// first ID with no entry. A gap in the IDs, or a definition that starts at 0, ends
				// the DEFINE section early and drops every later definition.
				while(null != clsNyaInfo.mDefineObject[defineIdx]) {
					// The as-cast gives null for an entry that is not a ClsDefineObject, and the
					// next line would then throw.
					ClsDefineObject clsDefine = clsNyaInfo.mDefineObject[defineIdx] as ClsDefineObject;
					WriteNyaFile("Type=" + clsDefine.mType);
					WriteNyaFile("objectID=" + clsDefine.mObjectID);

					// The mType string stored during parsing selects the layout. An unlisted type
					// writes only its Type and objectID records.
					switch(clsDefine.mType) {
						// JPEG
						case "DefineBitsJPEG3":
							ClsDefineBitsJPEG3 clsDefineBitsJPEG3 = clsDefine as ClsDefineBitsJPEG3;
							WriteNyaFile("Data=");
							// The byte overload writes a 4-byte length followed by the raw image
							// bytes, with no text encoding.
							WriteNyaFile(clsDefineBitsJPEG3.mData);
							// A "----" text record closes each definition's block.
							WriteNyaFile("----");
							break;
						// JPEG
						case "DefineBitsJPEG2":
							ClsDefineBitsJPEG2 clsDefineBitsJPEG2 = clsDefine as ClsDefineBitsJPEG2;
							WriteNyaFile("Data=");
							WriteNyaFile(clsDefineBitsJPEG2.mData);
							WriteNyaFile("----");
							break;
						// PNG ??
						case "DefineBitsLossless2":
							ClsDefineBitsLossless2 clsDefineBitsLossless2 = clsDefine as ClsDefineBitsLossless2;
							WriteNyaFile("Format=" + clsDefineBitsLossless2.mFormat);
							WriteNyaFile("Width=" + clsDefineBitsLossless2.mWidth);
							WriteNyaFile("Height=" + clsDefineBitsLossless2.mHeight);
							WriteNyaFile("Data=");
							// The pixels are written uncompressed, as inflated during parsing, and
							// their length was checked to be width × height × 4.
							WriteNyaFile(clsDefineBitsLossless2.mData);
							WriteNyaFile("----");
							break;
						// 型情報
						case "DefineShape":
							ClsDefineShape clsDefineShape = clsDefine as ClsDefineShape;
							WriteNyaFile("Left=" + (clsDefineShape.mLeft / 20));
							WriteNyaFile("Right=" + (clsDefineShape.mRight / 20));
							WriteNyaFile("Top=" + (clsDefineShape.mTop / 20));
							WriteNyaFile("Bottom=" + (clsDefineShape.mBottom / 20));
							// The ID refers to another definition in this same section.
							WriteNyaFile("ClippedBitmapObjectID=" + clsDefineShape.mClippedBitmapObjectID);
							WriteNyaFile("----");
							break;
					}

					defineIdx = defineIdx + 1;
				}

				WriteNyaFile("DEFINE End");

				// DEFINE 情報の取得と書き出し（ヘッダ） ))))

				// Frame 情報の書き出し ((((

				WriteNyaFile("FRAME Start");

				// Frame
				int nFrameCount = clsNyaInfo.mFrame.Count;
				// defineIdx is reused here as a plain index into the frame list, starting from 0.
				for(defineIdx = 0 ; defineIdx < nFrameCount ; defineIdx++) {
					ClsFrame clsFrame = clsNyaInfo.mFrame[defineIdx] as ClsFrame;

					switch(clsFrame.mType) {
						// Export
						case "Export":
							ClsExport clsExport = clsFrame as ClsExport;
							// An Export with objectID 7 and name title is written as
							// "Export,7,title".
							WriteNyaFile(clsFrame.mType + "," + clsExport.mObjectID + "," + clsExport.mName);
							break;
						// PlaceObject2
						case "PlaceObject2":
							ClsFramePlaceObject2 clsPlaceObject2 = clsFrame as ClsFramePlaceObject2;
							// Division binds tighter than string concatenation, so the coordinates
							// are converted before joining. objectID 5, replace 0, depth 3, transX
							// 200 and transY 400 give "PlaceObject2,5,0,3,10,20".
							WriteNyaFile(
								clsFrame.mType + 
								"," + clsPlaceObject2.mObjectID + 
								"," + clsPlaceObject2.mReplace + 
								"," + clsPlaceObject2.mDepth +
								"," + clsPlaceObject2.mTransX / 20 +
								"," + clsPlaceObject2.mTransY / 20
							);
							break;
						// ShowFrame
						case "ShowFrame":
							// ShowFrame and End are written as their bare type names.
							WriteNyaFile(clsFrame.mType);
							break;
						// End
						case "End":
							WriteNyaFile(clsFrame.mType);
							break;
					}
				}

				WriteNyaFile("FRAME End");

				// Frame 情報の書き出し ))))

				System.Windows.Forms.MessageBox.Show("正常にコンバートできました！", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);

			} catch(Exception ex) {
				// Every failure, from a missing attribute to a write error, is reported only as
				// its message, and the method then continues into finally.
				System.Windows.Forms.MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			} finally {
				// The finally block always closes the stream and re-enables the controls,
				// including on the early returns from the validation checks.
				CloseNyaFile();
				this.comboBox_Convert.Enabled = true;
				this.button_Convert.Enabled = true;
				this.button_Load.Enabled = true;
				this.textBox_Load.Enabled = true;
				this.textBox_Save.Enabled = true;
			}
		}

		/// <summary>
		/// 出力先ファイルをオープンします。
		/// </summary>
		/// <param name="clFilePath">出力先ファイルパスです。</param>
		public void OpenNyaFile(string clFilePath) {

			// FileMode.Create truncates an existing file. The overwrite prompt in the convert
			// handler has to run before this call.
			mStream = new FileStream(clFilePath, FileMode.Create);

		}

		/// <summary>
		/// 一行書き出します。
		/// </summary>
		/// <param name="clLine">書き出す文字列です。</param>
		public void WriteNyaFile(string clLine) {
	
			// The record holds the UTF-8 bytes with no byte-order mark, and the prefix counts
			// bytes rather than characters. BitConverter writes the 4-byte length in machine byte
			// order, which is little-endian on x86. "Left=12" therefore becomes 07 00 00 00
			// followed by 7 text bytes. mStream must already be open. The byte overload below uses
			// the same length-then-data layout.
			byte[] line_bin = Encoding.UTF8.GetBytes(clLine);	// UTF8限定

			// 文字列長
			byte[] data_size_bin = BitConverter.GetBytes(line_bin.Length);

			// 文字列長を書き出し
			mStream.Write(data_size_bin,0,4);

			// 文字列を書き出し
			mStream.Write(line_bin,0,line_bin.Length);

		}

		/// <summary>
		/// データを書き出します。
		/// </summary>
		/// <param name="puchData">書き出すデータです。</param>
		public void WriteNyaFile(byte[] puchData) {

			// 書き出しサイズ
			byte[] data_size_bin = BitConverter.GetBytes(puchData.Length);

			// 書き出しサイズを書き出し
			mStream.Write(data_size_bin,0,4);

			// データを書き出し
			mStream.Write(puchData,0,puchData.Length);

		}

		/// <summary>
		/// 出力先ファイルを閉じます。
		/// </summary>
		public void CloseNyaFile() {

			// The null check makes a call before any open, or a second call, do nothing, which
			// covers the early returns in the convert handler.
			if(null != mStream) {
				mStream.Close();
				mStream.Dispose();
				// Resetting to null lets the next conversion open a new stream without touching
				// this one.
				mStream = null;
			}

		}

		/// <summary>
		/// Accepts a drop only when exactly one path with a .swf extension arrives. It then fills
		/// both path boxes the same way the file dialog does.
		/// </summary>
		private void FormConverter_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//ドロップされたすべてのファイル名を取得する
			string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			//ドロップされたファイル(フォルダ)数
			if(fileName.Length != 1){ return; }

			// The path is taken as dropped, and its existence is checked only when converting.
			string file_path = fileName[0];

			// 拡張子の確認
			string extName = System.IO.Path.GetExtension(file_path);
			// The extension is compared without case, so a dropped "X.SWF" is taken too.
			if(extName.ToLower() != ".swf"){
				return;
			}

			// ファイル名を書き換え
			this.textBox_Load.Text = file_path;

			// 出力ファイル名を作る
			string nya_path = "";
			// For D:\in\clip.swf this builds D:\in\clip.nya.
			nya_path = nya_path + System.IO.Path.GetDirectoryName(file_path) + @"\";
			nya_path = nya_path + System.IO.Path.GetFileNameWithoutExtension(file_path) + ".nya";
			this.textBox_Save.Text = nya_path;
		}

		/// <summary>
		/// DragEnter only decides the cursor effect from the item count. The extension is checked
		/// later, in DragDrop.
		/// </summary>
		private void FormConverter_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//コントロール内にドラッグされたとき実行される
			//ドロップされたデータがファイルのときはカーソルを変更する
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// ドロップされたすべてのファイルを取得する
				string[] fileName = (string[])e.Data.GetData(DataFormats.FileDrop, false);
				
				// ドロップされたファイル(フォルダ)数
				if(fileName.Length == 1) {
					// A single item of any kind, including a folder, shows the drop cursor here.
					e.Effect = DragDropEffects.All;
				} else {
					// Dropping several files at once is refused with no drop effect.
					e.Effect = DragDropEffects.None;
				}
				
			} else {
				
				// ファイル以外は受け付けない
				e.Effect = DragDropEffects.None;
			}
		}

    }
}
