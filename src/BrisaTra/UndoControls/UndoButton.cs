/*
 * Provides a button that undoes the latest edit made in any of a set of linked UndoTextBox
 * controls. InitializeUndoButton finds those boxes and links each one back to the button, and the
 * boxes fill their undo buffers as focus leaves them. A click restores the first box that has a
 * buffer and then empties all buffers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrisaTra.Properties;

namespace BrisaTra.UndoControls
{
  public class UndoButton : Button
  {
    private IContainer components;
    private List<UndoTextBox> _undoTextBoxList = new List<UndoTextBox>();

    public UndoButton()
    {
      this.InitializeComponent();
      this.BackColor = Color.White;
      this.BackgroundImage = Resources.undo_black_off;
      this.BackgroundImageLayout = ImageLayout.Zoom;
      this.Enabled = false;
    }

    /// <summary>
    /// Leaves out base.OnMouseEnter, so MouseEnter handlers on this button are not raised.
    /// </summary>
    protected override void OnMouseEnter(EventArgs e)
    {
    }

    protected override void OnClick(EventArgs e)
    {
      UndoTextBox undoTextBox = this._undoTextBoxList.Where<UndoTextBox>(x => x.HasUndoBuffer).FirstOrDefault<UndoTextBox>();
      if (undoTextBox != null)
        undoTextBox.RestorationText();
      this.ClearAllUndoBuffer();
      base.OnClick(e);
    }

    public void InitializeUndoButton(Form targetForm, Panel targetPanel = null)
    {
      // Only direct children of the form and of targetPanel are searched; an UndoTextBox nested
      // any deeper is not linked.
      List<Control> list = targetForm.Controls.Cast<Control>().ToList<Control>();
      if (targetPanel != null)
        list.AddRange(targetPanel.Controls.Cast<Control>().ToList<Control>());
      this._undoTextBoxList = list.Where<Control>(x => x is UndoTextBox).Cast<UndoTextBox>().ToList<UndoTextBox>();
      foreach (UndoTextBox undoTextBox in this._undoTextBoxList)
        undoTextBox.InitializeUndoTextBox(this);
      this.ClearAllUndoBuffer();
    }

    public void ClearAllUndoBuffer()
    {
      foreach (UndoTextBox undoTextBox in this._undoTextBoxList)
        undoTextBox.ClearUndoBuffer();
      this.DecideEnabled();
    }

    /// <summary>
    /// Enables the button exactly while some linked box holds a buffer, and picks the image that
    /// matches that state.
    /// </summary>
    public void DecideEnabled()
    {
      this.Enabled = this._undoTextBoxList.Where<UndoTextBox>(x => x.HasUndoBuffer).Any<UndoTextBox>();
      this.BackgroundImage = !this.Enabled ? Resources.undo_black_off : Resources.undo_black_on;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }
}
