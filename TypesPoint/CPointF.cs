namespace TypesPoint
{
    ///<summary>
    ///Punto con coordenadas float.
    ///</summary>
    public struct CPointF
    {
        public float X;
        public float Y;

        public CPointF(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
