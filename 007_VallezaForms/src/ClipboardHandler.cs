/*
 * Wraps an ICSharpCode text editor so callers can query and run edit commands without touching the
 * editor itself. Cut, copy, paste, delete and select-all go to the clipboard handler of one text
 * area, which the constructor captures once. Undo and redo go straight to the editor control. The
 * Enable properties read the editor's current state on every call and cache nothing, so menus can
 * poll them just before showing.
 */
using System;

namespace Valleza.Forms
{
    /// <summary>
    /// ClipboardHandler
    /// </summary>
    public sealed class ClipboardHandler
    {
        /// <summary>
        /// Holds the text area that was active at construction; if the editor later makes another
        /// area active, this field still points to the old one.
        /// </summary>
        private ICSharpCode.TextEditor.TextArea textArea;
        private ICSharpCode.TextEditor.TextEditorControl textBox;

        private ClipboardHandler() { }

        internal ClipboardHandler(ICSharpCode.TextEditor.TextEditorControl textBox)
        {
            this.textBox = textBox;
            // With a null editor both fields stay null, and every member below then throws
            // NullReferenceException.
            if (this.textBox != null) textArea = this.textBox.ActiveTextAreaControl.TextArea;
        }

        /// <summary>
        /// EnableCut Property
        /// </summary>
        public bool EnableCut
        {
            get
            {
                return textArea.ClipboardHandler.EnableCut;
            }
        }

        /// <summary>
        /// EnableCopy Property
        /// </summary>
        public bool EnableCopy
        {
            get
            {
                return textArea.ClipboardHandler.EnableCopy;
            }
        }

        /// <summary>
        /// EnablePaste Property
        /// </summary>
        public bool EnablePaste
        {
            get
            {
                return textArea.ClipboardHandler.EnablePaste;
            }
        }

        /// <summary>
        /// EnableDelete Property
        /// </summary>
        public bool EnableDelete
        {
            get
            {
                return textArea.ClipboardHandler.EnableDelete;
            }
        }

        /// <summary>
        /// EnableSelectAll Property
        /// </summary>
        public bool EnableSelectAll
        {
            get
            {
                return textArea.ClipboardHandler.EnableSelectAll;
            }
        }

        /// <summary>
        /// Redo Property
        /// </summary>
        public bool EnableRedo
        {
            get
            {
                return textBox.EnableRedo;
            }
        }

        /// <summary>
        /// Undo Property
        /// </summary>
        public bool EnableUndo
        {
            get
            {
                return textBox.EnableUndo;
            }
        }

        /// <summary>
        /// Cut()
        /// </summary>
        public void Cut()
        {
            // This wrapper is passed as the sender, and EventArgs.Empty fills the event-handler
            // style signature, since these commands are called directly rather than raised by a
            // menu event.
            textArea.ClipboardHandler.Cut(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copy()
        /// </summary>
        public void Copy()
        {
            textArea.ClipboardHandler.Copy(this, EventArgs.Empty);
        }

        /// <summary>
        /// Paste()
        /// </summary>
        public void Paste()
        {
            textArea.ClipboardHandler.Paste(this, EventArgs.Empty);
        }

        /// <summary>
        /// Delete()
        /// </summary>
        public void Delete()
        {
            textArea.ClipboardHandler.Delete(this, EventArgs.Empty);
        }

        /// <summary>
        /// SelectAll()
        /// </summary>
        public void SelectAll()
        {
            textArea.ClipboardHandler.SelectAll(this, EventArgs.Empty);
        }

        /// <summary>
        /// Redo()
        /// </summary>
        public void Redo()
        {
            // Undo and redo belong to the whole editor control, not the text area, so they skip
            // textArea.
            textBox.Redo();
        }

        /// <summary>
        /// Undo()
        /// </summary>
        public void Undo()
        {
            textBox.Undo();
        }
    }
}
