// Stand-in for Unity's Camera: nothing is drawn; the projection math (rays from screen points, world to
// viewport) is real, with Unity's conventions: screen origin bottom-left, the camera looks
// along +Z of its transform, ray origins on the near plane.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float? _aspect;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        /// <summary>The viewport on the screen, normalized (0,0,1,1 is the whole screen).</summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public Rect pixelRect
        {
            get { var r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
            set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        /// <summary>Width over height of the pixel rect, unless set.</summary>
        public float aspect
        {
            get { var r = pixelRect; return _aspect ?? (r.height > 0 ? r.width / r.height : 1f); }
            set { _aspect = value; }
        }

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

        // Half extents of the view at distance 1 (perspective) or of the box (orthographic).
        Vector2 Extent()
        {
            float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
            return new Vector2(h * aspect, h);
        }
        Vector3 ToWorld(Vector3 local) { return transform.position + transform.rotation * local; }
        Vector3 ToLocal(Vector3 world) { return Quaternion.Inverse(transform.rotation) * (world - transform.position); }

        public Vector3 ScreenToViewportPoint(Vector3 p) { var r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            Vector2 e = Extent();
            float x = (v.x * 2f - 1f) * e.x, y = (v.y * 2f - 1f) * e.y;
            if (orthographic) return new Ray(ToWorld(new Vector3(x, y, nearClipPlane)), transform.rotation * Vector3.forward);
            var d = new Vector3(x, y, 1f);
            return new Ray(ToWorld(d * nearClipPlane), transform.rotation * d);
        }
        /// <summary>x, y in 0..1 across the camera's rect; z the distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 l = ToLocal(position);
            Vector2 e = Extent();
            float k = orthographic ? 1f : l.z;
            return new Vector3((l.x / (k * e.x) + 1f) * 0.5f, (l.y / (k * e.y) + 1f) * 0.5f, l.z);
        }
    }
}
