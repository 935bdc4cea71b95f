/*
 * Models one "/nya" animation command for a property grid. The constructor parses a space-split
 * line into X, Y, a file path, a loop flag and up to four attachment strings. Each property setter
 * stores its value and re-runs ChkEnable, which tells FormBase.button_OK_CallBack whether OK may
 * be pressed. GetLine writes the values back as one command line. The attribute, converter and
 * descriptor types above the class make the grid show the name given by
 * PropertyDisplayNameAttribute instead of the member name, and ClsComText, ClsComTime and
 * ClsSetChat use the same converter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
    /// <summary>
    /// Allowed on properties only; the wrapping descriptor below looks it up by type, so a property
    /// without it keeps its ordinary display name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class PropertyDisplayNameAttribute : Attribute
    {
        private string myPropertyDisplayName;
        public PropertyDisplayNameAttribute(string name)
        {
            myPropertyDisplayName = name;
        }
        public string PropertyDisplayName
        {
            get
            {
                return myPropertyDisplayName;
            }
        }
    }
    /// <summary>
    /// Set on a class through TypeConverterAttribute, so the property grid takes that class's
    /// property list from GetProperties here; returning true from GetPropertiesSupported is what
    /// makes the grid call GetProperties.
    /// </summary>
    public class PropertyDisplayConverter : TypeConverter
    {

        public PropertyDisplayConverter()
        { }


        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object instance, Attribute[] filters)
        {
            // Passing null starts the collection empty, so it holds only the wrapped descriptors
            // added below.
            PropertyDescriptorCollection newprops = new PropertyDescriptorCollection(null);

            //親クラスのプロパティをベースに、設定した属性を持つPropertyDescriptorに置き換える
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(instance, filters, true);
            // Each original descriptor is wrapped one for one, keeping order and count; a class
            // with no public properties gives an empty collection.
            foreach (PropertyDescriptor prop in props)
            { newprops.Add(new PropertyDisplayPropertyDescriptor(prop)); }

            return newprops;
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
    /// <summary>
    /// PropertyDisplayNameAttribute の名前を表示名とするプロパティ記述子
    /// 表示名以外は元の記述子にそのまま任せる
    /// </summary>
    public class PropertyDisplayPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Every member except DisplayName forwards to this descriptor, so reads and writes still
        /// go through the real property setters, including their ChkEnable calls.
        /// </summary>
        private PropertyDescriptor oneProperty;

        /// <summary>
        /// base(desc) copies the name and attributes, so the Description and Editor attributes
        /// still reach the grid.
        /// </summary>
        public PropertyDisplayPropertyDescriptor(PropertyDescriptor desc)
            : base(desc)
        {
            oneProperty = desc;
        }

        public override string DisplayName
        {
            get
            {
                //属性があればその名前、なければ元の表示名
                PropertyDisplayNameAttribute attrib =
                    (PropertyDisplayNameAttribute)oneProperty.Attributes[typeof(PropertyDisplayNameAttribute)];
                // Example: mX carries Ｘ座標, so its grid row reads Ｘ座標 rather than mX.
                if (attrib != null)
                    return attrib.PropertyDisplayName;
                return oneProperty.DisplayName;
            }
        }

        public override bool CanResetValue(object component) { return oneProperty.CanResetValue(component); }
        public override Type ComponentType { get { return oneProperty.ComponentType; } }
        public override object GetValue(object component) { return oneProperty.GetValue(component); }
        public override bool IsReadOnly { get { return oneProperty.IsReadOnly; } }
        public override Type PropertyType { get { return oneProperty.PropertyType; } }
        public override void ResetValue(object component) { oneProperty.ResetValue(component); }
        public override void SetValue(object component, object value) { oneProperty.SetValue(component, value); }
        public override bool ShouldSerializeValue(object component) { return oneProperty.ShouldSerializeValue(component); }
    }
    [TypeConverter(typeof(PropertyDisplayConverter))]
    class ClsComNya : ClsBase
    {
        /// <summary>
        /// Defaults are set first, so a null line or one failing the token-count or command check
        /// leaves a usable object (X and Y "0", empty strings, loop false); those early returns
        /// skip ChkEnable, leaving the OK button as it was.
        /// </summary>
        public ClsComNya(string clLine)
        {
            this.mDataFilePath = "";
            this.mDataX = "0";
            this.mDataY = "0";
            this.mDataAttach1 = "";
            this.mDataAttach2 = "";
            this.mDataAttach3 = "";
            this.mDataAttach4 = "";


            if (clLine == null)
                return;



            ArrayList ar_StrSp = null;
            String[] sa_Line = PrjElvinixEffect.ClsTool.SplitSpace(clLine, ref ar_StrSp);

            // Command, X, Y and path are required; loop and up to four attachments follow in fixed
            // order. Example: "/nya 10 20 a.nya 1" has five tokens, so loop is read and all
            // attachments stay empty.
            if (sa_Line.Length < 4 || sa_Line.Length > 9)
                return;

            // Lowercasing makes the command match case-insensitive, so "/NYA" is accepted too.
            sa_Line[0] = sa_Line[0].ToLower();

            if (sa_Line[0] != "/nya")
                return;

            this.mDataX = sa_Line[1];
            this.mDataY = sa_Line[2];
            this.mDataFilePath = sa_Line[3];
            if (sa_Line.Length >= 5)
                this.mDataLoop = (sa_Line[4] == "1");
            if (sa_Line.Length >= 6)
                this.mDataAttach1 = sa_Line[5];
            if (sa_Line.Length >= 7)
                this.mDataAttach2 = sa_Line[6];
            if (sa_Line.Length >= 8)
                this.mDataAttach3 = sa_Line[7];
            if (sa_Line.Length >= 9)
                this.mDataAttach4 = sa_Line[8];

            // Runs only after a successful parse, setting OK from the loaded values.
            ChkEnable();
        }
        string mDataFilePath;
        string mDataX;
        string mDataY;
        bool mDataLoop;
        string mDataAttach1;
        string mDataAttach2;
        string mDataAttach3;
        string mDataAttach4;

        /// <summary>
        /// Checks run in order and the first failure disables OK. OK is enabled only when X and Y
        /// pass ChkDataX and ChkDataY and the path names an existing file ending in ".nya".
        /// </summary>
        public void ChkEnable()
        {
            // A true result from ChkDataX is treated as invalid here, and the first failing check
            // returns before later checks run.
            if (ChkDataX(mDataX))
            {
                FormBase.button_OK_CallBack(false);
                return;
            }

            if (ChkDataY(mDataY))
            {
                FormBase.button_OK_CallBack(false);
                return;
            }

            // Existence is checked before the extension, so a missing file disables OK even when
            // its name ends in .nya.
            if (ClsTool.FileExists(mDataFilePath) == false)
            {
                FormBase.button_OK_CallBack(false);
                return;
            }


            string extension = System.IO.Path.GetExtension(mDataFilePath);
            // Lowercased so ".NYA" passes; a path with no extension gives an empty string, which
            // fails the comparison.
            extension = extension.ToLower();
            if (extension != ".nya")
            {
                FormBase.button_OK_CallBack(false);
                return;
            }

            //色々と突っ込みたくなるけどスルー
            FormBase.button_OK_CallBack(true);
        }
        /// <summary>
        /// Writes all nine tokens in the order the constructor reads them, even when attachments
        /// are empty. Example: X "10", Y "20", path a.nya, loop true and no attachments give /nya
        /// 10 20 "a.nya" 1 "" "" "" "". Path and attachments are quoted; X and Y are not.
        /// </summary>
        public string GetLine()
        {
            string cl_line = "";
            cl_line += "/nya ";
            cl_line += mX + " ";
            cl_line += mY + " ";
            cl_line += "\"" + this.mFilePath + "\" ";
            // Convert.ToInt32 on a bool gives 1 or 0, the form the constructor maps back by
            // comparing with "1".
            cl_line += System.Convert.ToInt32(this.mLoop) + " ";
            cl_line += "\"" + this.mAttach1 + "\" ";
            cl_line += "\"" + this.mAttach2 + "\" ";
            cl_line += "\"" + this.mAttach3 + "\" ";
            cl_line += "\"" + this.mAttach4 + "\"";

            return cl_line;
        }

        /// <summary>
        /// Coordinates are kept as strings so any typed text can be held; ChkEnable decides whether
        /// it is usable.
        /// </summary>
        [Description("アニメの左上のＸ座標を入力してください")]
        [PropertyDisplayName("Ｘ座標")]
        public string mX
        {
            get
            {
                return this.mDataX;
            }
            set
            {
                this.mDataX = value;
                ChkEnable();
            }
        }


        [Description("アニメの左上のＹ座標を入力してください")]
        [PropertyDisplayName("Ｙ座標")]
        public string mY
        {
            get
            {
                return this.mDataY;
            }
            set
            {
                this.mDataY = value;
                ChkEnable();
            }
        }

        /// <summary>
        /// FileNameEditor adds a browse button whose file dialog puts the chosen path here, after
        /// which the setter rechecks it.
        /// </summary>
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        [Description("nya ファイルのパスを入力してください")]
        [PropertyDisplayName("nya ファイルパス")]
        public string mFilePath
        {
            get
            {
                return this.mDataFilePath;
            }
            set
            {
                this.mDataFilePath = value;
                ChkEnable();
            }
        }

        [Description("ループする場合は true にしてください")]
        [PropertyDisplayName("ループ")]
        public bool mLoop
        {
            get
            {
                return this.mDataLoop;
            }
            set
            {
                this.mDataLoop = value;
                ChkEnable();
            }
        }

        /// <summary>
        /// ChkEnable does not examine attachment text; the setter still re-runs it, so OK reflects
        /// the other fields after each edit.
        /// </summary>
        [PropertyDisplayName("アタッチ情報１")]
        [Description("アタッチ情報を記述してください\r\nシンボル=(種別)データ\r\n例）thumbnail=(net)http://icons.example/usericon/12/123456.jpg\r\n例）thumbnail=(file)C:\\sample\\123456.jpg\r\n例）username=(text,name:ＭＳ ゴシック,size:32,color:Black,sizemode:normal)sampleuser")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string mAttach1
        {
            get
            {
                return this.mDataAttach1;
            }
            set
            {
                this.mDataAttach1 = value;
                ChkEnable();
            }
        }
        [PropertyDisplayName("アタッチ情報２")]
        [Description("アタッチ情報を記述してください\r\nシンボル=(種別)データ\r\n例）thumbnail=(net)http://icons.example/usericon/12/123456.jpg\r\n例）thumbnail=(file)C:\\sample\\123456.jpg\r\n例）username=(text,name:ＭＳ ゴシック,size:32,color:Black,sizemode:normal)sampleuser")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string mAttach2
        {
            get
            {
                return this.mDataAttach2;
            }
            set
            {
                this.mDataAttach2 = value;
                ChkEnable();
            }
        }
        [PropertyDisplayName("アタッチ情報３")]
        [Description("アタッチ情報を記述してください\r\nシンボル=(種別)データ\r\n例）thumbnail=(net)http://icons.example/usericon/12/123456.jpg\r\n例）thumbnail=(file)C:\\sample\\123456.jpg\r\n例）username=(text,name:ＭＳ ゴシック,size:32,color:Black,sizemode:normal)sampleuser")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string mAttach3
        {
            get
            {
                return this.mDataAttach3;
            }
            set
            {
                this.mDataAttach3 = value;
                ChkEnable();
            }
        }
        [PropertyDisplayName("アタッチ情報４")]
        [Description("アタッチ情報を記述してください\r\nシンボル=(種別)データ\r\n例）thumbnail=(net)http://icons.example/usericon/12/123456.jpg\r\n例）thumbnail=(file)C:\\sample\\123456.jpg\r\n例）username=(text,name:ＭＳ ゴシック,size:32,color:Black,sizemode:normal)sampleuser")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string mAttach4
        {
            get
            {
                return this.mDataAttach4;
            }
            set
            {
                this.mDataAttach4 = value;
                ChkEnable();
            }
        }
    }
}
