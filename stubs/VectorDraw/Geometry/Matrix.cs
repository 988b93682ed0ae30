// Stand-in for VectorDraw (a CAD system that can't be had here): 4x4 affine transformation matrix.
// Points are column vectors (p' = M p); each builder call applies its operation after the ones before it.
using System;

namespace VectorDraw.Geometry
{
    [Serializable]
    public class Matrix
    {
        double[,] m = Identity();

        public Matrix() { }
        public Matrix(Matrix other) { CopyFrom(other); }

        static double[,] Identity()
        {
            double[,] r = new double[4, 4];
            for (int i = 0; i < 4; i++) r[i, i] = 1;
            return r;
        }

        public double this[int row, int col] { get { return m[row, col]; } set { m[row, col] = value; } }

        public void IdentityMatrix() { m = Identity(); }
        public void CopyFrom(Matrix other) { m = (double[,])other.m.Clone(); }
        public Matrix Clone() { return new Matrix(this); }

        static double[,] Mul(double[,] a, double[,] b)
        {
            double[,] r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++) s += a[i, k] * b[k, j];
                    r[i, j] = s;
                }
            return r;
        }

        /// <summary>Applies op after this matrix (this = op * this).</summary>
        void Apply(double[,] op) { m = Mul(op, m); }

        public void Multiply(Matrix mat) { Apply(mat.m); }
        public static Matrix operator *(Matrix a, Matrix b) { Matrix r = new Matrix(); r.m = Mul(a.m, b.m); return r; }

        public void TranslateMatrix(double dx, double dy, double dz)
        {
            double[,] t = Identity();
            t[0, 3] = dx; t[1, 3] = dy; t[2, 3] = dz;
            Apply(t);
        }
        public void TranslateMatrix(gPoint p) { TranslateMatrix(p.x, p.y, p.z); }
        public void TranslateMatrix(Vector v) { TranslateMatrix(v.x, v.y, v.z); }

        public void ScaleMatrix(double sx, double sy, double sz)
        {
            double[,] s = Identity();
            s[0, 0] = sx; s[1, 1] = sy; s[2, 2] = sz;
            Apply(s);
        }

        void Rotate(int a, int b, double angle)
        {
            double[,] r = Identity();
            double c = Math.Cos(angle), s = Math.Sin(angle);
            r[a, a] = c; r[a, b] = -s; r[b, a] = s; r[b, b] = c;
            Apply(r);
        }
        /// <summary>Rotation by angle about the axis through the origin (Rodrigues).</summary>
        public void RotateAboutAxis(Vector axis, double angle)
        {
            Vector a = axis.Clone();
            a.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double[,] r = Identity();
            r[0, 0] = t * a.x * a.x + c; r[0, 1] = t * a.x * a.y - s * a.z; r[0, 2] = t * a.x * a.z + s * a.y;
            r[1, 0] = t * a.x * a.y + s * a.z; r[1, 1] = t * a.y * a.y + c; r[1, 2] = t * a.y * a.z - s * a.x;
            r[2, 0] = t * a.x * a.z - s * a.y; r[2, 1] = t * a.y * a.z + s * a.x; r[2, 2] = t * a.z * a.z + c;
            Apply(r);
        }

        public void RotateXMatrix(double angle) { Rotate(1, 2, angle); }
        public void RotateYMatrix(double angle) { Rotate(2, 0, angle); }
        public void RotateZMatrix(double angle) { Rotate(0, 1, angle); }

        /// <summary>
        /// Applies the object coordinate system with Z axis along extrusion (zero means world Z) and X axis along xdir
        /// (zero means the arbitrary-axis choice), mapping object coordinates to world coordinates.
        /// </summary>
        public void ApplyECS2WCS(Vector extrusion, Vector xdir)
        {
            Vector z = extrusion == null || extrusion.Length == 0 ? new Vector(0, 0, 1) : extrusion.Clone();
            z.Normalize();
            Vector x;
            if (xdir != null && xdir.Length > 0)
            {
                x = xdir - z * xdir.Dot(z);
                if (x.Length == 0) x = ArbitraryX(z);
            }
            else
                x = ArbitraryX(z);
            x.Normalize();
            Vector y = z.Cross(x);
            y.Normalize();
            double[,] e = Identity();
            e[0, 0] = x.x; e[1, 0] = x.y; e[2, 0] = x.z;
            e[0, 1] = y.x; e[1, 1] = y.y; e[2, 1] = y.z;
            e[0, 2] = z.x; e[1, 2] = z.y; e[2, 2] = z.z;
            Apply(e);
        }
        public void ApplyECS2WCS(Vector extrusion) { ApplyECS2WCS(extrusion, null); }

        static Vector ArbitraryX(Vector z)
        {
            Vector w = Math.Abs(z.x) < 1.0 / 64 && Math.Abs(z.y) < 1.0 / 64 ? new Vector(0, 1, 0) : new Vector(0, 0, 1);
            return w.Cross(z);
        }

        public Vector Xdir { get { Vector v = new Vector(m[0, 0], m[1, 0], m[2, 0]); v.Normalize(); return v; } }
        public Vector Ydir { get { Vector v = new Vector(m[0, 1], m[1, 1], m[2, 1]); v.Normalize(); return v; } }
        public Vector Zdir { get { Vector v = new Vector(m[0, 2], m[1, 2], m[2, 2]); v.Normalize(); return v; } }
        public gPoint Offset { get { return new gPoint(m[0, 3], m[1, 3], m[2, 3]); } }

        public bool IsUnitMatrix()
        {
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    if (Math.Abs(m[i, j] - (i == j ? 1 : 0)) > 1e-12) return false;
            return true;
        }

        public double Determinant() { return Det(m, 4); }

        public double A00 { get { return m[0, 0]; } set { m[0, 0] = value; } }
        public double A01 { get { return m[0, 1]; } set { m[0, 1] = value; } }
        public double A02 { get { return m[0, 2]; } set { m[0, 2] = value; } }
        public double A03 { get { return m[0, 3]; } set { m[0, 3] = value; } }
        public double A10 { get { return m[1, 0]; } set { m[1, 0] = value; } }
        public double A11 { get { return m[1, 1]; } set { m[1, 1] = value; } }
        public double A12 { get { return m[1, 2]; } set { m[1, 2] = value; } }
        public double A13 { get { return m[1, 3]; } set { m[1, 3] = value; } }
        public double A20 { get { return m[2, 0]; } set { m[2, 0] = value; } }
        public double A21 { get { return m[2, 1]; } set { m[2, 1] = value; } }
        public double A22 { get { return m[2, 2]; } set { m[2, 2] = value; } }
        public double A23 { get { return m[2, 3]; } set { m[2, 3] = value; } }

        static double Det(double[,] a, int n)
        {
            if (n == 1) return a[0, 0];
            double d = 0;
            for (int c = 0; c < n; c++)
            {
                double[,] sub = new double[n - 1, n - 1];
                for (int i = 1; i < n; i++)
                    for (int j = 0, k = 0; j < n; j++)
                        if (j != c) sub[i - 1, k++] = a[i, j];
                d += (c % 2 == 0 ? 1 : -1) * a[0, c] * Det(sub, n - 1);
            }
            return d;
        }

        /// <summary>Returns the inverse (Gauss-Jordan); a singular matrix gives the identity.</summary>
        public Matrix GetInvertion()
        {
            double[,] a = (double[,])m.Clone();
            double[,] inv = Identity();
            for (int c = 0; c < 4; c++)
            {
                int piv = c;
                for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[piv, c])) piv = r;
                if (Math.Abs(a[piv, c]) < 1e-300) return new Matrix();
                for (int j = 0; j < 4; j++)
                {
                    double t = a[c, j]; a[c, j] = a[piv, j]; a[piv, j] = t;
                    t = inv[c, j]; inv[c, j] = inv[piv, j]; inv[piv, j] = t;
                }
                double d = a[c, c];
                for (int j = 0; j < 4; j++) { a[c, j] /= d; inv[c, j] /= d; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = a[r, c];
                    if (f == 0) continue;
                    for (int j = 0; j < 4; j++) { a[r, j] -= f * a[c, j]; inv[r, j] -= f * inv[c, j]; }
                }
            }
            Matrix ret = new Matrix();
            ret.m = inv;
            return ret;
        }
        public void Invert() { m = GetInvertion().m; }

        public gPoint Transform(gPoint p)
        {
            return new gPoint(m[0, 0] * p.x + m[0, 1] * p.y + m[0, 2] * p.z + m[0, 3],
                              m[1, 0] * p.x + m[1, 1] * p.y + m[1, 2] * p.z + m[1, 3],
                              m[2, 0] * p.x + m[2, 1] * p.y + m[2, 2] * p.z + m[2, 3]);
        }
        public void Transform(gPoints pts)
        {
            for (int i = 0; i < pts.Count; i++) pts[i] = Transform(pts[i]);
        }
        public Vector Transform(Vector v)
        {
            return new Vector(m[0, 0] * v.x + m[0, 1] * v.y + m[0, 2] * v.z,
                              m[1, 0] * v.x + m[1, 1] * v.y + m[1, 2] * v.z,
                              m[2, 0] * v.x + m[2, 1] * v.y + m[2, 2] * v.z);
        }
        /// <summary>Transforms the direction in place (no translation), optionally normalized.</summary>
        public void TransformVector(Vector v, bool normalize)
        {
            Vector r = Transform(v);
            v.x = r.x; v.y = r.y; v.z = r.z;
            if (normalize) v.Normalize();
        }

        public void Transform(Vertexes verts)
        {
            foreach (Vertex v in verts) { gPoint p = Transform((gPoint)v); v.x = p.x; v.y = p.y; v.z = p.z; }
        }
        public Box Transform(Box b)
        {
            Box r = new Box();
            if (b.IsEmpty) return r;
            foreach (gPoint p in b.GetCorners()) r.AddPoint(Transform(p));
            return r;
        }

        public MatrixProperties Properties { get { return new MatrixProperties(this); } }
    }

    /// <summary>Scales and rotation read back from a matrix.</summary>
    public class MatrixProperties
    {
        readonly Matrix mMat;
        public MatrixProperties(Matrix mat) { mMat = mat; }
        public double ScaleX { get { return mMat.Transform(new Vector(1, 0, 0)).Length; } }
        public double ScaleY { get { return mMat.Transform(new Vector(0, 1, 0)).Length; } }
        public double ScaleZ { get { return mMat.Transform(new Vector(0, 0, 1)).Length; } }
        public double GetScaleXY() { return (ScaleX + ScaleY) / 2; }
        public double RotationZ { get { Vector v = mMat.Transform(new Vector(1, 0, 0)); return Globals.FixAngle(Math.Atan2(v.y, v.x)); } }
    }
}
