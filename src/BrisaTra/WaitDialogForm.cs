/*
 * A small always-on-top wait dialog with a marquee progress bar, a read-only message box and a
 * cancel button. Each constructor builds the controls first and then calls one of the two init
 * methods, which resize the form and set the message. SetMessage and CloseForm can be called from
 * any thread: SetMessage puts the text in the MessageText field, and UpdateMessageText copies it
 * to the box on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrisaTra;

namespace BrisaTra
{
    public class WaitDialogForm : Form
    {
        public const int DEFAULT_MINIMUM_WAIT_TIME = 1000;
        public const int MINIMUM_WAIT_TIME = 10000;
        private DateTime StartTime;
        private string MessageText;
        private int _height;
        private IContainer components;
        private ProgressBar progressBar;
        private TextBox messageText;
        private Button uiButtonCancel;
        /// <summary>
        /// Starts at 10000, and the init methods replace it only with an argument below 10000, so
        /// every constructor ends with 1000.
        /// </summary>
        private int MinimumWaitTime = MINIMUM_WAIT_TIME;

        public WaitDialogForm()
        {
            this.InitializeComponent();
            this.InitializeWaitDialogForm(DEFAULT_MINIMUM_WAIT_TIME, string.Empty, false);
        }

        public WaitDialogForm(string message)
        {
            this.InitializeComponent();
            this.InitializeWaitDialogForm(DEFAULT_MINIMUM_WAIT_TIME, message, false);

        }

        /// <summary>
        /// A height outside 1 to 3 falls back to 1; for example, 5 gives a form height of 100. This
        /// must be set before InitializeWaitDialogFormRow, which reads it.
        /// </summary>
        public WaitDialogForm(string message, int height)
        {
            if (height >= 1 && height <= 3)
            {
                _height = height;
            }
            else
            {
                _height = 1;
            }
            
            // The init methods touch controls that only exist once InitializeComponent has run.
            this.InitializeComponent();
            this.InitializeWaitDialogFormRow(DEFAULT_MINIMUM_WAIT_TIME, message, false);

        }

        public void CloseForm()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until Close has run on the form's own thread.
                this.Invoke(new MethodInvoker(this.Close));
            }
            else
            {
                this.Close();
            }
        }

        public void SetMessage(string message)
        {

            // Stored before any marshalling so UpdateMessageText reads the new value.
            this.MessageText = message;
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UpdateMessageText));
            }
            else
            {
                this.messageText.Text = this.MessageText;
            }

        }
        private void InitializeWaitDialogForm(int minimumWaitTime, string message, bool canCancel)
        {
            this.Width = 300;
            this.uiButtonCancel.Enabled = canCancel;

            if(canCancel)
            {
                this.Height = 150;
            }
            else
            {
                this.Height = 100;
            }

            // With an empty message the box keeps its initial "Loading..." text, and only the
            // field is set.
            if (message != string.Empty)
            {
                this.messageText.Text = message;
            }
            else
            {
                this.MessageText = message;
            }
            this.StartTime = DateTime.Now;
            if (minimumWaitTime < 10000)
            {
                this.MinimumWaitTime = minimumWaitTime;
            }
        }

        /// <summary>
        /// Unlike the other init method, this one also hides the cancel button and maps row counts
        /// to heights: 1 gives 100, 2 gives 115, 3 gives 130.
        /// </summary>
        private void InitializeWaitDialogFormRow(int minimumWaitTime, string message, bool canCancel)
        {
            this.Width = 300;
            this.uiButtonCancel.Enabled = canCancel;
            this.uiButtonCancel.Visible = canCancel;

            switch (_height)
            {
                case 1:
                    this.Height = 100;
                    break;
                case 2:
                    this.Height = 115;
                    break;
                case 3:
                    this.Height = 130;
                    break;
                default:
                    break;
            }

            if (message != string.Empty)
            {
                this.messageText.Text = message;
            }
            else
            {
                this.MessageText = message;
            }
            this.StartTime = DateTime.Now;
            if (minimumWaitTime < 10000)
            {
                this.MinimumWaitTime = minimumWaitTime;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ClientSize set here is later replaced by the Width and Height chosen in the init
        /// methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new ProgressBar();
            this.messageText = new TextBox();
            this.uiButtonCancel = new Button();
            base.SuspendLayout();
            this.progressBar.Location = new Point(12, 8);
            this.progressBar.MarqueeAnimationSpeed = 20;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(270, 0x19);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 0;
            this.messageText.BackColor = SystemColors.Control;
            this.messageText.BorderStyle = BorderStyle.None;
            this.messageText.Cursor = Cursors.IBeam;
            this.messageText.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.messageText.Location = new Point(12, 0x26);
            this.messageText.Multiline = true;
            this.messageText.Name = "messageText";
            this.messageText.ReadOnly = true;
            this.messageText.Size = new Size(270, 60);
            this.messageText.TabIndex = 1;
            this.messageText.TabStop = false;
            this.messageText.Text = "Loading...";

            this.uiButtonCancel.Enabled = false;
            this.uiButtonCancel.Font = new Font("MS UI Gothic", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.uiButtonCancel.Location = new Point(0x5c, 0x74);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new Size(100, 33);
            this.uiButtonCancel.TabIndex = 2;
            this.uiButtonCancel.Text = "キャンセル";
            this.uiButtonCancel.UseVisualStyleBackColor = true;

            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x114, 0xa1);
            base.ControlBox = false;
            base.Controls.Add(this.messageText);
            base.Controls.Add(this.progressBar);
            base.Controls.Add(this.uiButtonCancel);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "WaitDialogForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "処理中です...";
            base.TopMost = true;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void UpdateMessageText()
        {
            this.messageText.Text = this.MessageText;
        }
    }
}
