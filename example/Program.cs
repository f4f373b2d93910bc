using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ObteRex
{
    // 대화상자를 부르는 쪽의 예: FTP 설정, 폴더 생성, 프린터 검색은 실제로 하지 않음
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            DialogResult choice;
            using (var select = new CustomSelectForm())
            {
                choice = select.ShowDialog();
            }
            Console.WriteLine("선택: " + choice);
            if (choice == DialogResult.Cancel) return;

            if (choice == DialogResult.Yes)
            {
                // 프린터를 찾는 몇 초 동안 메인 창을 오버레이로 가림
                var main = new Form { Text = "[스캔헬퍼]", Size = new Size(600, 500) };
                main.Shown += (s, e) =>
                {
                    var overlay = new LoadingOverlay(main);
                    overlay.Show(main);
                    var search = new System.Windows.Forms.Timer { Interval = 3000 };
                    search.Tick += (s2, e2) => { search.Stop(); overlay.Close(); main.Close(); };
                    search.Start();
                };
                Application.Run(main);
            }

            // FTP 설정 진행 상황을 작업 스레드에서 알림
            var progress = new CustomSelectForm.FtpProgressForm();
            progress.Shown += (s, e) => new Thread(() =>
            {
                string[] steps = { "Windows FTP 설정", "C:\\Scan 폴더 생성", "FTP서버를 Scan 폴더로 연결" };
                for (int i = 0; i < steps.Length; i++)
                {
                    progress.UpdateProgress(steps[i] + " 중...", (i + 1) * 100 / steps.Length);
                    Thread.Sleep(1000);
                }
                // 닫기 단추가 없으므로 끝나면 직접 닫음
                progress.Invoke(new Action(progress.Close));
            }).Start();
            Application.Run(progress);
        }
    }
}
