using System.Drawing;
using OpenGLES;
using TypesPoint;

namespace _OpenGL
{
    public static class OpenGl
    {
        /// <summary>
        /// Draws the points, in triangle-strip order, as one triangle strip in the colour with the
        /// given alpha, then resets the model-view matrix, since each caller puts its own
        /// translate and rotate before every polygon.
        /// </summary>
        public static void DibujarPoligono(CPointF[] points, Color color, float alpha)
        {
            float[] vertices = new float[points.Length * 2];
            for (int i = 0; i < points.Length; i++)
            {
                vertices[2 * i] = points[i].X;
                vertices[2 * i + 1] = points[i].Y;
            }

            gl.Color4f(color.R / 255f, color.G / 255f, color.B / 255f, alpha);
            gl.EnableClientState(gl.GL_VERTEX_ARRAY);
            gl.VertexPointer(2, gl.GL_FLOAT, 0, vertices);
            gl.DrawArrays(gl.GL_TRIANGLE_STRIP, 0, points.Length);
            gl.DisableClientState(gl.GL_VERTEX_ARRAY);
            gl.LoadIdentity();
        }
    }
}
