// Stand-in for the engine's Matrix4x4: translation, rotation and scale, inverse, points.
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Matrix4x4
    {
        Numerics.Matrix4x4 matrix;

        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
        {
            Matrix4x4 trs;
            trs.matrix = Numerics.Matrix4x4.CreateScale(scale.x, scale.y, scale.z)
                * Numerics.Matrix4x4.CreateFromQuaternion(new Numerics.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w))
                * Numerics.Matrix4x4.CreateTranslation(position.x, position.y, position.z);
            return trs;
        }

        public Matrix4x4 inverse
        {
            get
            {
                Matrix4x4 inverted;
                Numerics.Matrix4x4.Invert(matrix, out inverted.matrix);
                return inverted;
            }
        }

        public Vector3 MultiplyPoint(Vector3 point)
        {
            Numerics.Vector3 result = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), matrix);
            return new Vector3(result.X, result.Y, result.Z);
        }
    }
}
