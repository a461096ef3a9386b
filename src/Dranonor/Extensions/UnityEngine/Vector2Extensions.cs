/*
 * Computes angles and unit directions for 2D vectors, tests whether a point lies within the main
 * camera's view, and sorts an input vector into up, right, down or left sectors.
 */
using System;
using UnityEngine;

namespace Dranonor.Extensions.UnityEngine
{
    public static class Vector2Extensions
    {
        /// <summary>
        /// Returns the angle from +x in radians, from -π to π; a zero vector gives 0.
        /// </summary>
        public static float GetRad (this Vector2 self)
        {
            return( Mathf.Atan2( self.y, self.x ) );
        }

        public static float GetAngle (this Vector2 self)
        {
            return( Mathf.Atan2( self.y, self.x ) * Mathf.Rad2Deg );
        }


        public static float GetRad (this Vector2 self, Vector2 target)
        {
            Vector2 pos = target - self;
            return( Mathf.Atan2( pos.y, pos.x ) );
        }

        public static float GetAngle (this Vector2 self, Vector2 target)
        {
            return( self.GetRad( target ) * Mathf.Rad2Deg );
        }

        public static Vector2 GetVector (this Vector2 self, Vector2 target)
        {
            float rad = self.GetRad( target );
            // Returns the unit vector from self toward target; equal points give (1, 0), because
            // the angle is then 0.
            return( new Vector2( Mathf.Cos( rad ), Mathf.Sin( rad ) ) );
        }

        public static bool IsInCamera(this Vector2 self,float gapTop = 0, float gapBtm = 0 , float gapLeft = 0, float gapRight = 0)
        {
            // The bounds come from the main camera's screen corners mapped to world space, and the
            // gaps shrink the box inward; for example, gapLeft = 1 with camMin.x = -8 rejects any
            // x below -7.
            Vector2 camMin = Camera.main.ScreenToWorldPoint( new Vector2( 0, 0 ) );
            Vector2 camMax = Camera.main.ScreenToWorldPoint( new Vector2( Screen.width, Screen.height ) );
            if (self.x < camMin.x + gapLeft) return( false );
            if (self.x > camMax.x - gapRight) return( false );
            if (self.y < camMin.y + gapBtm) return( false );
            if (self.y > camMax.y - gapTop) return( false );
            return true;
        }

        public static bool UpCheck(this Vector2 self, float 入力角度 = 30.0f)
        {
            // An input with both axes under 0.1 in size is treated as no input.
            if (Math.Abs(self.x) < 0.1f && Math.Abs(self.y) < 0.1f) return false;
            var angleRad = self.GetRad();
            var angleDeg = (angleRad*180.0)/Math.PI;
                    
            // With the default of 30, the open range from 60 to 120 degrees counts as up, while
            // exactly 60 or 120 does not.
            return angleDeg > 90-入力角度 && angleDeg < 90+入力角度;
        }

        public static bool RightCheck(this Vector2 self, float 入力角度 = 30.0f)
        {
            if (Math.Abs(self.x) < 0.1f && Math.Abs(self.y) < 0.1f) return false;
            
            var angleRad = self.GetRad();
            var angleDeg = (angleRad*180.0)/Math.PI;
                    
            return angleDeg > 0-入力角度 && angleDeg < 0+入力角度;
        }

        public static bool DownCheck(this Vector2 self, float 入力角度 = 30.0f)
        {
            if (Math.Abs(self.x) < 0.1f && Math.Abs(self.y) < 0.1f) return false;
            
            var angleRad = self.GetRad();
            var angleDeg = (angleRad*180.0)/Math.PI;
            
            return angleDeg > -90-入力角度 && angleDeg < -90+入力角度;
        }

        public static bool LeftCheck(this Vector2 self, float 入力角度 = 30.0f)
        {
            if (Math.Abs(self.x) < 0.1f && Math.Abs(self.y) < 0.1f) return false;
            
            var angleRad = self.GetRad();
            var angleDeg = (angleRad*180.0)/Math.PI;
                    
            // The left sector straddles the ±180 wrap of Atan2, so its two ends are joined with
            // OR: above 150 or below -150 by default.
            return angleDeg > 180-入力角度 || angleDeg < -180+入力角度;
        }
    }

}
