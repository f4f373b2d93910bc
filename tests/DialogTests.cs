/*
 * Checks three dialogs with xUnit on real windows: the choice dialog's results, the progress
 * form's updates from another thread and its range check, and the loading overlay's placement,
 * animation and release of its icon. Tests run one at a time, and each creates and disposes its
 * own forms. Pump spins the message loop so that timer ticks and marshalled calls can run on the
 * test thread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObteRex;
using Xunit;

// Windows Forms under Mono is not safe in parallel
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObteRex.Tests
{
    public class DialogTests
    {
        // 창이 보이는 동안 메시지를 처리하며 기다림
        private static void Pump(Func<bool> done, int timeoutMs)
        {
            var watch = Stopwatch.StartNew();
            // Stops as soon as done() is true or timeoutMs has passed; a timeout doesn't throw, so
            // callers assert afterwards.
            while (!done() && watch.ElapsedMilliseconds < timeoutMs)
            {
                // DoEvents runs queued messages, which is where WinForms timer ticks and Invoke
                // calls from other threads get handled.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void ChoiceDialogReturnsTheButtonsResultOrCancelWhenClosed()
        {
            using (var form = new CustomSelectForm())
            {
                // The click is made in Shown so the modal loop is already running when the button
                // sets the result.
                form.Shown += (s, e) => form.Controls.OfType<Button>().Single(b => b.Text == "FTP 설정만").PerformClick();
                Assert.Equal(DialogResult.No, form.ShowDialog());
            }
            using (var form = new CustomSelectForm())
            {
                form.Shown += (s, e) => form.Close();
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            }
        }

        [Fact]
        public void ProgressFormUpdatesFromAWorkerThreadAndRejectsPercentOutOfRange()
        {
            // 다른 스레드에서 컨트롤을 직접 바꾸면 예외가 나도록 함
            Control.CheckForIllegalCrossThreadCalls = true;
            using (var form = new CustomSelectForm.FtpProgressForm())
            {
                form.Show();
                var worker = new Thread(() => form.UpdateProgress("C:\\Scan 폴더 생성", 60));
                worker.Start();
                // If UpdateProgress marshals with Invoke, the worker blocks until this thread
                // pumps, so the test waits here for up to 5000 ms.
                Pump(() => !worker.IsAlive, 5000);

                Assert.False(worker.IsAlive);
                Assert.Equal("C:\\Scan 폴더 생성", form.StatusLabel.Text);
                Assert.Equal(60, form.ProgressBar.Value);
                // Called on the test thread, 101 lies outside the bar's range and must throw.
                Assert.Throws<ArgumentOutOfRangeException>(() => form.UpdateProgress("초과", 101));
            }
        }

        [Fact]
        public void OverlayCoversTheParentsClientAreaAnimatesAndFreesItsIcon()
        {
            using (var parent = new Form { Size = new Size(600, 500) })
            {
                parent.Show();
                var overlay = new LoadingOverlay(parent);
                overlay.Show();

                Assert.Equal(parent.PointToScreen(Point.Empty), overlay.Location);
                Assert.Equal(parent.ClientSize, overlay.Size);
                var icon = overlay.Controls.OfType<PictureBox>().Single().Image;
                Assert.NotNull(icon);
                var label = overlay.Controls.OfType<Label>().Single();
                Pump(() => label.Text.Contains("찾고 있어요.."), 3000);
                Assert.Contains("찾고 있어요..", label.Text);

                // 닫으면 타이머가 멈추고 아이콘이 해제됨
                overlay.Close();
                var textAtClose = label.Text;
                // done always returns false, so this waits the full 1100 ms; unchanged text proves
                // the timer stopped.
                Pump(() => false, 1100);
                Assert.Equal(textAtClose, label.Text);
                // GDI+ throws ArgumentException when a property of a disposed Bitmap is read.
                Assert.Throws<ArgumentException>(() => icon.Width);
                // Resources.search builds a new Bitmap on every get, so the second overlay's image
                // is separate from the disposed one.
                using (var second = new LoadingOverlay(parent))
                {
                    // 먼저 닫힌 오버레이가 아이콘을 해제해도 새 오버레이의 아이콘은 쓸 수 있어야 함
                    Assert.Equal(200, second.Controls.OfType<PictureBox>().Single().Image.Width);
                }
            }
        }
    }
}
