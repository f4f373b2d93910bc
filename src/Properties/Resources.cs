using System.Drawing;

namespace ObteRex.Properties
{
    // Resources에 등록된 이미지 (search.png를 어셈블리에 포함)
    internal static class Resources
    {
        // Visual Studio 리소스처럼 부를 때마다 새 Bitmap을 돌려줌 (LoadingOverlay가 닫힐 때 Dispose)
        internal static Bitmap search
        {
            // GDI+는 Bitmap이 살아 있는 동안 스트림이 열려 있어야 하므로 닫지 않음
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ObteRex.Resources.search.png")); }
        }
    }
}
