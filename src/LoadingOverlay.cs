/*
 * Lays a borderless, semi-transparent black window over a parent form's client area while a
 * printer search runs, showing a centred image and a message whose trailing dots animate. Position
 * and size are read once in the constructor, and closing the overlay stops the timer and disposes
 * the image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObteRex
{
    public class LoadingOverlay : Form
    {
        private Label lblLoading;
        private PictureBox picLoading;
        private Timer aniTimer;
        private int dotCount = 0;

        public LoadingOverlay(Form parent)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.Black;
            this.Opacity = 0.65; // 뒤를 어둡게 가림
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;

            // 부모 폼과 정확히 같은 위치와 크기로 겹침
            this.Location = parent.PointToScreen(Point.Empty);
            // The overlay starts at the screen point of the parent's client origin, so it covers
            // the client area but not the title bar or borders, and it does not follow the parent
            // if that later moves or resizes.
            this.Size = parent.ClientSize;

            // 1. 아이콘 생성 및 배치
            picLoading = new PictureBox();
            picLoading.BackColor = Color.Transparent;
            picLoading.SizeMode = PictureBoxSizeMode.Zoom;
            picLoading.Size = new Size(200, 200);
            picLoading.Image = ObteRex.Properties.Resources.search; // Resources에 등록된 이미지
            // Centres the image horizontally and lifts it 50 pixels above centre. For an 800 by
            // 600 overlay it lands at (300, 150), and the label then starts at y = 370.
            picLoading.Location = new Point((this.Width - picLoading.Width) / 2, (this.Height - picLoading.Height) / 2 - 50);
            this.Controls.Add(picLoading);

            // 2. 텍스트 라벨 생성 및 배치
            lblLoading = new Label();
            lblLoading.Text = "[스캔헬퍼] 프린트를 찾고 있어요.\n\n잠시만 기다려주세요 ⏳";
            lblLoading.ForeColor = Color.White;
            lblLoading.Font = new Font("맑은 고딕", 14, FontStyle.Bold);
            lblLoading.AutoSize = false;
            lblLoading.Size = new Size(this.Width, 80);
            lblLoading.Location = new Point(0, picLoading.Bottom + 20);
            lblLoading.TextAlign = ContentAlignment.MiddleCenter;
            lblLoading.BackColor = Color.Transparent;
            this.Controls.Add(lblLoading);

            // 3. 애니메이션 타이머 설정 (500ms 마다 점 3개 반복)
            aniTimer = new Timer();
            aniTimer.Interval = 500;
            aniTimer.Tick += (s, e) =>
            {
                // The count cycles 0, 1, 2, 3, 0, so the first line ends with zero to three dots.
                // The Windows Forms timer ticks on the UI thread, so the label is set directly.
                dotCount = (dotCount + 1) % 4;
                string dots = new string('.', dotCount);
                lblLoading.Text = "[스캔헬퍼] 프린트를 찾고 있어요" + dots + "\n\n잠시만 기다려주세요 ⏳";
            };
            aniTimer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            aniTimer.Stop();
            aniTimer.Dispose();
            if (picLoading.Image != null) picLoading.Image.Dispose();
            base.OnFormClosed(e);
        }
    }
}
