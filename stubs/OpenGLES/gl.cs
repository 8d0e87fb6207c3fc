// Stand-in for the OpenGL ES binding of the console's display, which is a device and no part of
// this project. It holds only the calls the code makes; each writes one line to standard output
// with its name and arguments, so a run shows what would be drawn.
using System;
using System.Globalization;
using System.Linq;

namespace OpenGLES
{
    public static class gl
    {
        public const uint GL_TRIANGLE_STRIP = 0x0005;
        public const uint GL_FLOAT = 0x1406;
        public const uint GL_VERTEX_ARRAY = 0x8074;

        public static void Translatef(float x, float y, float z) { Write("Translatef", x, y, z); }

        public static void Rotatef(float angle, float x, float y, float z) { Write("Rotatef", angle, x, y, z); }

        public static void Color4f(float red, float green, float blue, float alpha) { Write("Color4f", red, green, blue, alpha); }

        public static void EnableClientState(uint array) { Write("EnableClientState", array); }

        public static void DisableClientState(uint array) { Write("DisableClientState", array); }

        public static void VertexPointer(int size, uint type, int stride, float[] pointer)
        {
            Write("VertexPointer", size, type, stride, "[" + string.Join(" ", pointer.Select(v => Text(v))) + "]");
        }

        public static void DrawArrays(uint mode, int first, int count) { Write("DrawArrays", mode, first, count); }

        public static void LoadIdentity() { Write("LoadIdentity"); }

        static void Write(string name, params object[] args)
        {
            Console.WriteLine(name + "(" + string.Join(", ", args.Select(Text)) + ")");
        }

        static string Text(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
