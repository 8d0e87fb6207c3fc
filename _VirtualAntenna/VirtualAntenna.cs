using System;
using TypesPoint;
using _GeometryWelvobex;

namespace _VirtualAntenna
{
    ///<summary>
    ///Clase para virtualizar Antena cuando esta a bordo de autopista.
    ///Estima el Angulo de rotacion de la antena.
    ///</summary>
    public static partial class VirtualAntenna
    {
        #region Public Vars
        ///<summary>
        ///punto virtual (calculado) para la antena.
        ///</summary>
        public static CPointF ResuPoint = new CPointF();

        ///<summary>
        ///Angulo en grados que indica la ubicación de la antena.
        ///</summary>
        public static float ResuAzimutGrade = 0;

        ///<summary>
        ///Angulo que indica la Posición en Radianes de la antena.
        ///</summary>
        public static float ResuAzimutRad = 0;

        ///<summary>
        ///Velocidad Angular del Azimut
        ///</summary>
        public static float SpeedAngular = 0;
        #endregion

        #region Internal Vars
        /// <summary>
        /// Ring buffer holding recent azimuths for AverageRadian360; its 15 slots cap how many
        /// samples can be averaged.
        /// </summary>
        private static float[] buffAverageResuAzimutRad = new float[15];
        private static bool _FirstRun = true;
        private static bool _NextRun = false;
        /// <summary>
        /// Placeholder state holding -1 values; the first UpdatePoint call overwrites its point
        /// before anything reads it.
        /// </summary>
        private static AntennaState _LastState = new AntennaState(-1f, -1f, -1f);
        private static int _LastTickCount = 0;
        private static float _LastResuAzimutRad = 0;
        private static float[] buffAverageSpeedAngular = new float[6];
        #endregion

        #region Setup
        ///<summary>
        ///Parámetros para los cáculos. Usarlos en Linea de comando para configurar
        /// </summary>
        public static class Setup
        {
            ///<summary>
            ///Factor de ajuste de la Veloc.Angular, se aplica directamente al valor obtenido.
            ///</summary>
            public static float FactorAjustmentSpeedAngular = 1.3f;

            ///<summary>
            ///Cantidad de Muestras que toma la Veloc.Angular para promediar.
            ///</summary>
            public static int SpeedAngularAverageCount = 3;

            ///<summary>
            ///Cantidad de Muestas que toma el ResuAzimutRad para promediar.
            ///Este campo en valores 2..25, sino el promedio es igual a los datos reales con retardos de tiempo.
            ///</summary>
            public static int ResuAzimutRadAverageCount = 3;

            //Offset a Antena desde el Eje de las ruedas delanteras (mts).
            private static float _OffsetVertical = 0;
            public static float OffsetVertical
            {
                get { return _OffsetVertical; }
                set { _OffsetVertical = Math.Abs(value); }
            }
        }
        #endregion

        #region Estado Interno
        ///<summary>
        ///Refleja el Estado del Procesamiento.
        /// </summary>
        public static class Status
        {
            ///<summary>
            ///Valido: si la variable retorna false el procesamiento esta cargando datos para presentar los valores correctos,
            /// -> o no se pudo estimar el punto de la antena.
            ///As si indicara que los datos en la variables ResuPoint,ResuAzimutGrade y
            ///ResuAzimutRad no son validos.
            /// </summary>
            public static bool IsValid = false;
        }
        #endregion

        #region UpdatePoint (New Method)
        /// <summary>
        /// Takes one position fix per call. The first fix only stores a point and leaves IsValid
        /// false; the second also seeds the heading from the line between the two fixes.
        /// </summary>
        public static void UpdatePoint(CPointF AntennaPoint)
        {
            if (_FirstRun)
            {
                Status.IsValid = false;
                _FirstRun = false;
                _NextRun = true;
                _LastState.Point = AntennaPoint;
                ResuPoint = new CPointF(float.NaN, float.NaN);
                return;
            }
            if (_NextRun)
            {
                // The seed heading is the direction of travel from the first fix to this one. If
                // both fixes coincide, Atan2(0,0) gives 0.
                _LastState.Azimuth = (float)Math.Atan2(AntennaPoint.Y - _LastState.Point.Y, AntennaPoint.X - _LastState.Point.X);
                _NextRun = false;
            }

            Status.IsValid = true;

            //Estimando Azimut Sobre RBO a partir de Posicion y Orientacion del giro de las Ruedas.           
            AntennaState lresu = add_offset2(_LastState, AntennaPoint);

            // Store the raw fix, not the estimated point, because add_offset2 projects back from
            // the raw previous position.
            _LastState.Point = AntennaPoint;
            _LastState.Azimuth = lresu.Azimuth;
            ResuPoint = lresu.Point;
            // A failed estimate has no heading: keep it out of the average, or it spoils the
            // next estimates once the antenna starts again.
            if (!Status.IsValid)
                return;

            // Turns a math angle (counterclockwise from +X) into a compass-style azimuth
            // (clockwise from +Y). For example, a heading of 0 rad gives PI/2, and PI gives -PI/2,
            // which is then wrapped to 3PI/2.
            ResuAzimutRad = (float)Math.PI/2 - _LastState.Azimuth; 
           
            if (ResuAzimutRad < 0)
                ResuAzimutRad = ResuAzimutRad + (float)Math.PI*2;

            // Averaging is done on wrapped radians so that values near 0 and 2PI do not cancel
            // each other.
            ResuAzimutRad = GeometryGua.Angle.AverageRadian360
                (buffAverageResuAzimutRad, Setup.ResuAzimutRadAverageCount, ResuAzimutRad);
            ResuAzimutGrade = GeometryGua.ConvertRadToGrades(ResuAzimutRad); 
        }
        #endregion

        #region Add Offset2 (Sin Calculos de slopes)
        /// <summary>
        /// Places a point OffsetVertical metres behind the previous fix along the previous heading.
        /// It then finds where that line meets the circle of radius OffsetVertical around the new
        /// fix. The new heading points from that intersection to the new fix.
        /// </summary>
        private static AntennaState add_offset2(AntennaState prev, CPointF aPoint)
        {
            CPointF ractCentroEnPrev = prev.Point;
            float PrevAzimutAbsRad = prev.Azimuth;

            CPointF lAntenSin = new CPointF
                (prev.Point.X - Setup.OffsetVertical * (float)Math.Cos(PrevAzimutAbsRad),
                prev.Point.Y - Setup.OffsetVertical * (float)Math.Sin(PrevAzimutAbsRad));

            CPointF PointResu = GetIntersectionPoint(aPoint, Setup.OffsetVertical, lAntenSin, ractCentroEnPrev);
            float l_azimutaux = (float)Math.Atan2(aPoint.Y - PointResu.Y, aPoint.X - PointResu.X);

            return new AntennaState(PointResu, l_azimutaux);
        }
	    #endregion

        #region GetIntersectionPoint
        /// <summary>
        /// Solves |Antena + t*(wPoint-Antena) - P| = R for t. A degenerate direction or a negative
        /// discriminant marks the state invalid and forces re-initialisation.
        /// </summary>
        private static CPointF GetIntersectionPoint(CPointF P, float R, CPointF Antena, CPointF wPoint)
        {
            float t;
            float vx = wPoint.X - Antena.X;
            float vy = wPoint.Y - Antena.Y;

            float a = vx * vx + vy * vy;
            float b = 2 * (vx * (Antena.X - P.X) + vy * (Antena.Y - P.Y));

            float c = (Antena.X - P.X) * (Antena.X - P.X) + (Antena.Y - P.Y) * (Antena.Y - P.Y) - R * R;
            float det = b * b - 4 * a * c;
            // If a is near zero, Antena and wPoint coincide (OffsetVertical is 0), so there is no
            // line to intersect.
            if ((a <= 0.0000001) || (det < 0))
            {
                // No real solutions.
                Status.IsValid = false;
                _FirstRun = true;
                _NextRun = false;
                return new CPointF(float.NaN,float.NaN);
            }

            if (det == 0)
            {
                // One solution.
                t = -b / (2 * a);                             
                return new CPointF(Antena.X + t * vx,Antena.Y + t * vy);
            }
            // Two solutions.
            t = (float)((-b + Math.Sqrt(det)) / (2 * a));
            CPointF Pe1 = new CPointF(Antena.X + t * vx,Antena.Y + t * vy);
            t = (float)((-b - Math.Sqrt(det)) / (2 * a));
            CPointF Pe2 = new CPointF(Antena.X + t * vx,Antena.Y + t * vy);
            // Of the two intersections, keeps the one nearer the point behind the previous fix.
            if(GeometryGua.DistanceTwoPointF(Antena,Pe1) < GeometryGua.DistanceTwoPointF(Antena,Pe2))
                return Pe1;
            return Pe2;  
        }
	    #endregion

        #region Utils Función Speed Angular
        ///<summary>
        ///Calcula la Velocidad Angular de Antena en Rad/Seg.
        ///Actualizar en el mismo Thread de "UpdatePoint"
        ///</summary>
        public static void UpdateSpeedAngular()
        {
            // Uses the elapsed time since the last call. A gap outside (0, 2) seconds yields zero
            // speed but still refreshes the stored time and angle.
            float SpeedAngular_time = (Environment.TickCount - _LastTickCount) / 1000f;
            SpeedAngular = 0;
            if (SpeedAngular_time > 0 && SpeedAngular_time < 2)
            {
                float SpeedAngular_w = ResuAzimutRad - _LastResuAzimutRad;
                // Unwraps the difference across 0/2PI. For example, going from 6.2 to 0.1 gives
                // -6.1, which becomes about +0.18 rad.
                if (SpeedAngular_w < -Math.PI / 2)
                    SpeedAngular_w = SpeedAngular_w + 2 * (float)Math.PI;
                else if (SpeedAngular_w > Math.PI / 2)
                    SpeedAngular_w = SpeedAngular_w - 2 * (float)Math.PI;
                SpeedAngular = SpeedAngular_w / SpeedAngular_time;
                SpeedAngular = GeometryGua.AverageStdFloat(buffAverageSpeedAngular, Setup.SpeedAngularAverageCount, SpeedAngular);

                //Speed Angular aplicar factor de ajuste
                SpeedAngular *= Setup.FactorAjustmentSpeedAngular;
            }
            // Updated on every call, so the next interval is always measured from this call.
            _LastTickCount = Environment.TickCount;
            _LastResuAzimutRad = ResuAzimutRad;
        }
	    #endregion
    }
}
