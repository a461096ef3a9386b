/*
 * Converts world positions to screen points or to local points inside a canvas, with overloads
 * that fall back to Camera.main for any camera not given.
 */
using UnityEngine;

namespace Dranonor.Extensions.UnityEngine
{
    public static class Vector3Extensions
    {
        public static Vector2 ToScreenPositionCaseScreenSpaceOverlay(this Vector3 position,Camera camera)
        {
            // Projects through the given camera straight to screen pixels, the coordinates a
            // Screen Space Overlay canvas uses.
            return RectTransformUtility.WorldToScreenPoint(camera,position);
        }

        public static Vector2 ToScreenPositionCaseScreenSpaceOverlay(this Vector3 position)
        {
            return position.ToScreenPositionCaseScreenSpaceOverlay(Camera.main);
        }
        
        public static Vector2 ToScreenPositionCaseScreenSpaceCamera(this Vector3 position, Canvas canvas)
        {
            return position.ToScreenPositionCaseScreenSpaceCamera(canvas, Camera.main);
        }

        public static Vector2 ToScreenPositionCaseScreenSpaceCamera(this Vector3 position, Canvas canvas, Camera uiCamera)
        {
            return position.ToScreenPositionCaseScreenSpaceCamera(canvas, uiCamera, Camera.main);
        }

        public static Vector2 ToScreenPositionCaseScreenSpaceCamera(this Vector3 position, Canvas canvas, Camera uiCamera, Camera worldCamera)
        {
            // First projects the position with worldCamera to screen pixels, then maps that point
            // into the canvas RectTransform's local space as seen by uiCamera.
            var screenPosition = RectTransformUtility.WorldToScreenPoint(worldCamera, position);
            var uiPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
          canvas.GetComponent<RectTransform>(),
          screenPosition,
          uiCamera,
          out uiPosition);
            return uiPosition;
        }

        public static Vector3 Clone(this Vector3 vec)
        {
            // Returns a new vector with the same three components.
            return new Vector3(vec.x,vec.y,vec.z);
        }
 
    }
}
