using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Keeps the training camera on the training dog, the first child of target, from the side that
    /// the static flags name: behind it, at its left, or in front of it at the finish.
    /// </summary>
    public class SmoothFollow : MonoBehaviour
    {
        public static bool LeftView;
        public static bool BackView;
        public static bool FrontView;
        public Transform target;
        public float distance = 6f;
        public float height = 3f;
        public float damping = 3f;

        void LateUpdate()
        {
            if (target == null || target.childCount == 0)
            {
                return;
            }
            Transform dog = target.GetChild(0);
            Vector3 side = -dog.forward;
            if (LeftView)
            {
                side = -dog.right;
            }
            else if (BackView)
            {
                side = -dog.forward;
            }
            else if (FrontView)
            {
                side = dog.forward;
            }
            Vector3 wanted = dog.position + side * distance + Vector3.up * height;
            transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
            transform.LookAt(dog);
        }
    }
}
