using System;


namespace TelvoTor
{
    /// <summary>
    /// 3 by 3 matrix helpers for GeoView. Points are row vectors multiplied on the left
    /// (out = in * M), as in GeoView.ProjectTo2D.
    /// </summary>
    internal static class MatrixMath
    {
        /// <summary>
        /// The matrix that turns a row vector by Radians about Axis, counterclockwise when seen
        /// from the tip of the axis (right-hand rule). The axis is normalized first.
        /// </summary>
        internal static Matrix3 CreateRotationMatrix3(Vector3 Axis, double Radians)
        {
            double Length = Math.Sqrt((Axis.X * Axis.X) + (Axis.Y * Axis.Y) + (Axis.Z * Axis.Z));
            double X = 0.0;
            double Y = 0.0;
            double Z = 0.0;
            if (Length > 0.0)
            {
                X = Axis.X / Length;
                Y = Axis.Y / Length;
                Z = Axis.Z / Length;
            }

            double C = Math.Cos(Radians);
            double S = Math.Sin(Radians);
            double T = 1.0 - C;

            // The transpose of the usual column-vector rotation matrix, because the vector is
            // multiplied as a row.
            Matrix3 M;
            M.R0C0 = C + (X * X * T);
            M.R0C1 = (X * Y * T) + (Z * S);
            M.R0C2 = (X * Z * T) - (Y * S);
            M.R1C0 = (X * Y * T) - (Z * S);
            M.R1C1 = C + (Y * Y * T);
            M.R1C2 = (Y * Z * T) + (X * S);
            M.R2C0 = (X * Z * T) + (Y * S);
            M.R2C1 = (Y * Z * T) - (X * S);
            M.R2C2 = C + (Z * Z * T);
            return M;
        }

        /// <summary>
        /// Result = A * B. With row vectors, multiplying by Result applies A first, then B.
        /// </summary>
        internal static void Matrix3Multiply(ref Matrix3 Result, Matrix3 A, Matrix3 B)
        {
            Result.R0C0 = (A.R0C0 * B.R0C0) + (A.R0C1 * B.R1C0) + (A.R0C2 * B.R2C0);
            Result.R0C1 = (A.R0C0 * B.R0C1) + (A.R0C1 * B.R1C1) + (A.R0C2 * B.R2C1);
            Result.R0C2 = (A.R0C0 * B.R0C2) + (A.R0C1 * B.R1C2) + (A.R0C2 * B.R2C2);

            Result.R1C0 = (A.R1C0 * B.R0C0) + (A.R1C1 * B.R1C0) + (A.R1C2 * B.R2C0);
            Result.R1C1 = (A.R1C0 * B.R0C1) + (A.R1C1 * B.R1C1) + (A.R1C2 * B.R2C1);
            Result.R1C2 = (A.R1C0 * B.R0C2) + (A.R1C1 * B.R1C2) + (A.R1C2 * B.R2C2);

            Result.R2C0 = (A.R2C0 * B.R0C0) + (A.R2C1 * B.R1C0) + (A.R2C2 * B.R2C0);
            Result.R2C1 = (A.R2C0 * B.R0C1) + (A.R2C1 * B.R1C1) + (A.R2C2 * B.R2C1);
            Result.R2C2 = (A.R2C0 * B.R0C2) + (A.R2C1 * B.R1C2) + (A.R2C2 * B.R2C2);
        }
    }
}
