/*
 * Tests for Valleza.Forms: LgbTextEditorControl loading and saving files in a chosen encoding,
 * undo and redo, and the clipboard commands, plus the check in LgbWin32 for system command
 * messages. The editor is tested through its inner TextBox, which is found by its place among the
 * child controls.
 */
namespace Valleza.Tests
{
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Valleza.Forms;
    using Xunit;

    public class FormsTests
    {
        private static TextBox TextArea(LgbTextEditorControl editor)
        {
            // The text box is the first child of the editor's first child, so a change in that
            // layout breaks this helper.
            return (TextBox)editor.Controls[0].Controls[0];
        }

        [Fact]
        public void EditorLoadsAndSavesInTheChosenEncoding()
        {
            string file = Path.GetTempFileName();
            try
            {
                // The file is written as UTF-8 with a byte order mark, so LoadFile must read those
                // bytes back as the same Chinese text.
                File.WriteAllText(file, "名称 = 1;", new UTF8Encoding(true));
                using (LgbTextEditorControl editor = new LgbTextEditorControl())
                {
                    editor.LoadFile(file);
                    Assert.Equal("名称 = 1;", editor.Text);
                    editor.Encoding = Encoding.Unicode;
                    editor.Text = "类 A";
                    // The file is made read-only before saving, and the save is still expected to
                    // succeed.
                    File.SetAttributes(file, FileAttributes.ReadOnly);
                    editor.SaveFile(file);
                }

                Assert.Equal("类 A", File.ReadAllText(file, Encoding.Unicode));
                // The first two bytes must be the preamble of Encoding.Unicode, which shows the
                // file was written in the encoding chosen on the editor.
                Assert.Equal(new byte[] { 0xFF, 0xFE }, new[] { File.ReadAllBytes(file)[0], File.ReadAllBytes(file)[1] });
                // A save that fails while writing leaves the old file as it was.
                using (LgbTextEditorControl editor = new LgbTextEditorControl())
                {
                    // ASCII with an exception fallback cannot encode the Chinese character, so
                    // SaveFile throws while writing.
                    editor.Encoding = Encoding.GetEncoding("us-ascii", EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
                    editor.Text = "类 B";
                    Assert.Throws<EncoderFallbackException>(() => editor.SaveFile(file));
                }
                Assert.Equal("类 A", File.ReadAllText(file, Encoding.Unicode));
            }
            finally
            {
                // The read-only attribute is cleared first so that the delete can succeed. A
                // leftover ".tmp" copy is removed too, and File.Delete does nothing when a file is
                // absent.
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
                File.Delete(file + ".tmp");
            }
        }

        [Fact]
        public void EditorUndoesAndRedoesTyping()
        {
            using (LgbTextEditorControl editor = new LgbTextEditorControl())
            {
                editor.Text = "a";
                // Setting Text directly leaves nothing to undo. Only the typing appended next
                // makes undo available.
                Assert.False(editor.ClipboardHandler.EnableUndo);
                TextArea(editor).AppendText("b");
                Assert.True(editor.ClipboardHandler.EnableUndo);
                editor.ClipboardHandler.Undo();
                Assert.Equal("a", editor.Text);
                Assert.True(editor.ClipboardHandler.EnableRedo);
                editor.ClipboardHandler.Redo();
                Assert.Equal("ab", editor.Text);
            }
        }

        [Fact]
        public void EditorCutsPastesDeletesAndSelectsAll()
        {
            using (LgbTextEditorControl editor = new LgbTextEditorControl())
            {
                editor.Text = "hello world";
                Assert.False(editor.ClipboardHandler.EnableCut);
                // Selecting the first 6 characters takes "hello ", so cutting leaves "world" with
                // its 5 characters.
                TextArea(editor).Select(0, 6);
                Assert.True(editor.ClipboardHandler.EnableCopy);
                editor.ClipboardHandler.Cut();
                Assert.Equal("world", editor.Text);
                TextArea(editor).Select(5, 0);
                editor.ClipboardHandler.Paste();
                // With the caret at 5, the end of "world", pasting gives "worldhello ", which has
                // 11 characters, the length that select-all must cover.
                Assert.Equal("worldhello ", editor.Text);
                editor.ClipboardHandler.SelectAll();
                Assert.Equal(11, TextArea(editor).SelectionLength);
                editor.ClipboardHandler.Delete();
                Assert.Equal(string.Empty, editor.Text);
            }
        }

        [Fact]
        public void MinimizeAndCloseSystemCommandsAreRecognised()
        {
            // Two command values must be recognised and a third must not. The last call pairs a
            // different message id with a command value, and it must be rejected.
            Assert.True(LgbWin32.IsMinOrClose(Message.Create(System.IntPtr.Zero, 0x0112, (System.IntPtr)0xF020, System.IntPtr.Zero)));
            Assert.True(LgbWin32.IsMinOrClose(Message.Create(System.IntPtr.Zero, 0x0112, (System.IntPtr)0xF063, System.IntPtr.Zero)));
            Assert.False(LgbWin32.IsMinOrClose(Message.Create(System.IntPtr.Zero, 0x0112, (System.IntPtr)0xF030, System.IntPtr.Zero)));
            Assert.False(LgbWin32.IsMinOrClose(Message.Create(System.IntPtr.Zero, 0x0010, (System.IntPtr)0xF060, System.IntPtr.Zero)));
        }
    }
}
