/*
 * Holds the application-wide settings as one serializable singleton: UI language, output encoding,
 * tray and balloon behaviour, operation recording, partial-class output, the database access
 * setting and the code generation options. The static constructor loads the instance from isolated
 * storage once, before Current is first read. It falls back to a fresh instance when loading fails
 * or yields nothing. Callers change settings through the properties on Current and call Save to
 * persist the whole object. Encoding turns the stored CodeEncode choice into a
 * System.Text.Encoding for writing generated files.
 */
namespace Fairy.Configuration
{
    using System;
    using System.Text;
    using System.Globalization;

    using Valleza;
    using Valleza.Data;
    using Valleza.ExceptionManagement;
    using Fairy.Configuration.Option;
    using Fairy.Configuration.Generate;

    /// <summary>
    /// fairy 上下文件生成器类。
    /// </summary>
    [Serializable]
    public sealed class FairyContext
    {
        #region Private Vars

        /// <summary>
        /// These field initializers set the first-run defaults, and Reset writes back the same
        /// values, so a changed default has to be changed in both places.
        /// </summary>
        private string pUILanguage = CultureInfo.CurrentCulture.Name;
        private CodeEncode codeEncode = CodeEncode.GB2312;
        private bool overSaveFile = false;
        private bool showTray = true;
        private bool minToTray = true;
        private bool closeToMin = true;
        private bool recorderOperation = false;
        private string recorderFile = string.Empty;
        private bool showBalloon = true;
        private bool showPartial = true;
        /// <summary>
        /// Name of the isolated-storage file that the static constructor reads and Save writes; it
        /// is assigned in the static constructor.
        /// </summary>
        private static readonly string environmentFile;

        /// <summary>
        /// Serialized with the rest of the object, so the database setting survives restarts
        /// through Save; Reset leaves it as it is.
        /// </summary>
        private DBAccessSetting dbSetting;
        /// <summary>
        /// Exposed read-only through CodeOption; the static constructor makes sure it is non-null
        /// after loading, including for stored data saved without it.
        /// </summary>
        private IGenerateOption codeOption;

        [NonSerialized]
        private static readonly FairyContext instance;

        #endregion

        #region Public Properties

        /// <summary>
        /// 获得/设置 界面语言是哪种语言。
        /// </summary>
        public string UILanguage
        {
            get { return this.pUILanguage; }
            set { this.pUILanguage = value; }
        }

        /// <summary>
        /// 设置/获得 生成文件编码。
        /// </summary>
        public CodeEncode Encode
        {
            get { return this.codeEncode; }
            set { this.codeEncode = value; }
        }

        /// <summary>
        /// 表示是否覆盖已经存在的文件。
        /// </summary>
        public bool OverSaveFile
        {
            get { return this.overSaveFile; }
            set { this.overSaveFile = value; }
        }

        /// <summary>
        /// 是否显示托盘区。
        /// </summary>
        public bool ShowTray
        {
            get { return this.showTray; }
            set { this.showTray = value; }
        }

        /// <summary>
        /// 是否 最小化到托盘
        /// </summary>
        public bool MinToTray
        {
            get { return this.minToTray; }
            set { this.minToTray = value; }
        }

        /// <summary>
        /// 是否 关闭最小化
        /// </summary>
        public bool CloseToMin
        {
            get { return this.closeToMin; }
            set { this.closeToMin = value; }
        }

        /// <summary>
        /// 是否 记录操作
        /// </summary>
        public bool RecorderOperation
        {
            get { return this.recorderOperation; }
            set { this.recorderOperation = value; }
        }

        /// <summary>
        /// 记录操作文件
        /// </summary>
        public string RecorderFile
        {
            get { return this.recorderFile; }
            set { this.recorderFile = value; }
        }

        /// <summary>
        /// 是否气泡显示.
        /// </summary>
        public bool ShowBalloon
        {
            get { return this.showBalloon; }
            set { this.showBalloon = value; }
        }

        /// <summary>
        /// 是否显示 partial
        /// </summary>
        public bool ShowPartial
        {
            get { return this.showPartial; }
            set { this.showPartial = value; }
        }

        /// <summary>
        /// 得到/设置 环境配置 DBAccessSetting
        /// </summary>
        public DBAccessSetting DBAccessSetting
        {
            get
            {
                return this.dbSetting;
            }
            set
            {
                this.dbSetting = value;
            }
        }

        /// <summary>
        /// 获取当前字符编码。
        /// <list type="table">
        /// <listheader>类型 </listheader>
        /// <item>Default </item>
        /// <item>UTF7     </item>
        /// <item>UTF8     </item>
        /// <item>UTF32    </item>
        /// <item>GB2312   </item>
        /// <item>Unicode  </item>
        /// </list>
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                // Each known CodeEncode maps to one encoding. GB2312, the default choice, is
                // looked up by name from the system encodings, and any value outside the enum
                // falls back to Encoding.Default.
                Encoding result = Encoding.Default;

                switch (this.codeEncode)
                {
                    case CodeEncode.Default:
                        result = Encoding.Default;
                        break;
                    case CodeEncode.GB2312:
                        result = Encoding.GetEncoding("GB2312");
                        break;
                    case CodeEncode.UTF32:
                        result = Encoding.UTF32;
                        break;
                    case CodeEncode.UTF8:
                        result = Encoding.UTF8;
                        break;
                    case CodeEncode.UTF7:
                        result = Encoding.UTF7;
                        break;
                    case CodeEncode.Unicode:
                        result = Encoding.Unicode;
                        break;
                    default:
                        result = Encoding.Default;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// 得到当前的代码生成配置信息。
        /// </summary>
        public IGenerateOption CodeOption
        {
            get { return this.codeOption; }
        }

        /// <summary>
        /// 获得 Fairy.Configuration.FairyContext 单实例对象。
        /// </summary>
        public static FairyContext Current
        {
            // Not null once the static constructor has finished, because it substitutes a new
            // instance when loading produced none.
            get { return instance; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 初始化 FairyContext 类的新实例
        /// </summary>
        FairyContext() { }

        /// <summary>
        /// 初始化 FairyContext 类的静态成员。
        /// </summary>
        static FairyContext()
        {
            // The file name must be set before the load below, and Save later writes to the same
            // name.
            environmentFile = "Environment.dat";

            try
            {
                // Because of the as cast, a stored object of another type yields null instead of
                // throwing. A load exception is published and swallowed, so a missing or
                // unreadable file leaves instance null for the fallback below.
                instance = LgbIsolatedStorage.Load(environmentFile) as FairyContext;
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }

            if (instance == null)
            {
                instance = new FairyContext();
            }

            // A deserialized instance keeps whatever codeOption it was saved with. If that was
            // null, default generation options are supplied so CodeOption can be dereferenced
            // directly, as the GenerateBatch constructor does.
            if (instance.codeOption == null)
            {
                instance.codeOption = new GenerateOption();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 保存当前配置到文件中。
        /// </summary>
        public void Save()
        {
            // The object written is the one held in instance, which is also what Current returns,
            // under the file name set in the static constructor.
            LgbIsolatedStorage.Save(environmentFile, instance);
        }

        /// <summary>
        /// 回复设置到开始状态.
        /// </summary>
        public void Reset()
        {
            // Restores the same defaults as the field initializers; the database setting and the
            // code options are not changed.
            this.pUILanguage = CultureInfo.CurrentCulture.Name;
            this.codeEncode = CodeEncode.GB2312;
            this.overSaveFile = false;
            this.showTray = true;
            this.minToTray = true;
            this.closeToMin = true;
            this.recorderOperation = false;
            this.recorderFile = string.Empty;
            this.showBalloon = true;
            this.showPartial = true;
        }

        /// <summary>
        /// 返回应用程序支持的语言.
        /// </summary>
        /// <returns>
        /// CultureInfo[].
        /// </returns>
        public CultureInfo[] GetSupportedLanguages()
        {
            // A new array is built on each call, holding exactly zh-CN and en-US in that order.
            CultureInfo[] result = new CultureInfo[]
                                      {
                                          new CultureInfo("zh-CN"),
                                          new CultureInfo("en-US")
                                      };
            return result;
        }

        /// <summary>
        /// 创建属性窗体
        /// </summary>
        /// <returns>
        /// IFairyOptionFrom.
        /// </returns>
        public IFairyOptionFrom CreateOptionUI()
        {
            // Each call creates a new FrmOption window, handed back only through the
            // IFairyOptionFrom interface.
            IFairyOptionFrom ifairyOptionWindow = new FrmOption();
            return ifairyOptionWindow;
        }

        #endregion

        /// <summary>
        /// 编码枚举，用于枚举编码类型。
        /// </summary>
        public enum CodeEncode
        {
            /// <summary>
            /// 默认，使用系统默认编码。
            /// </summary>
            Default,

            /// <summary>
            /// UTF7 枚举
            /// </summary>
            UTF7,

            /// <summary>
            /// UTF8  枚举
            /// </summary>
            UTF8,

            /// <summary>
            /// UTF32 枚举
            /// </summary>
            UTF32,

            /// <summary>
            /// GB2312 枚举
            /// </summary>
            GB2312,

            /// <summary>
            /// Unicode 枚举
            /// </summary>
            Unicode
        }
    }
}
