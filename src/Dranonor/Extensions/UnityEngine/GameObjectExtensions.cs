/*
 * Adds GameObject helpers for 2D raycasts with debug lines, name searches through the hierarchy,
 * listing and destroying children, recursive layer setting, and the 2D angle toward another
 * object. Each method reads or changes only the given object and its transform children.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Dranonor.Extensions.UnityEngine
{
    public static class GameObjectExtensions
    {
        //線を表示する時間
        private const float RayDisplayTime = 0.2f; 

        //rayを打ちかえす
        public static RaycastHit2D RaycastAndDraw(this GameObject self, float plusX, float plusY, Vector2 direction, float maxDistance, int layerMask)
        {
            // The cast starts from the object's position shifted by plusX and plusY along world
            // axes, and the Vector2 cast drops z.
            var position = (Vector2)self.transform.position;
            position.x += plusX;
            position.y += plusY;
            RaycastHit2D hit = Physics2D.Raycast(position, direction, maxDistance, layerMask);
            // A hit draws a blue line up to the hit point, while a miss draws a green line the
            // full maxDistance, each shown for RayDisplayTime seconds without depth testing.
            if (hit.collider)
            {
                Debug.DrawRay(position, hit.point - position, Color.blue, RayDisplayTime, false);
            }
            else
            {
                Debug.DrawRay(position, direction * maxDistance, Color.green, RayDisplayTime, false);
            }

            return hit; // 最後にRaycastの結果を返します。
        }

        
        public static GameObject FindDeep(this GameObject self, string name, bool includeInactive = false)
        {
            // GetComponentsInChildren includes the object itself, so self can match; the first
            // match in the returned order wins, and null means nothing matched.
            foreach (Transform obj in self.GetComponentsInChildren<Transform>(includeInactive))
            {
                if (obj.name == name) return obj.gameObject;
            }

            return null;
        }


        public static List<GameObject> FindDeepIndexOf(this GameObject self, string name, bool includeInactive = false)
        {
            List<GameObject> list = new List<GameObject>();
            
            foreach (Transform obj in self.GetComponentsInChildren<Transform>(includeInactive))
            {
                // Matches any name that contains the text, so an empty name returns every object
                // searched.
                if (obj.name.IndexOf(name) != -1) list.Add(obj.gameObject);
            }

            return list;
        }

        public static Transform[] GetChildren(this GameObject parent)
        {
            var children = new Transform[parent.transform.childCount];
            for (var childCnt = 0; parent.transform.childCount > childCnt; childCnt++)
                children[childCnt] = parent.transform.GetChild(childCnt);

            return children;
        }

        //自分にぶら下げている子オブジェクトを全て破棄します。
        public static void DestroyChildObject(this GameObject self)
        {
            int childCount = self.transform.childCount;
            for (int i = 0; i < childCount; i++) {
                // Destroy is deferred to the end of the frame, so childCount and the GetChild
                // indexes stay valid throughout the loop.
                Object.Destroy(self.transform.GetChild(i).gameObject);
            }
        }
        public static void SetLayerChildrens(this GameObject self, int layerNo)
        {
            self.layer = layerNo;

            foreach (Transform n in self.transform)
            {
                // Recursion sets each object's layer before its children's, reaching every
                // descendant.
                SetLayerChildrens(n.gameObject, layerNo);
            }
        }

        public static float GetAngle2D(this GameObject self,GameObject target)
        {
            Vector2 pos = target.transform.position - self.transform.position;
            // Returns degrees from -180 to 180, with 0 along +x and 90 along +y; differences in z
            // are ignored.
            return( Mathf.Atan2( pos.y, pos.x ) * Mathf.Rad2Deg );
        }



    }
}
