/*
 * Holds double settings for the 3D tank view: camera, rotation and scales.
 */
using LitJson;

namespace Config
{
    public class Tank3DShowInfo
    {
        public double cameraPitchAngle;
        public double cameraDistance;
        public double rotateSpeed;
        public double tankScale;
        public double pedestalScale;
    }
}
