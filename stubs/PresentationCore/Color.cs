// Stands in for WPF's PresentationCore under Mono, which has none: an unsigned assembly of that
// name and version holding only System.Windows.Media.Color with the members that the WinForms side
// calls. The program compiles against the real assembly; this one is only laid beside the exe.
namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            Color color = new Color();
            color.A = a;
            color.R = r;
            color.G = g;
            color.B = b;
            return color;
        }
    }
}
