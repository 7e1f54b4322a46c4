/*
 * Hosts one ICSharpCode text editor that fills the control, with C# highlighting set and
 * whitespace markers, the icon bar and the vertical ruler turned off. The control's own Text,
 * Encoding, load and save members pass through to that editor. The constructor also builds the
 * ClipboardHandler wrapper over the same editor, which the ClipboardHandler property exposes.
 * Saving writes to a temporary file first and then moves it into place.
 */
using System.Windows.Forms;

namespace Valleza.Forms
{
    /// <summary>
    /// LgbTextEditorControl
    /// </summary>
    public sealed class LgbTextEditorControl : UserControl
    {
        private ICSharpCode.TextEditor.TextEditorControl richTextEditor;
        private ClipboardHandler clipboard;

        /// <summary>
        /// 资源释放方法
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.richTextEditor?.Dispose();
                components.Dispose();
            }
            // The base call runs whatever the flag is. It also disposes child controls, which
            // include the editor added in the constructor.
            base.Dispose(disposing);
        }

        #region Designer Code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LgbTextEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LgbTextEditorControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LgbTextEditorControl()
        {
            // 用于Designer支持
            #region Designer Code

            InitializeComponent();

            #endregion

            // The editor is built after InitializeComponent, so the designer code never sees it.
            richTextEditor = new ICSharpCode.TextEditor.TextEditorControl();
            richTextEditor.ShowTabs = false;
            richTextEditor.ShowSpaces = false;
            richTextEditor.ShowEOLMarkers = false;
            richTextEditor.ShowInvalidLines = false;
            richTextEditor.Font = new System.Drawing.Font("新宋体", 9);
            richTextEditor.IsIconBarVisible = false;
            richTextEditor.ShowVRuler = false;
            // The strategy is looked up by the name "C#" in the library's highlighting factory.
            richTextEditor.Document.HighlightingStrategy = ICSharpCode.TextEditor.Document.HighlightingStrategyFactory.CreateHighlightingStrategy("C#");
            richTextEditor.Dock = System.Windows.Forms.DockStyle.Fill;

            // The wrapper is built here, while the editor's first text area is the active one, and
            // it keeps that area.
            clipboard = new ClipboardHandler(richTextEditor);
            this.Controls.Add(richTextEditor);
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        public void LoadFile(string fileName)
        {
            // The two true arguments let the editor pick highlighting from the file name and
            // detect the file's encoding, so this can replace the C# highlighting set in the
            // constructor.
            richTextEditor.LoadFile(fileName, true, true);
        }

        /// <summary>
        /// 文本属性
        /// </summary>
        public override string Text
        {
            get { return richTextEditor.Text; }
            set { richTextEditor.Text = value; }
        }

        /// <summary>
        /// Encoding属性
        /// </summary>
        public System.Text.Encoding Encoding
        {
            get { return richTextEditor.Encoding; }
            set { richTextEditor.Encoding = value; }
        }

        /// <summary>
        /// 保存文本文件
        /// </summary>
        public void SaveFile(string fileName)
        {
            // The text is written beside the target first, so a failed write leaves the old file
            // as it was.
            string tempFileName = fileName + ".tmp";
            // For example, saving "a.cs" first writes "a.cs.tmp" in the same folder.
            richTextEditor.SaveFile(tempFileName);
            if (System.IO.File.Exists(fileName) == true)
            {
                // The read-only flag is cleared first because File.Delete throws on a read-only
                // file. Setting Normal also clears the file's other attributes.
                if ((System.IO.File.GetAttributes(fileName) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly) System.IO.File.SetAttributes(fileName, System.IO.FileAttributes.Normal);
                // The old file is removed and the written one takes its place.
                System.IO.File.Delete(fileName);
            }

            // File.Move fails when the target already exists, so the old file must be deleted
            // before this line.
            System.IO.File.Move(tempFileName, fileName);
        }

        /// <summary>
        /// ClipboardHandler 属性
        /// </summary>
        public ClipboardHandler ClipboardHandler { get { return clipboard; } }
    }
}
