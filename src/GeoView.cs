/*
 * Projects 3D points to 2D view coordinates: a rotation about the Y axis by SpinLong degrees and
 * one about the X axis by SpinLat degrees are combined into one matrix, which ProjectTo2D applies
 * before a perspective divide scaled by Scale. Changes to the public fields take effect only after
 * the matching Set...Rotation call rebuilds the combined matrix.
 */
using System.Windows.Forms;


namespace TelvoTor
{
    //=======
    internal class GeoView  //-- USA is from 50 degr N down to 24 degr N
    {
        private const double OneDegreeInRadians = 0.017453292519943295;  // 2 pi / 360

        //---------------
        private Vector3 LongitudeAxis;  //-- these are unit vectors around which we rotate
        private Vector3 LatitudeAxis;  

        private Matrix3 LongitudeMatrix;
        private Matrix3 LatitudeMatrix;
        /// <summary>
        /// Product of the two matrices above, recomputed by both setters so it always uses the
        /// latest of each.
        /// </summary>
        private Matrix3 CombinedMatrix;

        public double Scale;
        public double SpinLat;
        public double SpinLong;

        //--------
        internal GeoView()
        {
            LongitudeAxis.X = 0.0;
            LongitudeAxis.Y = 1.0;     //-- rotate the horizontal plane around the vertical (non rotating) axis
            LongitudeAxis.Z = 0.0;

            LatitudeAxis.X = 1.0;      //-- rotate the spinning world around a north to south axis
            LatitudeAxis.Y = 0.0;
            LatitudeAxis.Z = 0.0;

            SetOriginalView();
        }

        //-------------------------
        internal void SetOriginalView()
        {
            Scale = 140.0;
            SpinLat = 38.0;
            SpinLong = 97.0;

            // The first multiply uses a latitude matrix not built yet; the next call recomputes
            // the product, so the result is correct once both calls have run.
            SetLongitudeRotation();
            SetLatitudeRotation();
        }

        //-------------------------
        internal void SetLongitudeRotation()
        {
            double AngleInRadians = OneDegreeInRadians * SpinLong;
            LongitudeMatrix = MatrixMath.CreateRotationMatrix3(LongitudeAxis, AngleInRadians);

            MatrixMath.Matrix3Multiply(ref CombinedMatrix, LongitudeMatrix, LatitudeMatrix);
        }

        //-------------------------
        internal void SetLatitudeRotation()
        {
            double AngleInRadians = OneDegreeInRadians * SpinLat;
            LatitudeMatrix = MatrixMath.CreateRotationMatrix3(LatitudeAxis, AngleInRadians);

            MatrixMath.Matrix3Multiply(ref CombinedMatrix, LongitudeMatrix, LatitudeMatrix);
        }

        //---------------------------------------------------------
        internal void ProjectTo2D(Vector3 InVect, ref Vector3 OutVect)
        {
            OutVect.X = (InVect.X * CombinedMatrix.R0C0) + (InVect.Y * CombinedMatrix.R1C0) + (InVect.Z * CombinedMatrix.R2C0);
            OutVect.Y = (InVect.X * CombinedMatrix.R0C1) + (InVect.Y * CombinedMatrix.R1C1) + (InVect.Z * CombinedMatrix.R2C1);
            OutVect.Z = (InVect.X * CombinedMatrix.R0C2) + (InVect.Y * CombinedMatrix.R1C2) + (InVect.Z * CombinedMatrix.R2C2) ;

            // Shifting by 2 keeps Z between -3 and -1 for any rotated Z from -1 to 1, so the
            // divide never hits zero. A rotated Z of 1 gives -1 and a factor of -10.
            OutVect.Z = OutVect.Z - 2.0;

            double scaleFactor;
            double InvZ = 1.0 / OutVect.Z;
            scaleFactor = 10.0 * InvZ;   

            OutVect.X = scaleFactor * OutVect.X * Scale;
            // The factor is negative, so X flips sign while Y keeps its sign: at Scale 140,
            // rotated (0.5, 0.5, 1) maps to X = -700 and Y = 700.
            OutVect.Y = (-scaleFactor) * OutVect.Y  * Scale; 
        }


        //-----------------
    }
}
