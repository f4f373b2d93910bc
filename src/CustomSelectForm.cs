/*
 * Builds two fixed-size dialogs for the FTP setup helper. The selection dialog lists the setup
 * steps and reports the user's choice only through DialogResult (Yes for running with the search,
 * No for FTP setup only, Cancel otherwise), so callers read the value ShowDialog returns. The
 * nested progress dialog stays on top and is driven through UpdateProgress, which accepts calls
 * from any thread.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace ObteRex
{
    public class CustomSelectForm : Form
    {
        /// <summary>
        /// No click handlers are attached. Because each button sets DialogResult, clicking any of
        /// them closes the modal dialog and returns that value.
        /// </summary>
        public CustomSelectForm()
        {
            this.Text = "[스캔헬퍼] 작업 선택";
            this.Size = new Size(420, 250);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.BackColor = Color.FromArgb(243, 244, 246);

            Label lbl = new Label() 
            { 
                Text = "1. Windows FTP(스캔용)를 설정합니다.\n2. (C:)Scan 폴더를 생성합니다.\n3. FTP서버를 Scan폴더로 연결합니다.\n\n실행하실 작업을 선택하여 주시기 바랍니다.",
                Location = new Point(20, 20), Size = new Size(380, 100),
                TextAlign = ContentAlignment.TopLeft, 
                Font = new Font("맑은 고딕", 10, FontStyle.Bold)
            };

            // 🌟 Dialog Result를 각각 다르게 응답 (Yes, No, Cancel)
            Button btnBoth = new Button() 
            { 
                Text = "검색과 함께", DialogResult = DialogResult.Yes, 
                Location = new Point(25, 140), Size = new Size(110, 40),
                BackColor = Color.FromArgb(99, 102, 241), ForeColor = Color.White, FlatStyle = FlatStyle.Flat
            };

            Button btnFtpOnly = new Button() 
            { 
                Text = "FTP 설정만", DialogResult = DialogResult.No, 
                Location = new Point(145, 140), Size = new Size(110, 40),
                BackColor = Color.FromArgb(245, 158, 11), ForeColor = Color.White, FlatStyle = FlatStyle.Flat
            };

            Button btnCancel = new Button() 
            { 
                Text = "취소", DialogResult = DialogResult.Cancel, 
                Location = new Point(265, 140), Size = new Size(110, 40),
                BackColor = Color.FromArgb(156, 163, 175), ForeColor = Color.White, FlatStyle = FlatStyle.Flat
            };

            // The label spans y = 20 to 120, so the buttons at y = 140 sit 20 pixels below it.
            this.Controls.AddRange(new Control[] { lbl, btnBoth, btnFtpOnly, btnCancel });
        }

        public class FtpProgressForm : Form
        {
            public Label StatusLabel;
            public ProgressBar ProgressBar;

            public FtpProgressForm()
            {
                this.Size = new Size(380, 130);
                this.StartPosition = FormStartPosition.CenterScreen;
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                // Without a control box the user cannot close this window from the title bar, so
                // the code that shows it must close it when the work ends.
                this.ControlBox = false;
                this.Text = "[스캔헬퍼] FTP 자동 설정 진행 중...";
                this.BackColor = Color.White;
                this.TopMost = true;

                StatusLabel = new Label { Location = new Point(20, 20), Size = new Size(320, 25), Font = new Font("맑은 고딕", 10, FontStyle.Bold), ForeColor = Color.FromArgb(71, 85, 105), Text = "설정을 준비하는 중..." };
                ProgressBar = new ProgressBar { Location = new Point(20, 50), Size = new Size(320, 20), Style = ProgressBarStyle.Continuous, Maximum = 100 };

                this.Controls.Add(StatusLabel);
                this.Controls.Add(ProgressBar);
            }

            public void UpdateProgress(string msg, int percent)
            {
                // A call from a non-UI thread is re-run on the UI thread with Invoke, which blocks
                // the caller until both controls are updated.
                if (this.InvokeRequired) { this.Invoke(new Action(() => UpdateProgress(msg, percent))); return; }
                StatusLabel.Text = msg;
                // The bar's range is 0 to 100, so percent must stay inside it; a value such as 120
                // makes setting Value throw.
                ProgressBar.Value = percent;
            }
        }
    }
}
