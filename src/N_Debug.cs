using UnityEngine;

public class N_Debug
{
    public static float GetFps()
    {
        // At 0.02 s per frame this gives 50.
        return 1.0f / Time.deltaTime;        //FPSの計算式
    }
}
