// Stand-in for ICSharpCode.TextEditor (not served by any package registry here): a small working
// replacement with only the members Valleza.Forms calls. The text lives in a Windows Forms text
// box; load and save use the given encoding, the clipboard and an undo/redo history work for real,
// and the display flags and the highlighting strategy are kept as values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    /// <summary>The editor control.</summary>
    public class TextEditorControl : UserControl
    {
        private readonly Stack<string> undo = new Stack<string>();
        private readonly Stack<string> redo = new Stack<string>();
        private string current = string.Empty;
        private bool restoring;

        public TextEditorControl()
        {
            Document = new DefaultDocument();
            Encoding = Encoding.UTF8;
            ActiveTextAreaControl = new TextAreaControl();
            ActiveTextAreaControl.TextArea.TextChanged += TextAreaChanged;
            Controls.Add(ActiveTextAreaControl.TextArea);
        }

        public bool ShowTabs { get; set; }
        public bool ShowSpaces { get; set; }
        public bool ShowEOLMarkers { get; set; }
        public bool ShowInvalidLines { get; set; }
        public bool IsIconBarVisible { get; set; }
        public bool ShowVRuler { get; set; }
        public DefaultDocument Document { get; private set; }
        public TextAreaControl ActiveTextAreaControl { get; private set; }
        public Encoding Encoding { get; set; }

        /// <summary>Setting the text starts a new document with an empty history.</summary>
        public override string Text
        {
            get { return ActiveTextAreaControl.TextArea.Text; }
            set
            {
                restoring = true;
                ActiveTextAreaControl.TextArea.Text = value ?? string.Empty;
                restoring = false;
                current = ActiveTextAreaControl.TextArea.Text;
                undo.Clear();
                redo.Clear();
            }
        }

        public bool EnableUndo { get { return undo.Count > 0; } }
        public bool EnableRedo { get { return redo.Count > 0; } }

        public void Undo()
        {
            if (undo.Count > 0) Restore(undo.Pop(), redo);
        }

        public void Redo()
        {
            if (redo.Count > 0) Restore(redo.Pop(), undo);
        }

        /// <summary>Reads the file; with autodetectEncoding a byte order mark decides the encoding.</summary>
        public void LoadFile(string fileName, bool autoLoadHighlighting, bool autodetectEncoding)
        {
            using (StreamReader reader = new StreamReader(fileName, Encoding, autodetectEncoding))
            {
                Text = reader.ReadToEnd();
                Encoding = reader.CurrentEncoding;
            }
        }

        public void SaveFile(string fileName)
        {
            File.WriteAllText(fileName, Text, Encoding);
        }

        private void Restore(string text, Stack<string> other)
        {
            other.Push(current);
            restoring = true;
            ActiveTextAreaControl.TextArea.Text = text;
            restoring = false;
            current = text;
        }

        private void TextAreaChanged(object sender, EventArgs e)
        {
            if (restoring) return;
            undo.Push(current);
            redo.Clear();
            current = ActiveTextAreaControl.TextArea.Text;
        }
    }

    /// <summary>Holds the text area.</summary>
    public class TextAreaControl
    {
        public TextAreaControl()
        {
            TextArea = new TextArea();
        }

        public TextArea TextArea { get; private set; }
    }

    /// <summary>The editing surface.</summary>
    public class TextArea : TextBox
    {
        public TextArea()
        {
            Multiline = true;
            AcceptsTab = true;
            AcceptsReturn = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
            Dock = DockStyle.Fill;
            ClipboardHandler = new TextAreaClipboardHandler(this);
        }

        public TextAreaClipboardHandler ClipboardHandler { get; private set; }
    }

    /// <summary>Clipboard commands on the text area.</summary>
    public class TextAreaClipboardHandler
    {
        private readonly TextArea textArea;

        public TextAreaClipboardHandler(TextArea textArea)
        {
            this.textArea = textArea;
        }

        public bool EnableCut { get { return textArea.SelectionLength > 0; } }
        public bool EnableCopy { get { return textArea.SelectionLength > 0; } }
        public bool EnablePaste { get { return Clipboard.ContainsText(); } }
        public bool EnableDelete { get { return textArea.SelectionLength > 0; } }
        public bool EnableSelectAll { get { return textArea.TextLength > 0; } }

        public void Cut(object sender, EventArgs e)
        {
            Copy(sender, e);
            Delete(sender, e);
        }

        public void Copy(object sender, EventArgs e)
        {
            if (textArea.SelectionLength > 0) Clipboard.SetText(textArea.SelectedText);
        }

        public void Paste(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText()) textArea.SelectedText = Clipboard.GetText();
        }

        public void Delete(object sender, EventArgs e)
        {
            textArea.SelectedText = string.Empty;
        }

        public void SelectAll(object sender, EventArgs e)
        {
            textArea.SelectAll();
        }
    }
}

namespace ICSharpCode.TextEditor.Document
{
    /// <summary>The document's settings.</summary>
    public class DefaultDocument
    {
        public IHighlightingStrategy HighlightingStrategy { get; set; }
    }

    /// <summary>A named highlighting strategy, kept as a value.</summary>
    public interface IHighlightingStrategy
    {
        string Name { get; }
    }

    public static class HighlightingStrategyFactory
    {
        private sealed class NamedStrategy : IHighlightingStrategy
        {
            public string Name { get; set; }
        }

        public static IHighlightingStrategy CreateHighlightingStrategy(string name)
        {
            return new NamedStrategy { Name = name };
        }
    }
}
