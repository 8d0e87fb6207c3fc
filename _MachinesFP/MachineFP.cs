/*
 * Draws a top-down machine in OpenGL ES: a tractor body of fixed rectangles and a working bar at
 * its origin, shown either as one strip or as alternating-colour sections. Template shapes are
 * stored in base units and scaled into drawable copies by the working width times a correction
 * factor. SectionsUpdateLists, or the AnchoLabor and FactorCorrection setters, rebuild the section
 * rectangles and all scaled copies. DrawMachine only reads those copies. It must therefore be
 * called after SectionsUpdateLists, or the section loop has no sections to draw.
 */
using System.Drawing;
using TypesPoint;
using _OpenGL;

namespace _MachinesFP
{
    public static class MachineFP
    {
        /// <summary>
        /// Number of sections in use; it is set only by SectionsUpdateLists and bounds every
        /// section loop. It stays 0 until that call, and above 7 it would overrun the arrays sized
        /// 7.
        /// </summary>
        static int CountSections;
        static Point position;
        /// <summary>
        /// When true, DrawMachine draws each section as its own strip; when false, it draws the
        /// whole bar as one rectangle in colorBarA.
        /// </summary>
        public static bool SectionsToUse = true;

        /// <summary>
        /// Per-section lengths copied in by SectionsUpdateLists. Only their ratios to the total are
        /// used, so the units do not matter.
        /// </summary>
        static float[] SectionsLength = new float[7];
        /// <summary>
        /// Section rectangles in base units, with the same corner order as the templates below;
        /// SectionsTransform holds the same corners after scaling.
        /// </summary>
        static CPointF[,] Sections = new CPointF[7, 4];
        static CPointF[,] SectionsTransform = new CPointF[7, 4];

        /// <summary>
        /// Template shapes in base units. Each rectangle lists its corners as (x1, top), (x1,
        /// bottom), (x2, top), (x2, bottom). The tractor parts sit above y = 40, and the bar
        /// occupies y 0..30.
        /// </summary>
        static CPointF[] BoxLeftPoints = new[]
                                         {
                                             new CPointF(-70, 430),
                                             new CPointF(-70, 390),
                                             new CPointF(-50, 430),
                                             new CPointF(-50, 390)
                                         };

        static CPointF[] BoxRightPoints = new[]
                                          {
                                              new CPointF(70, 430),
                                              new CPointF(70, 390),
                                              new CPointF(50, 430),
                                              new CPointF(50, 390)
                                          };

        static CPointF[] CentrPanelPoints = new[]
                                            {
                                                new CPointF(-40, 450),
                                                new CPointF(-40, 330),
                                                new CPointF(40, 450),
                                                new CPointF(40, 330)
                                            };

        static CPointF[] PanelInferCentrPoints = new[]
                                                 {
                                                     new CPointF(-40, 320),
                                                     new CPointF(-85, 300),
                                                     new CPointF(40, 320),
                                                     new CPointF(85, 300)
                                                 };

        static CPointF[] PanelLeftPoints = new[]
                                           {
                                               new CPointF(-85, 290),
                                               new CPointF(-85, 140),
                                               new CPointF(85, 290),
                                               new CPointF(85, 140)
                                           };

        static CPointF[] BoxBarLeft = new[]
                                     {
                                         new CPointF(-145, 265),
                                         new CPointF(-145, 165),
                                         new CPointF(-95, 265),
                                         new CPointF(-95, 165)
                                     };

        static CPointF[] BoxBarRight = new[]
                                      {
                                          new CPointF(145, 265),
                                          new CPointF(145, 165),
                                          new CPointF(95, 265),
                                          new CPointF(95, 165)
                                      };

        /// <summary>
        /// Three corners: the apex at (0, 140) and a base from x = -115 to 115 at y = 40.
        /// </summary>
        static CPointF[] TriangleLabor = new[]
                                         {
                                             new CPointF(0, 140),
                                             new CPointF(-115, 40),
                                             new CPointF(115, 40)
                                         };

        /// <summary>
        /// Full bar spanning 700 base units in x, centred on the origin. defineBoxBars slices this
        /// same span into sections.
        /// </summary>
        static CPointF[] RectBarOrigin = new[]
                                         {
                                             new CPointF(-350, 30),
                                             new CPointF(-350, 0),
                                             new CPointF(350, 30),
                                             new CPointF(350, 0)
                                         };

        /// <summary>
        /// Scaled copies of the templates, overwritten in place by defineDataSolvedTactor on each
        /// rebuild.
        /// </summary>
        static CPointF[] ptBoxLeft = new CPointF[4];
        static CPointF[] ptBoxRight = new CPointF[4];
        static CPointF[] ptCentrPanel = new CPointF[4];
        static CPointF[] ptPanelInferCentr = new CPointF[4];
        static CPointF[] ptPanelLeft = new CPointF[4];
        static CPointF[] ptBoxBarL = new CPointF[4];
        static CPointF[] ptBoxBarR = new CPointF[4];

        static CPointF[] ptTriLabor = new CPointF[3];
        static CPointF[] ptRectBarTrans = new CPointF[4];
        static CPointF[] ptSectionTrans = new CPointF[4];

        /// <summary>
        /// Working width that sets the overall scale. Every template coordinate is multiplied by
        /// anchoLabor * factorCorrection / 1000.
        /// </summary>
        static float anchoLabor = 20;
        static float alfaBar = 1;
        static Color colorBarA = Color.Green;
        static Color colorBarB = Color.GreenYellow;
        static float alfaTractor = 0.8F;
        static Color colorTractor = Color.Navy;
        static float alfaTriangle = 0.8F;
        static Color colorTriangle = Color.White;
        /// <summary>
        /// With this value the 700-unit bar scales to about anchoLabor: 700 * 1.428 / 1000 =
        /// 0.9996, so a width of 20 gives a bar about 19.99 wide.
        /// </summary>
        static float factorCorrection = 1.428F;

        /// <summary>
        /// sectionsLength must have at least seven entries, because all seven are copied regardless
        /// of count. count may not exceed seven.
        /// </summary>
        public static void SectionsUpdateLists(int count, float[] sectionsLength)
        {
            CountSections = count;
            for (int i = 0; i < SectionsLength.Length; i++)
            {
                SectionsLength[i] = sectionsLength[i];
            }
            // Sections must be rebuilt before defineDataSolvedTactor runs, since that method
            // scales the freshly computed Sections into SectionsTransform.
            defineBoxBars();
            defineDataSolvedTactor();
        }

        /// <summary>
        /// Splits the 700-unit bar into CountSections adjacent rectangles whose widths are
        /// proportional to their lengths. Each section starts where the previous one ended.
        /// Example: lengths 2, 1, 1 give a total of 4 and fractions 0.5, 0.25, 0.25, so the x
        /// ranges are -350..0, 0..175 and 175..350.
        /// </summary>
        static void defineBoxBars()
        {
            float total = 0;
            float[] percents = new float[CountSections];

            // The total covers only the first CountSections lengths, so any unused slots do not
            // shrink the fractions. If those lengths sum to zero, each fraction is 0/0, which is
            // NaN.
            for (int q = 0; q < CountSections; q++)
            {
                total += SectionsLength[q];
            }

            for (int i = 0; i < CountSections; i++)
            {
                percents[i] = SectionsLength[i] / total;
            }

            float current = 0;

            for (int i = 0; i < CountSections; i++)
            {
                // dif is the running fraction at the section's right edge. Mapping a fraction f to
                // f * 700 - 350 turns 0..1 into -350..350.
                float dif = current + percents[i];

                Sections[i, 0].X = current * 700 - 350;
                Sections[i, 0].Y = 30;
                Sections[i, 1].X = current * 700 - 350;
                Sections[i, 1].Y = 0;
                Sections[i, 2].X = dif * 700 - 350;
                Sections[i, 2].Y = 30;
                Sections[i, 3].X = dif * 700 - 350;
                Sections[i, 3].Y = 0;

                // current carries the right edge forward, so the sections tile the bar with no
                // gaps, and the last one ends at 350 up to float rounding.
                current += percents[i];
            }
        }


        /// <summary>
        /// Scales every template, and the first CountSections rows of Sections, by anchoLabor *
        /// factorCorrection / 1000. Example: with 20 and 1.428 the factor is 0.02856, so the
        /// BoxLeft corner (-70, 430) becomes about (-1.999, 12.281).
        /// </summary>
        static void defineDataSolvedTactor()
        {
            for (int i = 0; i < BoxLeftPoints.Length; i++)
            {
                ptBoxLeft[i].X = BoxLeftPoints[i].X * anchoLabor * factorCorrection / 1000;
                ptBoxLeft[i].Y = BoxLeftPoints[i].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int i = 0; i < BoxRightPoints.Length; i++)
            {
                ptBoxRight[i].X = BoxRightPoints[i].X * anchoLabor * factorCorrection / 1000;
                ptBoxRight[i].Y = BoxRightPoints[i].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int i = 0; i < CentrPanelPoints.Length; i++)
            {
                ptCentrPanel[i].X = CentrPanelPoints[i].X * anchoLabor * factorCorrection / 1000;
                ptCentrPanel[i].Y = CentrPanelPoints[i].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int i = 0; i < PanelInferCentrPoints.Length; i++)
            {
                ptPanelInferCentr[i].X = PanelInferCentrPoints[i].X * anchoLabor * factorCorrection / 1000;
                ptPanelInferCentr[i].Y = PanelInferCentrPoints[i].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int i = 0; i < PanelLeftPoints.Length; i++)
            {
                ptPanelLeft[i].X = PanelLeftPoints[i].X * anchoLabor * factorCorrection / 1000;
                ptPanelLeft[i].Y = PanelLeftPoints[i].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int i = 0; i < BoxBarLeft.Length; i++)
            {
                ptBoxBarL[i].X = BoxBarLeft[i].X * anchoLabor * factorCorrection / 1000;
                ptBoxBarL[i].Y = BoxBarLeft[i].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int i = 0; i < BoxBarRight.Length; i++)
            {
                ptBoxBarR[i].X = BoxBarRight[i].X * anchoLabor * factorCorrection / 1000;
                ptBoxBarR[i].Y = BoxBarRight[i].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int i = 0; i < TriangleLabor.Length; i++)
            {
                ptTriLabor[i].X = TriangleLabor[i].X * anchoLabor * factorCorrection / 1000;
                ptTriLabor[i].Y = TriangleLabor[i].Y * anchoLabor * factorCorrection / 1000;
            }

            for (int i = 0; i < RectBarOrigin.Length; i++)
            {
                ptRectBarTrans[i].X = RectBarOrigin[i].X * anchoLabor * factorCorrection / 1000;
                ptRectBarTrans[i].Y = RectBarOrigin[i].Y * anchoLabor * factorCorrection / 1000;
            }

            // Only sections in use are scaled. Rows at or beyond CountSections keep whatever they
            // held before.
            for (int q = 0; q < CountSections; q++)
            {
                for (int i = 0; i < 4; i++)
                {
                    SectionsTransform[q, i].X = Sections[q, i].X * anchoLabor * factorCorrection / 1000;
                    SectionsTransform[q, i].Y = Sections[q, i].Y * anchoLabor * factorCorrection / 1000;
                }
            }
        }

        /// <summary>
        /// Draws at (x, y), turning the tractor parts by anguloTractor and the bar by anguloBar.
        /// Angles are in degrees, as glRotatef expects. Every polygon is preceded by the same
        /// translate-and-rotate calls, with the bar's calls taking anguloBar instead.
        /// </summary>
        public static void DrawMachine(float x, float y, float anguloBar, float anguloTractor)
        {
            //----------------------------      Parte derecha inferior del tractor   -----------------------------

            OpenGLES.gl.Translatef(x, y, 0);
            // The angle is negated because glRotatef turns counter-clockwise about +z for positive
            // values, so a positive anguloTractor turns the shape clockwise.
            OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);

            // The two lower boxes and the two bar boxes use a fixed black at 0.7 alpha. The three
            // panels use the configurable colorTractor and alfaTractor.
            OpenGl.DibujarPoligono(ptBoxLeft, Color.Black, 0.7F);

            //----------------------------      Parte izquierda inferior del tractor   -----------------------------

            OpenGLES.gl.Translatef(x, y, 0);
            OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);

            OpenGl.DibujarPoligono(ptBoxRight, Color.Black, 0.7F);

            //----------------------------      Caja para barras   -----------------------------

            OpenGLES.gl.Translatef(x, y, 0);
            OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);

            OpenGl.DibujarPoligono(ptBoxBarR, Color.Black, 0.7F);

            //----------------------------      Caja para barras   -----------------------------

            OpenGLES.gl.Translatef(x, y, 0);
            OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);

            OpenGl.DibujarPoligono(ptBoxBarL, Color.Black, 0.7F);

            //----------------------------      Parte del centro del tractor   -----------------------------

            OpenGLES.gl.Translatef(x, y, 0);
            OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);

            OpenGl.DibujarPoligono(ptCentrPanel, colorTractor, alfaTractor);

            //----------------------------      Parte media del tractor   -----------------------------

            OpenGLES.gl.Translatef(x, y, 0);
            OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);

            OpenGl.DibujarPoligono(ptPanelInferCentr, colorTractor, alfaTractor);

            //----------------------------      Parte media del tractor   -----------------------------

            OpenGLES.gl.Translatef(x, y, 0);
            OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);

            OpenGl.DibujarPoligono(ptPanelLeft, colorTractor, alfaTractor);

            // Here the whole bar is one rectangle, and the section layout is ignored.
            if (!SectionsToUse)
            {

                //----------------------------      Labor   -----------------------------------               

                OpenGLES.gl.Translatef(x, y, 0);
                OpenGLES.gl.Rotatef(-anguloBar, 0, 0, 1);

                OpenGl.DibujarPoligono(ptRectBarTrans, colorBarA, alfaBar);


            }
            else
            {
                // Draws nothing when CountSections is 0, that is, before SectionsUpdateLists has
                // run.
                for (int q = 0; q < CountSections; q++)
                {
                    //----------------------------      Labor   -----------------------------------               

                    OpenGLES.gl.Translatef(x, y, 0);
                    OpenGLES.gl.Rotatef(-anguloBar, 0, 0, 1);


                    for (int i = 0; i < 4; i++)
                    {
                        // ptSectionTrans serves as a scratch buffer for each section's corners, so
                        // it is overwritten on every pass; ptRectBarTrans keeps the whole bar.
                        ptSectionTrans[i] = SectionsTransform[q, i];
                    }

                    // Colours alternate by index: even sections use colorBarA and odd ones use
                    // colorBarB. Example: three sections draw as A, B, A, so neighbours stay
                    // distinguishable.
                    if ((q % 2) == 0)
                    {
                        OpenGl.DibujarPoligono(ptSectionTrans, colorBarA, alfaBar);
                    }
                    else
                    {
                        OpenGl.DibujarPoligono(ptSectionTrans, colorBarB, alfaBar);
                    }


                }
            }
        }

        /// <summary>
        /// Stores and returns a point. DrawMachine takes its position from its x and y arguments
        /// instead.
        /// </summary>
        public static Point PositionMachine
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Setting the width rebuilds the sections and rescales every shape at once. Writing the
        /// field directly would leave the scaled copies at the old size.
        /// </summary>
        public static float AnchoLabor
        {
            get { return anchoLabor; }
            set
            {
                anchoLabor = value;
                defineBoxBars();
                defineDataSolvedTactor();
            }
        }

        public static float AlfaBar
        {
            get { return alfaBar; }
            set { alfaBar = value; }
        }

        public static Color ColorBarA
        {
            get { return colorBarA; }
            set { colorBarA = value; }
        }

        public static Color ColorBarB
        {
            get { return colorBarB; }
            set { colorBarB = value; }
        }

        public static float AlfaTractor
        {
            get { return alfaTractor; }
            set { alfaTractor = value; }
        }

        public static Color ColorTractor
        {
            get { return colorTractor; }
            set { colorTractor = value; }
        }

        public static float AlfaTriangle
        {
            get { return alfaTriangle; }
            set { alfaTriangle = value; }
        }

        public static Color ColorTriangle
        {
            get { return colorTriangle; }
            set { colorTriangle = value; }
        }

        /// <summary>
        /// Works like AnchoLabor: the setter reruns both rebuild steps, because the factor is part
        /// of every scaled coordinate.
        /// </summary>
        public static float FactorCorrection
        {
            get { return factorCorrection; }
            set
            {
                factorCorrection = value;
                defineBoxBars();
                defineDataSolvedTactor();
            }
        }
    }
}
