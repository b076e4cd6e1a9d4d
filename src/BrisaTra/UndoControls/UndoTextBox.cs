/*
 * Text box that remembers its text from when focus arrived. If the user changed the text before
 * leaving, it hands that earlier text to its linked UndoButton for undo.
 */
using System;
using System.Windows.Forms;

namespace BrisaTra.UndoControls
{
  public class UndoTextBox : TextBox
  {
        private string _beforeText = string.Empty;
    private UndoButton _myUndoButton;
    private string _undoBuffer;

    public bool HasUndoBuffer
    {
      get
      {
        return this._undoBuffer != null;
      }
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
    }

    protected override void OnEnter(EventArgs e)
    {
      base.OnEnter(e);
      this._beforeText = this.Text;
    }

    protected override void OnLeave(EventArgs e)
    {
      base.OnLeave(e);
      if (this._myUndoButton == null)
        return;
      if (this.Modified)
      {
        // Emptying every linked box's buffer first leaves at most one box holding undo text, so
        // the button undoes the box most recently left after an edit.
        this._myUndoButton.ClearAllUndoBuffer();
        this._undoBuffer = this._beforeText;
        this._myUndoButton.DecideEnabled();
        // Resetting Modified means that leaving again without new typing takes the branch below
        // and clears this buffer.
        this.Modified = false;
        return;
      }
      this.ClearUndoBuffer();
    }

    public void InitializeUndoTextBox(UndoButton undoButton)
    {
      this._myUndoButton = undoButton;
    }

    public void ClearUndoBuffer()
    {
      this._undoBuffer = null;
    }

    public void RestorationText()
    {
      this.Text = this._undoBuffer;
      this.Focus();
    }
  }
}
