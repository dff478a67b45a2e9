// Stand-in for Unity's Camera: nothing is drawn; the projection math (rays from screen points, world to
// viewport) is real, with Unity's conventions: screen origin bottom-left, the camera looks
// along +Z of its transform, ray origins on the near plane; the camera fills the screen.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float near = 0.3f;
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
                    foreach (Camera c in go.GetComponents(typeof(Camera)))
                        if (c.enabled) return c;
                return null;
            }
        }

        // Half extents of the view at distance 1.
        Vector2 Extent()
        {
            float h = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
            return new Vector2(h * pixelWidth / pixelHeight, h);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector2 e = Extent();
            float x = (position.x / pixelWidth * 2f - 1f) * e.x, y = (position.y / pixelHeight * 2f - 1f) * e.y;
            var d = new Vector3(x, y, 1f);
            return new Ray(transform.position + transform.rotation * (d * near), transform.rotation * d);
        }
        /// <summary>x, y in 0..1 across the screen; z the distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 e = Extent();
            return new Vector3((l.x / (l.z * e.x) + 1f) * 0.5f, (l.y / (l.z * e.y) + 1f) * 0.5f, l.z);
        }
    }
}
