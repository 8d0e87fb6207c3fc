using TypesPoint;

namespace _VirtualAntenna
{
    public static partial class VirtualAntenna
    {

        ///<summary>
        ///Estructura de punto para almacenar datos virtuales
        ///</summary>
        private struct AntennaState
        {
            ///<summary>
            ///Punto Relativo
            ///</summary>
            public CPointF Point;

            ///<summary>
            ///Angulo de Giro del Punto.
            ///</summary>
            public float Azimuth;

            ///<summary>
            ///X-Y & Radianes
            ///</summary>
            public AntennaState(float valueX, float valueY, float valueAzimuth)
            {
                // In a struct constructor, every field must be assigned; this assigns Point
                // through its X and Y.
                Point.X = valueX;
                Point.Y = valueY;
                Azimuth = valueAzimuth;
            }

            ///<summary>
            ///Point + Floar
            ///</summary>
            public AntennaState(CPointF valuePoint, float valueAzimuth)
            {
                Point = valuePoint;
                Azimuth = valueAzimuth;
            }

        }
    } 
}
